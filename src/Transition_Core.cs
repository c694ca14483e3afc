/*
 * Base state for the transition FSM, giving its states typed access to the owning
 * TransitionManager.
 */
using UnityEngine;
using System;

[Serializable]
public class Transition_Core : BR_FSMState< TransitionState, TransitionManager > {

    protected TransitionManager GetThis() { return base.GetThis(); }

}
