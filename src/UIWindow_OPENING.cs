/*
 * Opening state with no behaviour; it is left when the open move completes.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindow_OPENING : UIWindow_Core {

}
