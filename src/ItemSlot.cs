/*
 * Shows one inventory slot. Placing an item unlocks it and spawns its icon prefab under
 * iconLocator, and the slot counts as occupied while that icon exists. Removing the item spends
 * one use of it and destroys the icon.
 */
using UnityEngine;

/// <summary>
/// アイテムスロット
/// </summary>
public class ItemSlot : MonoBehaviour, IIdentifiable<int>
{
	#region Unity変数
	public Transform iconLocator;
	public SpriteRenderer usedBlind;
	#endregion
	
	#region private定義
	private int mID;
	private UI_ItemIcon mIcon;
	#endregion

	#region public定義
	/// <summary>
	/// IDを取得する
	/// </summary>
	public int getID()
	{
		return mID;
	}
	/// <summary>
	/// IDを設定する
	/// </summary>
	public void setID(int iID) 
	{
		mID = iID;
	}
	
	/// <summary>
	/// 格納アイテムを取得
	/// </summary>
	public Item getItem()
	{
		// The slot's content is read from the icon, so there is no separate item field to keep in
		// sync.
		return mIcon != null ? mIcon.GetItem() : null;
	}
	/// <summary>
	/// アイテムスロットにアイテムを設定する
	/// </summary>
	public bool setItem(string iItemID)
	{
		return setItem(Items.GetInstance().GetItem(iItemID));
	}
	/// <summary>
	/// アイテムスロットにアイテムを設定する
	/// </summary>
	public bool setItem(Item iItem)
	{
		return setItem(iItem, false);
	}
	/// <summary>
	/// アイテムスロットにアイテムを設定する
	/// </summary>
	/// <param name="iForce">強制的に置き換えるか</param>
	public bool setItem(Item iItem, bool iForce)
	{
		// Without iForce, an occupied slot refuses the item and returns false.
		if (!iForce && getItem() != null)
		{
			Debug.Log("this slot is using");
			return false;
		}
		if (iItem == null)
		{
			Debug.Log("this itemID is not found");
			return false;
		}

		// Placing an item is what unlocks it, which Item.use requires later.
		iItem.setUnLock(true);

		// A forced placement takes the old icon away first, without using its item.
		if (getItem() != null)
		{
			removeItem(false);
		}
		
		setItemIcon(iItem);

		// Filling the slot whose ID is 20 also calls setGoodEnd on the TransitionManager.
		if(mID == 20)
			SingletonMonoBehaviour<TransitionManager>.GetInstance().setGoodEnd();
		return true;
	}
	/// <summary>
	/// アイテムをスロットから取り除く
	/// </summary>
	/// <param name="iIsUse">使用したことにするか（スロットの詰め直しではしない）</param>
	public void removeItem(bool iIsUse = true)
	{
		Item tItem = getItem();
		if (tItem != null && iIsUse)
		{
			// Removal counts as one use of the item, which Item.use refuses when the item is
			// locked or used up.
			tItem.use();//一度使用する
		}

		if (mIcon != null)
		{
			Object.Destroy(mIcon.gameObject);
		}
		mIcon = null;
		usedBlind.gameObject.SetActive(false);
	}
	#endregion
	#region アイコン

	/// <summary>
	/// アイテムアイコンを設定
	/// </summary>
	private void setItemIcon(Item iItem)
	{
		UI_ItemIcon tUIIconTemplate = iItem.GetIconResource<UI_ItemIcon>();
		mIcon = Object.Instantiate(tUIIconTemplate) as UI_ItemIcon;
		mIcon.transform.parent = iconLocator;
		// Places the icon at (0, 0, -1) in the locator's local space.
		mIcon.transform.localPosition = Vector3.back;
		mIcon.SetItem(iItem);
		tUIIconTemplate = null;
		Resources.UnloadAsset(tUIIconTemplate);
	}

	#endregion
	void Awake ()
	{
		usedBlind.gameObject.SetActive(false);
	}

}
