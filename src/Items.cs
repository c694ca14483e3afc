/*
 * Keeps the item list as a singleton and indexes it by numeric ID. It saves and loads every item's
 * state as one group under the ITEMS key. Initialize builds the index, then registers with
 * SaveData and loads at once, so the items carry their saved unlock and use values from the start.
 */
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// アイテム一覧
/// </summary>
public class Items : XMLSingleton<Items>, ISaveLoad
{
	const string RESOURCE_PATH_FORMAT = "Items/Item_";
	const string RESOURCE_PATH_FORMAT_ICON = "Items/Icons/ItemIcon_";
	const string RESOURCE_PATH_FORMAT_WINDOW_UI = "Items/WindowUIs/";
	const string SAVE_KEY = "ITEMS";


	/// <summary>
	/// ID管理者
	/// </summary>
	[System.Serializable]
	class ItemDictionary : IIdentifiableDictionary<int, Item>
	{
		public ItemDictionary(Item[] iList, int iInvalid)
			: base(iList, iInvalid)
		{
		}
	}

	#region ISaveLoad 

	void ISaveLoad.save(SaveData iSaveData)
	{
		foreach (Item tItem in GetItems())
		{
			tItem.save(iSaveData);
		}
	}

	void ISaveLoad.load(SaveData iSaveData)
	{
		foreach (Item tItem in GetItems())
		{
			tItem.load(iSaveData);
		}
	}

	#endregion

	#region public定義
	public Item[] List;
	#endregion

	#region private定義
	private ItemDictionary mItemDictionary;
	#endregion

	#region public

	/// <summary>
	/// アイテムのリストを返す
	/// </summary>
	public Item[] GetItems()
	{
		return List;
	}
	/// <summary>
	/// アイテムのリストからIDと一致するアイテムを取得する。
	/// </summary>
	public Item GetItem(int iID)
	{
		// An unknown ID returns null instead of throwing.
		return mItemDictionary.ContainsKey(iID) ? mItemDictionary[iID] : null;
	}

	public Item GetItem(string iStringID)
	{
		// Scans the list by string ID; the first matching item wins, and no match returns null.
		foreach (Item tItem in List)
		{
			if (iStringID.Equals(tItem.getStringID()))
			{
				return tItem;
			}
		}
		return null;
	}

	/// <summary>
	/// 文字列IDのアイテムのリソースを取得
	/// </summary>
	public static T_TYPE GetResource<T_TYPE>(string iStringID) where T_TYPE : Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT + iStringID);
	}

	/// <summary>
	/// 文字列IDのアイテムのアイコンを取得
	/// </summary>
	public static T_TYPE GetIconResource<T_TYPE>(string iStringID) where T_TYPE : Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_ICON + iStringID);
	}

	/// <summary>
	/// 文字列IDのアイテムのウィンドウ用UIを取得
	/// </summary>
	public static T_TYPE GetWindowUIResource<T_TYPE>(string iStringID) where T_TYPE : Object
	{
		return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT_WINDOW_UI + iStringID);
	}

	#endregion

	#region コールバック

	protected override void Initialize()
	{
		mItemDictionary = new ItemDictionary(List, 0);

		//ロード登録について
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(SAVE_KEY, this);
		// Registration comes before the load of the same key, and OnDestroy removes it again.
		SingletonMonoBehaviour<SaveData>.GetInstance().load(SAVE_KEY);
	}

	#endregion

	#region private

	/// <summary>
	/// 削除時
	/// </summary>
	private void OnDestroy()
	{
		SaveData tSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		if (tSaveData == null)
		{
			return;
		}
		tSaveData.removeRegister(SAVE_KEY);
	}

	#endregion
}
