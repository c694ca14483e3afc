/*
 * Uses the same digit check as Gimmick_PadLockWithNumbers, but success leaves the sub view open.
 * It hides closeDisplay and plays finishSE at once, then marks the gimmick finished 0.7 seconds
 * later through Unity's Invoke calling timeFinish.
 */
using UnityEngine;

public class Gimmick_PadLockWithNumbersTime : GimmickController_Base
{
	public int[]					correctNumbers;
	public InputNumber[]		inputedNumbers;
	public SEList					finishSE;
	public GameObject				closeDisplay;
	public bool		isButtonPushCheck = true; 

	
	public	void	lockCheck()
	{
        Debug.Log("checkAnswer " + checkAnswer());

		if(	(checkAnswer()) && (!(SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick( id ).isFinish())) )
		{
			closeDisplay.SetActive(false);
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(finishSE);
			// Invoke finds timeFinish by its string name, so renaming the method means changing
			// this string too. The finished flag stays false until the delay runs out.
			Invoke("timeFinish", 0.7f);
		}
	}

    private void timeFinish()
    {
        SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);
        Debug.Log("NumberClear");
    }

	bool	checkAnswer()
	{
		for(int aIndex = 0; aIndex < correctNumbers.Length; aIndex ++ )
		{
            Debug.Log("inputedNumbers[aIndex].getNumber() " + inputedNumbers[aIndex].getNumber());

			if( correctNumbers[aIndex] != inputedNumbers[aIndex].getNumber() )
			{
				return	false;
			}
		}

		// With isButtonPushCheck false, checkAnswer returns false however the dials are set.
		if(isButtonPushCheck == false)
		{
			return false;
		}

		return	true;
	}
}
