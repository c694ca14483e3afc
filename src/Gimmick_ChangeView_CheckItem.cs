/*
 * Guards the inherited view change with a key item. Until keyItemID is used, a tap goes through
 * only when that item is selected in the item slot, with isUseItemDelete passed on as the delete
 * flag.
 */
using UnityEngine;


/// <summary>
/// ギミックとして値したViewの変更 : アイテム配置Viewかどうかチェックがある
/// </summary>
public class Gimmick_ChangeView_CheckItem : Gimmick_ChangeView
{
	public int keyItemID;
	public string tappedComment;
	public string itemUseComment;
	
	private Item mKeyItem;
	
	public bool isUseItemDelete = true;
	
	
	public Gimmick_ChangeView_CheckItem()
	{
		
	}
	
	
	/// <summary>
	/// Handles the click event.
	/// </summary>
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		if(!mGimmickManager) { mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance(); }
		
		if(!mKeyItem.isUsed())
		{
			if(!mGimmickManager.isSelectedKeyItem(keyItemID, isUseItemDelete))
			{
				// A miss shows tappedComment if it is set and stops. A match shows itemUseComment
				// and then falls through to the view change.
				if(tappedComment != string.Empty)
				{
					SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, tappedComment);
				}
				return ;
			}
			else
			{
				if(itemUseComment != string.Empty)
				{
					SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, itemUseComment);
				}
			}
		}
		
		base.Tapped(iTapBehaviour);
	}

	protected override void Awake()
	{
		base.Awake ();
		
		// Cached after base.Awake. Tapped reads it to check whether the key item has already been
		// used.
		mKeyItem = SingletonMonoBehaviour<Items>.GetInstance().GetItem(keyItemID);
	}
}
