/*
 * An open/close object locked behind another gimmick. Taps pass through only once the gimmick with
 * checkGimmickID is finished; otherwise the lock sound plays. When that gimmick reports an update,
 * this object opens or closes to match.
 */
using UnityEngine;

public class Gimmick_TappedOpenClose_CheckGimmick : Gimmick_TappedOpenClose 
{

	
	
	public int	checkGimmickID;
	public SEList		lockSE;
	
	public	override		void	Tapped( TapBehaviour iTapBehaviour )
	{
		// When locked, base.Tapped is skipped entirely, so the lock sound is the only response.
		if( !isUnlocked() ) {
			playSE( lockSE );
			return;
		}


		base.Tapped( iTapBehaviour );
	}
	
	public	override	void	onOtherGimmickUpdate( Gimmick iFinishedGimmick )
	{
		base.onOtherGimmickUpdate( iFinishedGimmick );
		
		// Updates from any other gimmick are ignored.
		if( checkGimmickID != iFinishedGimmick.getID() ) {
			return;
		}
		
		bool	canOpen    = isUnlocked();
		
		if( canOpen ) {
			open();
		}
		else {
			close();
		}

	}

	private	bool	isUnlocked()
	{
		Gimmick	tGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick( checkGimmickID );
		
		// An ID with no record counts as unlocked, so taps always pass through in that case.
		if( tGimmick == null ) {
			return true;
		}
		if( tGimmick.isFinish() ) {
			return true;
		}

		return	false;	

	}
	
    protected		override	void	Awake()
	{
		base.Awake();
		
		// Starts closed after the base Awake, overriding the inherited finished-state handling.
		close();
	}
}
