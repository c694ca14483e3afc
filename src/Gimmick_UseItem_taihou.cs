/*
 * A key-item spot with a cannon sequence. The right item activates taihou, tweens the fuse to red
 * over 0.1 seconds, hides tapObj and schedules finish 0.3 seconds later. finish marks the gimmick
 * finished, destroys the fuse and shakes parentObj. A wrong item plays unUsedItemSE and shows
 * tappedComment if it is not empty.
 */
using UnityEngine;

public	class	Gimmick_UseItem_taihou : GimmickController_Base
{
	
	public	int		useItemID;
	public	string	tappedComment;
	public	string	itemUseComment;
	public	bool	isUseItemDelete = true;
	
	public	SEList	usedItemSE;
	public	SEList	unUsedItemSE;
	
	private	Gimmick		mGimmick;
	
	public	GameObject	taihou;
	public	GameObject	fuse;
	public	GameObject	parentObj;
	public	GameObject	tapObj;


	public	override	void	Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		GimmickManager	tGimmickManager = SingletonMonoBehaviour< GimmickManager >.GetInstance();
		
		
		if( tGimmickManager.isSelectedKeyItem( useItemID, isUseItemDelete ) )
		{
			taihou.SetActive(true);
			// Invoke calls finish by name, and the gimmick stays unfinished during the 0.3 second
			// wait.
			Invoke("finish", 0.3f);
			iTween.ColorTo(fuse, Color.red, 0.1f);
			// Hiding tapObj takes away the tap target for the rest of the sequence.
			tapObj.SetActive(false);
		}
		else
		{
			playSE( unUsedItemSE );
			
			if( tappedComment != string.Empty )
			{
				SingletonMonoBehaviour< UIWindowManager >.GetInstance().openTextWindow( gameObject, tappedComment );
			}
		}
	}

	public void finish()
	{
		mGimmick.setFinish( true );
		Destroy(fuse);
		// Shakes parentObj by up to 20 units on each axis for 3 seconds.
		iTween.ShakePosition(parentObj, iTween.Hash("z",1, "amount",Vector3.one * 20, "time",3f));
	}
	
	protected	override	void	Awake()
	{
		mGimmick = SingletonMonoBehaviour< Gimmicks >.GetInstance().GetGimmick( id );
		if( mGimmick.isFinish() )
		{
			// The fuse is destroyed explicitly along with this object, so it is absent once the
			// gimmick is finished.
			Destroy( fuse );
			Destroy( gameObject );
			return;
		}
		
		base.Awake();
	}
	
}
