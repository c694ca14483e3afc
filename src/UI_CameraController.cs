/*
 * Singleton camera controller that keeps its GameObject across scene loads.
 */
using UnityEngine;

public class UI_CameraController : SingletonMonoBehaviour< UI_CameraController > {

    protected override void Initialize() {

        // ピンクの部屋から参照されてるので、シーン移行しても消すな
        GameObject.DontDestroyOnLoad( this.gameObject );
    }
}
