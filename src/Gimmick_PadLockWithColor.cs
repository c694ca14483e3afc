/*
 * A lock that needs both a colour sequence and the number dials to be right. correctCheck takes
 * colour presses in order, advancing mInputCount for each press that matches the next character of
 * CORRECT_STRING. lockCheck compares each dial with correctNumbers. When the sequence is complete
 * and the gimmick is not yet finished, lockCheck marks it finished, closes the sub view, and plays
 * finishSE.
 */
using UnityEngine;

public class Gimmick_PadLockWithColor : GimmickController_Base {
	
	/// <summary>
	/// The correct numbers.
	/// 正解の数字を並び替えたもの。
	/// 右から順番に指定する。
	/// </summary>
	public int[] correctNumbers;
	
	/// <summary>
	/// The inputed numbers.
	/// 操作できるボタン。数字を指定。
	/// </summary>
	public InputNumber[] inputedNumbers;
	
	private const string CORRECT_STRING = "123";
	
	private int mInputCount;

	public bool isButtonPushCheck = true;

	private SEList finishSE = SEList.se_jingle;
	public void correctCheck(PasswordInputColor iInputColor)
	{

		// Once every character has been matched, further presses are ignored, so Substring never
		// reads past the end of the string.
		if (isFinish ())
		{
			return;
		}
		
		bool aIsCorrect = false;
		// For example, after presses matching "1" and "2", mInputCount is 2. A "3" then raises it
		// to 3, another "2" keeps it at 2, and anything else resets it to 0.
		aIsCorrect = iInputColor.getCorrectCharacter () == CORRECT_STRING.Substring (mInputCount, 1);
		
		if (aIsCorrect)
		{
			incrementInputCount ();
		}
		else if (mInputCount != 0 && iInputColor.getCorrectCharacter () == CORRECT_STRING.Substring (mInputCount - 1, 1))
		{
			//はずれ
		}
		else
		{
			resetInput ();
		}
	}

	private void incrementInputCount ()
	{
		mInputCount++;
	}
	
	/// <summary>
	/// Resets the input.
	/// </summary>
	public void resetInput ()
	{
		mInputCount = 0;
	}
	
	public bool isFinish ()
	{
		return mInputCount >= CORRECT_STRING.Length;
	}
	
	/// <summary>
	/// Locks the check.
	/// </summary>
	public void lockCheck ()
	{
		Debug.Log ("lockCheck " + checkAnswer ());
		if (checkAnswer () && !SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).isFinish())
		{
			SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);
			SingletonMonoBehaviour<ViewerManager>.GetInstance().closeSubView ();
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(finishSE);
            Debug.Log("NumberClear");
		}
	}
	
	/// <summary>
	/// チェック処理
	/// </summary>
	/// <returns></returns>
	private bool checkAnswer()
	{
		// The loop runs over the length of correctNumbers, so inputedNumbers needs at least that
		// many entries.
		for (int aIndex = 0; aIndex < correctNumbers.Length; aIndex++)
		{
			Debug.Log("inputedNumbers[aIndex].getNumber() " + inputedNumbers[aIndex].getNumber());
			if(correctNumbers[aIndex] != inputedNumbers[aIndex].getNumber() )
			{
				return false;
			}
		}

		// The dials alone are not enough: isButtonPushCheck must be true and the colour sequence
		// must be complete.
		if(!isButtonPushCheck)
		{
			return false;
		}
		
		if(!isFinish())
		{
			return false;
		}
		
		return true;
	}
}
