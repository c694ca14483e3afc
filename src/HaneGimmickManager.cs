using UnityEngine;

public	class	HaneGimmickManager	: GimmickController_Base
{
	private const string CORRECT_STRING = "1111212";

	private 	int		mInputCount;

	public	bool	isCorrectAnswer( HanePanelSwitch iDrawer )
	{
		if( isFinish() )
		{
			return true;
		}

		bool	isTrue = false;
		
		isTrue = (iDrawer.getCorrectCharacter() == CORRECT_STRING.Substring(mInputCount, 1));
		
		if(isTrue)
		{
			incrementInputCount();
		}
		else
		{
			resetInput();
		}

		return	isTrue;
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
		return	mInputCount >= CORRECT_STRING.Length;
	}

	private	void	onFinishAction()
	{
		SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( SEList.se_jingle );

		SingletonMonoBehaviour< Gimmicks >.GetInstance().GetGimmick( id ).setFinish( true );
	}

}
