/*
 * Plays awakeSE once. awakeTime seconds after Awake, the gimmick is marked finished and the sound
 * is played. On later loads, a finished gimmick destroys the object before base.Awake runs.
 */
using UnityEngine;

public class Gimmick_OneTime : GimmickController_Base
{  
    private Gimmick mGimmick;

    public SEList awakeSE;
    
    public float awakeTime = 0.5f;
    
    protected override void Awake()
    {
        mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
        if (mGimmick.isFinish())
        {
            Destroy(this.gameObject);
            return;
        }

        base.Awake();

        Invoke("textWindow",awakeTime);
    }
    
    public void textWindow()
    {
		mGimmick.setFinish(true);
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(awakeSE);
    }
}
