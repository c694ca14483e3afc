/*
 * Closing state with no behaviour; UIWindow.moveEnd finishes the close.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindow_CLOSING : UIWindow_Core {

}
