/*
 * Checks a number padlock. lockCheck compares each expected digit in correctNumbers with the
 * matching InputNumber dial. If all match and the shared gimmick record is not yet finished, it
 * marks the record finished, closes the sub view and plays a jingle. InputNumberSetButton calls
 * lockCheck when its "Button" child is tapped.
 */
using UnityEngine;

public class Gimmick_PadLockWithNumbers : GimmickController_Base
{
	public int[]				correctNumbers;
	public InputNumber[]		inputedNumbers;
	public bool		isButtonPushCheck = true; 

	private SEList	finishSE = SEList.se_jingle;

	public	void	lockCheck()
	{
        Debug.Log("checkAnswer " + checkAnswer());

		// checkAnswer runs twice per call, once for the log above and again here. The finished
		// test keeps the jingle and closeSubView from repeating once the lock is solved.
		if(	(checkAnswer()) && (!(SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick( id ).isFinish())) )
		{
			SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick( id ).setFinish( true );
            SingletonMonoBehaviour<ViewerManager>.GetInstance().closeSubView();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE( finishSE );

            Debug.Log("NumberClear");
		}
	}

	bool	checkAnswer()
	{
		// Only the first correctNumbers.Length dials are compared, so inputedNumbers needs at
		// least that many entries.
		for(int aIndex = 0; aIndex < correctNumbers.Length; aIndex ++ )
		{
            Debug.Log("inputedNumbers[aIndex].getNumber() " + inputedNumbers[aIndex].getNumber());

			if( correctNumbers[aIndex] != inputedNumbers[aIndex].getNumber() )
			{
				return	false;
			}
		}

		// Even when every digit matches, setting isButtonPushCheck to false in the inspector means
		// the lock never opens.
		if(isButtonPushCheck == false)
		{
			return false;
		}


		return	true;
	}
}
