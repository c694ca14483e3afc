/*
 * Door button that flips between open and closed on each tap and keeps the finished flag equal to
 * "open". Awake restores the matching state from that flag, calling open and close without the
 * true argument that the tap path passes.
 */
using UnityEngine;

public class Gimmick_Pink_DoorButton : Gimmick_OpenClose
{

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
			setFinish( false );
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
	}
}
