/*
 * Confirm button for the colour padlock: a tap on the child named "Button" runs
 * Gimmick_PadLockWithColor.lockCheck, then plays the tap sound.
 */
using UnityEngine;

public class InputColorSetButton : ButtonGroup 
{
	public	SEList	tapButtonSE;

	public	Gimmick_PadLockWithColor	mInputedHandler;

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
