/*
 * Pops up one item's large icon. On close it moves toward that item's inventory slot, and if the
 * item has no slot it closes in place at once.
 */
using UnityEngine;

/// <summary>
/// アイテムウィンドウ
/// </summary>
public class ItemWindow : UIWindow
{
	#region UI

	public Transform dialogUILocator;
	
	#endregion

	#region private定義
	private const float TRANSITION_TIME = 0.1f;
	private UI_ItemIcon mItemIcon;

	#endregion

	/// <summary>
	/// 表示中のアイテムを取得する
	/// </summary>
	public Item getDialogItem()
	{
		// The shown item comes from the icon's data, so this is valid only after open has set an
		// icon.
		return mItemIcon.GetData<Item>();
	}

	#region public

	/// <summary>
	/// ダイアログを開く
	/// </summary>
	public void open(
		GameObject iResumeObject, 
		ResponseType iReactionType, 
		Vector3 iMoveFrom, 
		Vector3 iMoveTo, 
		float iTime, 
		Item iItem)
	{
		// The icon is set before the base open, so the window animates with the new item already
		// shown.
		setItemIcon(iItem);
		base.open(iResumeObject, iReactionType, iMoveFrom, iMoveTo,iTime, string.Empty);
	}

	/// <summary>
	/// ウィンドウを閉じる。
	/// 事前にこのスクリプトを使用している人は反応を受け取って、その後に閉じる
	/// </summary>
	public override void close()
	{
		close(getDialogItem());
	}
	/// <summary>
	/// ウィンドウを閉じる。
	/// 事前にこのスクリプトを使用している人は反応を受け取って、その後に閉じる
	/// </summary>
	public void close(Item iItem)
	{
		// Looks up the slot that holds iItem; a null result closes the window in place with zero
		// time.
		ItemSlot tSlot = Menu_ItemSlot.getInstance().getItemSlot(iItem);
		if (tSlot == null)
		{
			base.close(transform.position, transform.position, 0f);
			return;
		}
		// Moves from the current position to the slot over 0.1 seconds.
		base.close(transform.position, tSlot.transform.position,TRANSITION_TIME);
	}
	#endregion
	#region private

	protected override void Awake()
	{
		base.Awake();
	}


	/// <summary>
	/// アイテムアイコンを設定
	/// </summary>
	private void setItemIcon(Item iItem)
	{
		if (mItemIcon)
		{
			// A reopened window replaces its previous icon instead of stacking a second one.
			Destroy(mItemIcon.gameObject);
		}
		UI_ItemIcon tUIIconTemplate = iItem.GetWindowUIResource<UI_ItemIcon>();
		mItemIcon = Instantiate(tUIIconTemplate) as UI_ItemIcon;
		mItemIcon.transform.parent = dialogUILocator;
		mItemIcon.transform.localPosition = Vector3.zero;
		mItemIcon.SetItem(iItem);
		tUIIconTemplate = null;
		Resources.UnloadAsset(tUIIconTemplate);
	}

	#endregion
}
