/*
 * While a fade runs, this state polls the manager each frame and returns it to IDLE through
 * transitionEnd once nothing is transitioning.
 */
using UnityEngine;
using System;

[Serializable]
public class Transition_IN : Transition_Core {

    TransitionManager mThis = null;

    public override void Enter() {

        this.mThis = this.GetThis();
    }

    public override void Update() {

        if ( this.mThis.isTransitioning() ) { return; }

        this.mThis.transitionEnd();
    }
}
