/*
 * Idle transition state; it adds no behaviour to Transition_Core.
 */
using UnityEngine;
using System;

[Serializable]
public class Transition_IDLE : Transition_Core {

}
