/*
 * Closed state of the window FSM; its Enter does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindow_CLOSE : UIWindow_Core {

    public override void Enter() {

    }
}
