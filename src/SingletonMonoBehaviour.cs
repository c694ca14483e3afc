/*
 * Base for managers that must exist once. GetInstance lazily finds the first T in the scene. Awake
 * destroys any object that is not that instance, so only the survivor runs Initialize.
 */
using UnityEngine;

/// <summary>
/// シングルトンパターンを使ったマネージャーのベースクラス
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour
	where T : MonoBehaviour
{
    protected static T sInstance;

	public static T GetInstance() {
		if(sInstance == null) {
			sInstance = (T)FindObjectOfType(typeof(T));
		}
		return sInstance;
	}

	protected virtual void Initialize () {

	}

    void Awake()
    {
        if (sInstance == null)
        {
            sInstance = GetInstance();
			if(sInstance == null) {
				Debug.LogError(this.gameObject.name);
			}
		}
		
        if (sInstance != this)
        {
            DestroyObject(this.gameObject);
            return;
        }

        Initialize();
    }
}
