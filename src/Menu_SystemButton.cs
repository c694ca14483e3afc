/*
 * Toggles a row of system menu buttons with iTween: they slide to the right of the open button and
 * fade in, or slide back onto it and fade out. Each button's move calls onFinishOpenCloseAnimation
 * when it finishes, and that callback flips mIsOpen. While mAnimationing is set, taps are ignored.
 */
using UnityEngine;
using System.Collections;

public class Menu_SystemButton : BRMenu
{
	private const float BUTTON_SPACE     = 100.0f;
	private const float BUTTON_OFFSET    = 150.0f;
	private const float OPEN_ANIME_TIME  =   0.25f;

	private bool      mIsOpen;
	private bool      mAnimationing;

	public BRMenuButton   openButton;
	public BRMenuButton[] menuButtons;

	// --

	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		if( mAnimationing ) return;

		if( iButton.name == openButton.name )
		{
			if( mIsOpen )
			{
				close();
			}
			else
			{
				open();
			}
		}
	}

	private void open()
	{
		float x = openButton.transform.position.x;
		// With no menu buttons, no tween starts and no callback comes, so mAnimationing stays
		// false and mIsOpen is not toggled.
		mAnimationing = menuButtons.Length > 0;

		for( int i = 0; i < menuButtons.Length; i ++ )
		{
			// Button i ends at BUTTON_OFFSET + BUTTON_SPACE * i to the right of the open button:
			// 150, 250 and 350 for the first three buttons.
			float offset = BUTTON_OFFSET + BUTTON_SPACE * i;
			float pX = x + offset;

			Hashtable moveAnime_Params = new Hashtable();
			moveAnime_Params.Add( "x", pX );
			moveAnime_Params.Add( "time", OPEN_ANIME_TIME );
			moveAnime_Params.Add( "oncomplete", "onFinishOpenCloseAnimation" );
			moveAnime_Params.Add( "oncompletetarget", this.gameObject );
			moveAnime_Params.Add( "easetype", iTween.EaseType.linear );
			iTween.MoveTo( menuButtons[i].gameObject, moveAnime_Params );
			iTween.FadeTo( menuButtons[i].gameObject, 1.0f, OPEN_ANIME_TIME );
		}
	}

	private void close()
	{
		float x = openButton.transform.position.x;
		mAnimationing = menuButtons.Length > 0;
		
		for( int i = 0; i < menuButtons.Length; i ++ )
		{
			Hashtable moveAnime_Params = new Hashtable();
			moveAnime_Params.Add( "x", x );
			moveAnime_Params.Add( "time", OPEN_ANIME_TIME );
			moveAnime_Params.Add( "oncomplete", "onFinishOpenCloseAnimation" );
			moveAnime_Params.Add( "oncompletetarget", this.gameObject );
			moveAnime_Params.Add( "easetype", iTween.EaseType.linear );
			iTween.MoveTo( menuButtons[i].gameObject, moveAnime_Params );
			iTween.FadeTo( menuButtons[i].gameObject, 0.0f, OPEN_ANIME_TIME );
		}
	}

	private void onFinishOpenCloseAnimation()
	{
		// The callback runs once per button; the first call flips the state and clears the flag,
		// and the later calls return here, so n buttons toggle the state once.
		if( !mAnimationing ) return;

		mAnimationing = false;
		mIsOpen       = !mIsOpen;
	}

	private void Awake()
	{
		mIsOpen         = false;
		mAnimationing   = false;

		int i = 0;
		foreach( var iButton in menuButtons )
		{
			i ++;
			// Puts every button at the local origin, with z stepped by one per button (1, 2, 3 and
			// so on).
			iButton.transform.localPosition = Vector3.forward * i;
			// A zero-length fade makes the buttons start out invisible.
			iTween.FadeTo( iButton.gameObject, 0.0f, 0.0f );
		}
	}
}
