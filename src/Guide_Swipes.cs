/*
 * A swipe hint overlay. The first tap on the child named "Blind" plays the Guide_Swipe animation
 * on both hint objects, and Update then destroys the overlay once the left animation stops. Later
 * taps are ignored.
 */
using UnityEngine;

public class Guide_Swipes : ButtonGroup
{
	public		Animation	guideSwipe_left;
	public		Animation	guideSwipe_right;
	private		bool		mIsTapped;

public	override	void	OnButtonActionHandler( TapBehaviour iTapBehaviour )
	{
		if( mIsTapped )
		{
			return;
		}

		if( iTapBehaviour.name == "Blind" )
		{
			finish();
			mIsTapped = true;
		}
	}

	public	void	finish()
	{
		guideSwipe_left.Play("Guide_Swipe");
		guideSwipe_right.Play("Guide_Swipe");
	}

	private	void	Update()
	{
		if( !mIsTapped )
		{
			return;
		}

		// Only the left animation is watched; both start together in finish.
		if( !(guideSwipe_left.isPlaying) )
		{
			Destroy( gameObject );
		}
	}

	protected	override	void	Awake()
	{
		base.Awake();
		mIsTapped = false;
	}
}
