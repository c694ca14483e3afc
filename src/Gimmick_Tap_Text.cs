/*
 * Shows a text window when tapped and can vibrate the device. For a one-time entry it also marks
 * the gimmick finished and destroys itself. Awake removes the object at once if the gimmick is
 * already finished.
 */
using UnityEngine;

public	class	Gimmick_Tap_Text	: GimmickController_Base
{

	private	Gimmick		mGimmick;
	public	bool		oneTime = true;

	public string		text;
	public string		textEnglish;
	public bool			vibration = false;

	protected	override	void	Awake()
	{
		// The record is looked up before base.Awake and the method returns early when it is
		// finished, so base setup is skipped for an object about to be destroyed.
		mGimmick = SingletonMonoBehaviour< Gimmicks >.GetInstance().GetGimmick( id );
		if( mGimmick.isFinish() )
		{
			Destroy( gameObject );
			return;
		}

		base.Awake();
	}

	public	override		void	Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		textWindow();
	}

	public	void	textWindow()
	{
			SingletonMonoBehaviour< UIWindowManager >.GetInstance().openTextWindow( gameObject, text );


			// 振動を起こす
			if( vibration == true )
			{
				Handheld.Vibrate();
			}

			// With oneTime false the text can be shown on every tap and the gimmick is never
			// finished here.
			if( oneTime == true )
			{
				mGimmick.setFinish( true );
				Destroy( gameObject );
			}

	}


}
