/*
 * Holds one item's fixed data, its comment in four languages, its run-time unlock flag and its use
 * count. The flag and the count are saved and loaded through SaveData under a per-item key. Slots
 * unlock items, and removing an item from a slot spends one use, so use() succeeds only on an
 * unlocked item that has uses left.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// アイテム
/// </summary>
[Serializable]
public class Item : IIdentifiable<int>
{
	#region consts
	private const string SAVE_KEY = "ITEM";
	/// <summary>
	/// Pads the numeric ID to three digits, so ID 7 is saved under ITEM_007.
	/// </summary>
	private const string PREFIX_FORMAT = "{0:000}";
	private const string KEY_UNLOCK = "unlock";
	private const string KEY_USE_COUNT = "useCount";
	#endregion
	#region public定義
	public int ID;
	public string StringID;
	public string Name;
	public string Comment;
	public string CommentEnglish;
	public string CommentFrench;
	public string CommentKorean;
	public int SlotID;
	/// <summary>
	/// Number of times use() can succeed. A value of 0 makes the item count as used up from the
	/// start.
	/// </summary>
	public int MaxUseCount;
	#endregion

	#region private定義
	[SerializeField]
	private bool mIsUnLock;
	[SerializeField]
	private int mUseCount;
	#endregion

	#region public定義
	/// <summary>
	/// IDを取得
	/// </summary>
	public int getID()
	{
		return ID;
	}

	public string getStringID()
	{
		return StringID;
	}

	/// <summary>
	/// 名前を取得
	/// </summary>
	public string getName()
	{
		return Name;
	}

	/// <summary>
	/// 格納するスロットID
	/// </summary>
	public int getSlotID()
	{
		return SlotID;
	}
	/// <summary>
	/// 言語に応じたコメントを取得
	/// </summary>
	public string getComment()
	{
		// Compares the name of the system language enum value. Any language other than the four
		// falls back to the Japanese Comment.
		if( Application.systemLanguage.ToString() == "Japanese" )
		{
			return Comment;
		}
		if( Application.systemLanguage.ToString() == "English" )
		{
			return CommentEnglish;
		}
		if( Application.systemLanguage.ToString() == "French" )
		{
			return CommentFrench;
		}
		if( Application.systemLanguage.ToString() == "Korean" )
		{
			return CommentKorean;
		}
		return Comment;
	}


	/// <summary>
	/// アンロック状態を設定
	/// </summary>
	public void setUnLock(bool iIs)
	{
		mIsUnLock = iIs;
	}

	/// <summary>
	/// アンロック状態を取得
	/// </summary>
	public bool isUnLock()
	{
		return mIsUnLock;
	}

	/// <summary>
	/// 使い切っていたらtrue
	/// </summary>
	public bool isUseFinish()
	{
		// For example, with MaxUseCount 2 this becomes true after the second successful use.
		return mUseCount >= MaxUseCount;
	}

	/// <summary>
	/// 使用したこどがあるか
	/// </summary>
	public bool isUsed()
	{
		return mUseCount > 0;
	}

	/// <summary>
	/// このアイテムを使用する。
	/// 使用できない場合はfalse。
	/// </summary>
	/// <returns>成功したならtrue</returns>
	public bool use()
	{
		// A locked item can't be used. Once the count reaches MaxUseCount, further calls return
		// false without changing it.
		if (!isUnLock())
		{
			return false;
		}
		if (isUseFinish())
		{
			return false;
		}
		mUseCount++;
		return true;
	}
	
	/// <summary>
	/// リソースを取得
	/// </summary>
	public T_TYPE GetResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetResource<T_TYPE>(StringID);
	}
	/// <summary>
	/// リソースを取得
	/// </summary>
	public T_TYPE GetIconResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetIconResource<T_TYPE>(StringID);
	}
	/// <summary>
	/// リソースを取得
	/// </summary>
	public T_TYPE GetWindowUIResource<T_TYPE>() where T_TYPE : UnityEngine.Object
	{
		return Items.GetWindowUIResource<T_TYPE>(StringID);
	}

	#endregion

	#region public
	public void load(SaveData iSaveData)
	{
		string tKeyPrefix = string.Format(PREFIX_FORMAT, getID());
		// Missing entries load as locked with zero uses.
		mIsUnLock = iSaveData.get("ITEM_" + tKeyPrefix, KEY_UNLOCK, false);
		mUseCount = iSaveData.get("ITEM_" + tKeyPrefix, KEY_USE_COUNT, 0);
	}
	public void save(SaveData iSaveData)
	{
		string tKeyPrefix = string.Format(PREFIX_FORMAT, getID());
		iSaveData.set("ITEM_" + tKeyPrefix, KEY_UNLOCK, isUnLock());
		iSaveData.set("ITEM_" + tKeyPrefix, KEY_USE_COUNT, mUseCount);
	}
	#endregion
}
