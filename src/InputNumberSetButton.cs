/*
 * Confirm button for the number padlock: a tap on the child named "Button" runs
 * Gimmick_PadLockWithNumbers.lockCheck, then plays the tap sound.
 */
using UnityEngine;

public class InputNumberSetButton : ButtonGroup 
{
	public	SEList	tapButtonSE;

	public	Gimmick_PadLockWithNumbers	mInputedHandler;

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
