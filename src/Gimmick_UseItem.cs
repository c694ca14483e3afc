/*
 * A spot that takes a key item. On tap, if GimmickManager.isSelectedKeyItem accepts useItemID
 * (given isUseItemDelete), the spot plays usedItemSE, marks the gimmick finished and destroys
 * itself. Otherwise it plays unUsedItemSE and shows tappedComment. Awake destroys the object at
 * once when the gimmick is already finished.
 */
using UnityEngine;

public	class	Gimmick_UseItem : GimmickController_Base
{
	public	int		useItemID;
	public	string	tappedComment;
	public	string	itemUseComment;
	public	bool	isUseItemDelete = true;
	
	public	SEList	usedItemSE;
	public	SEList	unUsedItemSE;

	private	Gimmick		mGimmick;

	public	override	void	Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		GimmickManager	tGimmickManager = SingletonMonoBehaviour< GimmickManager >.GetInstance();
		
		
		if( tGimmickManager.isSelectedKeyItem( useItemID, isUseItemDelete ) )
		{
			playSE( usedItemSE );
			
			mGimmick.setFinish( true );
			Destroy( gameObject );
		}
		else
		{
			playSE( unUsedItemSE );
			
			// Only an exactly empty comment skips the window.
			if( tappedComment != string.Empty )
			{
				SingletonMonoBehaviour< UIWindowManager >.GetInstance().openTextWindow( gameObject, tappedComment );
			}
		}
	}

	protected	override	void	Awake()
	{
		// The lookup and the early return come before base.Awake, so a finished spot never runs
		// base setup.
		mGimmick = SingletonMonoBehaviour< Gimmicks >.GetInstance().GetGimmick( id );
		if( mGimmick.isFinish() )
		{
			Destroy( gameObject );
			return;
		}

		base.Awake();


	}

}
