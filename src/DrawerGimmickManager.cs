/*
 * Checks each Gimmick_Hold2_Drawer passed to isCorrectAnswer against the next letter of "WEST". A
 * correct character advances mInputCount and a wrong one resets it to 0. Four correct inputs
 * schedule onFinishAction one second later. If a key object is registered, that method finishes
 * gimmick 58, plays a sound and activates the object.
 */
using UnityEngine;


/// <summary>
/// ギミック : 引き出し完成
/// </summary>
public class DrawerGimmickManager : SingletonMonoBehaviour<DrawerGimmickManager>
{
	private const string CORRECT_STRING = "WEST";
	
	private int mInputCount;
	
	private DrawerGimmickCorrect mBarredLockKey;	//!< 落カバー.
	
	public void setBarredLockKey(DrawerGimmickCorrect iObject)
	{
		mBarredLockKey = iObject;
	}

	public bool isFinish()
	{
		return (mInputCount >= CORRECT_STRING.Length);
	}
	
	public bool isCorrectAnswer(Gimmick_Hold2_Drawer iDrawer)
	{
		if(isFinish())
		{
			return true;
		}
		
		bool isCorrect = false;
		
		// Example: after "W" and "E", mInputCount is 2, so only "S" is accepted; a "W" at this
		// point resets the count to 0.
		isCorrect = (iDrawer.getCorrectCharacter() == CORRECT_STRING.Substring(mInputCount, 1) );

		if(isCorrect)
		{
			incrementInputCount();
		}
		else
		{
			resetInput();
		}
		
		
		return isCorrect;
	}

	private void incrementInputCount()
	{			
		mInputCount++;
		
		if(isFinish())
		{
			// Invoke finds the method by its name, so renaming onFinishAction means it no longer
			// runs.
			Invoke("onFinishAction", 1.0f);
		}
	}
	
	private void onFinishAction()
	{
		if(mBarredLockKey)
		{		
			Gimmick gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(58);
			gimmick.setFinish(true);
			
			//! 鍵が落ちた破片音
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_17);
			
			mBarredLockKey.gameObject.SetActive(true);
		}
	}

	private void resetInput()
	{
		mInputCount = 0;
	}
	
}
