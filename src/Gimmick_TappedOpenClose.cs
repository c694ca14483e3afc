/*
 * Opens a closed object on tap and marks its gimmick finished. Tapping an open object closes it
 * but leaves the flag set. Awake shows the finished state unless isAwakeClose forces the object
 * closed.
 */
using UnityEngine;

public class Gimmick_TappedOpenClose : Gimmick_OpenClose
{
	public bool	isAwakeClose;

	public	override		void	Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		
		if( getState() == Gimmick_OpenClose.State.CLOSE )
		{
			open( true );
			setFinish( true );
		}
		else if( getState() == Gimmick_OpenClose.State.OPEN )
		{
			close( true );
		}
	}

	protected	override	void	Awake()
	{
		base.Awake();
		
		if( isFinish() )
		{
			open();
		}
		else
		{
			close();
		}


		// This runs after the finished check, so isAwakeClose wins and the object starts closed
		// even when already finished.
		if( isAwakeClose )
		{
			close();
		}
	}
}
