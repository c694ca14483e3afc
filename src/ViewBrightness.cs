/*
 * Shows one of four child objects to match the BrightnessManager's light and curtain state. It
 * registers itself with the manager in Awake and applies the current state at once, and
 * unregisters in OnDestroy.
 */
using UnityEngine;

public class ViewBrightness : MonoBehaviour {

    public GameObject lightOFF_CurtainOFF;
    public GameObject lightOFF_CurtainON;
    public GameObject lightON_CurtainOFF;
    public GameObject lightON_CurtainON;

    BrightnessManager mBrightnessManager = null;

    public void updateStatus() {

        // Each case activates exactly one object and deactivates the other three, so all four
        // fields must be assigned; a state outside these four leaves them as they are.
        switch( this.mBrightnessManager.getState() ) {

        case BrightnessState.LIGHT_OFF_CURTAIN_OFF :
            this.lightOFF_CurtainOFF.SetActive( true );
            this.lightOFF_CurtainON.SetActive(  false );
            this.lightON_CurtainOFF.SetActive(  false );
            this.lightON_CurtainON.SetActive(   false );
            break;

        case BrightnessState.LIGHT_OFF_CURTAIN_ON :
            this.lightOFF_CurtainOFF.SetActive( false );
            this.lightOFF_CurtainON.SetActive(  true );
            this.lightON_CurtainOFF.SetActive(  false );
            this.lightON_CurtainON.SetActive(   false );
            break;

        case BrightnessState.LIGHT_ON_CURTAIN_OFF :
            this.lightOFF_CurtainOFF.SetActive( false );
            this.lightOFF_CurtainON.SetActive(  false );
            this.lightON_CurtainOFF.SetActive(  true );
            this.lightON_CurtainON.SetActive(   false );
            break;

        case BrightnessState.LIGHT_ON_CURTAIN_ON :
            this.lightOFF_CurtainOFF.SetActive( false );
            this.lightOFF_CurtainON.SetActive(  false );
            this.lightON_CurtainOFF.SetActive(  false );
            this.lightON_CurtainON.SetActive(   true );
            break;
        }
    }

    /// <summary>
    /// Registers before the first updateStatus, so the manager holds this component from the moment
    /// its children are set.
    /// </summary>
    void Awake() {

        this.mBrightnessManager = SingletonMonoBehaviour< BrightnessManager >.GetInstance();
        this.mBrightnessManager.addRegister( this );

        this.updateStatus();
    }

    void OnDestroy() {

        // Unity's overloaded bool check skips unregistering when the manager object has already
        // been destroyed.
        if ( !this.mBrightnessManager ) { return ; }
        this.mBrightnessManager.removeRegister( this );
    }
}
