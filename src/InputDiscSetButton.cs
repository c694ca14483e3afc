/*
 * Confirm button for the disc padlock: a tap on the child named "Button" runs
 * Gimmick_PadLockWithDisc.lockCheck, then plays the tap sound.
 */
using UnityEngine;

public class InputDiscSetButton : ButtonGroup 
{
	public	SEList	tapButtonSE;

	public	Gimmick_PadLockWithDisc	mInputedHandler;

	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		base.OnButtonActionHandler(iTapBehaviour);

		if( iTapBehaviour.name == "Button" )
		{
			mInputedHandler.lockCheck();
			SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( tapButtonSE );
		}
	}
	
}
