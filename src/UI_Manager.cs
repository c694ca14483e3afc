/*
 * Singleton that instantiates UI prefabs from Resources and parents them under its own transform.
 */
using UnityEngine;

public class UI_Manager : SingletonMonoBehaviour< UI_Manager > {

    Transform mTransform = null;

    public GameObject pink_room_manager;

    public GameObject blue_room_manager; 

    // Use this for initialization
    protected override void Initialize() {

        this.mTransform = this.transform;
    }
	
    /// <summary>
    /// Create the specified iName.
    /// </summary>
    /// <param name="iName">UIの名称</param>
    public T_TYPE create< T_TYPE >( string iName ) where T_TYPE : Component {

        // The path is UIs/ plus the name, so create<TextWindow>("TextWindow") loads
        // UIs/TextWindow; mTransform is set in Initialize, so create depends on that having run.
        var path = "UIs/" + iName;
        var loadAsset = Resources.Load< T_TYPE >( path );
        var instanced = Instantiate( loadAsset ) as T_TYPE;
        instanced.transform.parent = this.mTransform;

        return instanced;
    }
}
