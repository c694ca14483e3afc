/*
 * After the base tap handling, sends onTappedHandler with itself to its own object and to every
 * ancestor.
 */
using UnityEngine;

/// <summary>
/// ボタン。タップが終わったら自分と親にonTappedHandlerを送る（受け手がなくてもよい）。
/// </summary>
public class BR_Button : TapBehaviour
{
	public override void Tapped(ref RaycastHit iHit)
	{
		base.Tapped(ref iHit);
		SendMessageUpwards("onTappedHandler", this, SendMessageOptions.DontRequireReceiver);
	}
}
