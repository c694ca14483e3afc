/*
 * Base for tappable objects: each tap event first makes sure it knows the nearest ButtonGroup on
 * this object or an ancestor, then passes the event to that group. On press the object grows to
 * its Awake scale times scaleUp with iTween, and the exit call shrinks it back, so the two calls
 * come in pairs.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public abstract class TapBehaviour : MonoBehaviour {
	/// <summary>
	/// Captured once in Awake; every tween back and the disable reset return to this value.
	/// </summary>
	private 	Vector3			mDefaultScale;
	private	ButtonGroup		mButtonGroup = null;
	private	Transform		mTransform = null;
	public 	float 			scaleUp	= 1f;
	public	float			scaleUpTime = 0.2f;

	public virtual void TapDown(ref RaycastHit iHit) {
		Vector3 scale		= mDefaultScale*scaleUp;
		iTween.ScaleTo(gameObject, scale, scaleUpTime);
		// While no group is known, the lookup is retried on every event, so a group added to an
		// ancestor later is still found.
		if(!mButtonGroup) {
			setup();
		}
		if(mButtonGroup) {
			mButtonGroup.OnButtonActionHandler(this);
		}
	}
	public virtual void OnTappedExit() {
		iTween.ScaleTo(gameObject, mDefaultScale, scaleUpTime);
		if(!mButtonGroup) {
			setup();
		}
		if(mButtonGroup) {
			mButtonGroup.OnTappedExit(this);
		}
	}
	public virtual void TapUp(ref RaycastHit iHit) {
		if(!mButtonGroup) {
			setup();
		}
		if(mButtonGroup) {
			mButtonGroup.TapUp(this);
		}
	}
	public virtual void Tapped(ref RaycastHit iHit) {
		if(!mButtonGroup) {
			setup();
		}
		if(mButtonGroup) {
			mButtonGroup.Tapped(this);
		}
	}
	public virtual void TapPress(ref RaycastHit iHit) {
		if(!mButtonGroup) {
			setup();
		}
		if(mButtonGroup) {
			mButtonGroup.TapPress(this);
		}
	}
	public void setup() {
		mButtonGroup = null;
		Transform p = mTransform;
		// Walks from this object up through its parents and stops at the first ButtonGroup,
		// leaving null if none has one.
		while(p != null) {
			mButtonGroup = p.GetComponent<ButtonGroup>();
			if(mButtonGroup != null) break;
			p						= p.parent;
		}
	}
	protected virtual void Awake() {
		mTransform	= transform;
		mDefaultScale	= mTransform.localScale;
		setup();
	}
	protected virtual void OnDisable() {
		// If a tween is still on the object when it is disabled, its scale snaps back to default
		// so it does not stay enlarged.
		if(isPlayingiTween()) {
			mTransform.localScale = mDefaultScale;
		}
	}
	
	private bool isPlayingiTween(){
		return GetComponent<iTween>();
	}
}
