/*
 * Shows the logo, adding frame time in bootUpdate, and loads the title scene once the total passes
 * WAIT_TIME seconds.
 */
using UnityEngine;

public class Menu_ProjectLogo : BRTransitionMenu
{
	private const float WAIT_TIME = 2.0f;

	private float mWaitTimer;

	override protected void Awake()
	{
		base.Awake();
		mWaitTimer = 0.0f;
	}

	// Update Methods

	override public void bootUpdate()
	{
		// Once the timer has passed WAIT_TIME, later frames return here, so the scene is loaded
		// only once.
		if( mWaitTimer > WAIT_TIME ) return;

		// --

		mWaitTimer += Time.deltaTime;
		if( mWaitTimer > WAIT_TIME )
		{
			Application.LoadLevel( Scene.TITLE.ToString() );
		}
	}
}
