/*
 * Shows a pressed or released look by switching between two objects. A tap down shows
 * pressedObject and hides releaseObject, leaving the tap swaps them back, and Awake starts in the
 * released state.
 */
using UnityEngine;

public class PressedTapBehaviour : BRMenuButton
{

	public GameObject releaseObject;

	public GameObject pressedObject;

	public override void TapDown(ref RaycastHit iHit) {
		base.TapDown (ref iHit);
		btnPress ();
	}

	public override void OnTappedExit () {
		base.OnTappedExit ();
		btnRelease ();
	}

	protected override void Awake () {
		base.Awake ();
		btnRelease ();
	}

	/// <summary>
	/// Either object may be unassigned and is then skipped.
	/// </summary>
	void press(bool iIs) {
		if(releaseObject) {
			releaseObject.SetActive(!iIs);
		}
		if(pressedObject) {
			pressedObject.SetActive(iIs);
		}
	}

	[ContextMenu("PRESS")]
	void btnPress () {
		press(true);
	}

	[ContextMenu("RELEASE")]
	void btnRelease () {
		press(false);
	}
}
