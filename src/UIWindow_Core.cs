/*
 * Base window state that gives subclasses the owning UIWindow through GetThis.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindow_Core : BR_FSMState< UIWindowState, UIWindow > {

    protected UIWindow GetThis() { return base.GetThis(); }

}
