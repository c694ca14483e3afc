/*
 * An open/close object that needs an item. A tap passes through when the item with checkItemID is
 * already used, has no record, or is accepted by isSelectItem with true. It then plays useItemSE
 * before the inherited toggle; otherwise it plays the lock sound.
 */
using UnityEngine;

public class Gimmick_TappedOpenClose_UseItem : Gimmick_TappedOpenClose 
{
	public int	checkItemID;
	public SEList	lockSE;
	public SEList	useItemSE;


	public override void Tapped( TapBehaviour iTapBehaviour )
	{
		if( !isUnlocked() ) {
			playSE( lockSE );
			return;
		}
		
		playSE( useItemSE );
		base.Tapped( iTapBehaviour );
	}

	private	bool	isUnlocked()
	{
		// A used item unlocks for good, so isSelectItem is consulted only while the item is still
		// unused.
		if( isUsedCheckItem() ) { 
			return true;
		}
		return isOpenLock();
	}
	private bool	isUsedCheckItem()
	{
		Item	tItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem( checkItemID );

		if( tItem == null ) {
			return true;
		}
		return	tItem.isUsed();
	}

	private	bool	isOpenLock()
	{
		return	isSelectItem( SingletonMonoBehaviour<Items>.GetInstance().GetItem( checkItemID ), true );
	}


    protected		override	void	Awake()
	{
		base.Awake();

		// Always starts closed, even when its gimmick is finished.
		close();
	}




}
