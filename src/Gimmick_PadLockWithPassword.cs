/*
 * Runs a lock of ten on/off switches under a child named "Numbers". Awake builds a table for
 * digits 0 to 9 that records whether each digit appears in correctNumbers. Every tap flips the
 * tapped Switch and then compares all ten switch states with that table. When every state matches
 * and the gimmick is not finished, it marks the gimmick record finished and releases three item
 * slots.
 */
using UnityEngine;


public class Gimmick_PadlockWithPassword : GimmickController_Base
{
	/// <summary>
	/// Gives the child name for a digit, e.g. digit 3 becomes "Number_003".
	/// </summary>
	private const string	CORRECT_NUMBER_NAME_FORMAT = "Number_{0:000}";

	public int[]	correctNumbers;

	/// <summary>
	/// Holds one entry per digit 0 to 9, filled in Awake and read by checkAnswer.
	/// </summary>
	LockNumber[]	mLockNumbers;
	

	[System.Serializable]
	class LockNumber
	{
		public int		number;
		public	bool	correct;
	}


	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		Switch tSwitch = iTapBehaviour.GetComponent<Switch>();
		// Taps on objects without a Switch component are ignored and do not trigger a lock check.
		if( !tSwitch ) {
			return;
		}
		
		tSwitch.reverseSwitch();
		
		lockCheck();
	}

	
	private	void	lockCheck()
	{
		if( isFinish() ) {
			return;
		}
		if( checkAnswer() ) {
			SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick( id ).setFinish( true );
			
			releaseItemslot("PhotoParts_Right");
			releaseItemslot("PhotoParts_Left");
			releaseItemslot("PhotoFrame");
		}
	}

	protected	override	void	Awake()
	{
		base.Awake();

		setupLockNumbers();
	}

	private	bool	checkAnswer()
	{
		foreach( var tNumber in mLockNumbers ) {
			string tNumberName = string.Format(CORRECT_NUMBER_NAME_FORMAT, tNumber.number);

			Transform tNumbers = transform.Find("Numbers");
			Switch tSwitch = tNumbers.FindChild(tNumberName).GetComponent<Switch>();

			// The chosen digits must be switched on and all the others off, so an extra switch
			// left on fails just as a missing one does.
			if( tNumber.correct != tSwitch.isSwitch() ) {
				return false;
			}
		}
		return	true;
	}

	private	void	setupLockNumbers()
	{
		// The size is fixed at ten. Values in correctNumbers outside 0 to 9 mark no entry, and
		// duplicate values change nothing.
		mLockNumbers = new LockNumber[10];
		for( int iIndex = 0; iIndex < mLockNumbers.Length; iIndex ++ ) {
			LockNumber tLockNumber = new LockNumber();
			tLockNumber.number = iIndex;
			tLockNumber.correct = isCorrectNumber( iIndex );

			mLockNumbers[ iIndex ] = tLockNumber;
		}
	}

	private	bool	isCorrectNumber( int iNumber )
	{
		foreach( int tNumber in correctNumbers ) {
			if( tNumber == iNumber ) {
				return	true;
			}
		}
		return	false;
	}
}
