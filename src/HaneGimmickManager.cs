/*
 * Checks a tapped panel sequence against CORRECT_STRING one character per tap. A match advances
 * the position and a miss resets it to the start. After the last character it plays a jingle and
 * marks the gimmick record finished; from then on every answer counts as correct.
 */
using UnityEngine;

public	class	HaneGimmickManager	: GimmickController_Base
{
	private const string CORRECT_STRING = "1111212";

	private 	int		mInputCount;

	public	bool	isCorrectAnswer( HanePanelSwitch iPanelSwitch )
	{
		if( isFinish() )
		{
			return true;
		}

		bool	isCorrect = false;
		
		// Compares with the character at the current position, e.g. after three correct taps
		// mInputCount is 3 and the fourth character is expected.
		isCorrect = (iPanelSwitch.getCorrectCharacter() == CORRECT_STRING.Substring(mInputCount, 1));
		
		if(isCorrect)
		{
			incrementInputCount();
		}
		else
		{
			// A wrong tap restarts the sequence but is not itself counted as a new first input.
			resetInput();
		}

		return	isCorrect;
	}

	private void incrementInputCount()
	{
		mInputCount ++;
		if( isFinish() )
		{
			onFinishAction();
		}
	}

	public	void	resetInput()
	{
		mInputCount = 0;
	}

	public	bool	isFinish()
	{
		// Finished here means the count reached the string length; this is separate from the
		// gimmick record's flag.
		return	mInputCount >= CORRECT_STRING.Length;
	}

	private	void	onFinishAction()
	{
		SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( SEList.se_jingle );

		SingletonMonoBehaviour< Gimmicks >.GetInstance().GetGimmick( id ).setFinish( true );
	}

}
