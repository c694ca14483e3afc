/*
 * Open-window state: each frame it raycasts the current touch from the main camera, and when a
 * touch begins and ends on the same transform it treats that as a tap and hands the transform to
 * buttonAction.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindow_OPEN : UIWindow_Core {

    BRTouchManager mInputManager = null;
    Transform mTouchStart = null;

    public override void Enter() {

        this.mTouchStart = null;
        this.mInputManager = SingletonMonoBehaviour< BRTouchManager >.GetInstance();
    }
    public override void Update() {

        BRTouchManager.Touch touch;

        Transform touchButton = null;
        
        var isExit = false;

        if ( this.mInputManager.getTouch( out touch ) ) {

            RaycastHit hit = new RaycastHit();
            var           ray = Camera.main.ScreenPointToRay( touch.Position );

            if ( Physics.Raycast( ray, out hit ) ) { touchButton = hit.transform; }
        }
            
        if ( touch.Phase == TouchPhase.Began ) {

            this.mTouchStart = touchButton;
        }
        else if ( touch.Phase == TouchPhase.Ended ) {

            // A tap counts only when the release lands on the transform the touch began on;
            // dragging off a button cancels it.
            if ( touchButton == this.mTouchStart ) {

                isExit = true;
            }

            this.mTouchStart = null;
        }

        if ( !isExit ) { return; }

        this.buttonAction( touchButton );
    }

    /// <summary>
    /// A matching button stores its Reaction and then closes the window, which later delivers that
    /// Reaction in OnDialogFinish; a transform that matches no button does nothing.
    /// </summary>
    bool buttonAction( Transform iButton ) {

        if ( iButton == this.GetThis().Button_Close ) { this.GetThis().setReaction( Reaction.CLOSE ); this.GetThis().close(); return true; }
        if ( iButton == this.GetThis().Button_No )    { this.GetThis().setReaction( Reaction.NO );    this.GetThis().close(); return true; }
        if ( iButton == this.GetThis().Button_Yes )   { this.GetThis().setReaction( Reaction.YES );   this.GetThis().close(); return true; }
        if ( iButton == this.GetThis().Button_OK )    { this.GetThis().setReaction( Reaction.OK ); this.GetThis().close(); }
        

        return false;
    }
}
