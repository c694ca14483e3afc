/*
 * Keeps a registry of gimmick controllers keyed by ID and answers whether the item slot's selected
 * item matches a key item. Controllers register themselves in their Awake and unregister in
 * OnDestroy. Gimmick.setFinish calls updateActiveGimmickControllers, which passes the changed
 * gimmick to each registered controller's onOtherGimmickUpdate. The registry and the cached Items
 * singleton are both set up in Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// ギミック系をまとめるクラス.
/// </summary>
public class GimmickManager : SingletonMonoBehaviour<GimmickManager>
{
		
	[Serializable]
	private class GimmickControllerDictionary : IIdentifiableDictionary<int, GimmickController_Base>
	{
		public GimmickControllerDictionary(GimmickController_Base iGimmickController, int iInvalID) : base(iGimmickController, iInvalID) { }
	}
	
	private GimmickManager.GimmickControllerDictionary mGimmickControllers;	//!< ギミックコントローラの一覧.
	private Menu_ItemSlot mMenu_ItemSlot;									//!< メニューのアイテム管理クラス.
	private Items mItems;													//!< アイテム管理クラス.
	private Gimmick mGimmicks;												//!< ギミック管理クラス.
	
	/// <summary>
	/// アイテムスロットの選択中のアイテムと対象のキーアイテムが同じかどうか.
	/// </summary>
	/// <returns><c>true</c>, if select item was issued, <c>false</c> otherwise.</returns>
	/// <param name="iKeyItemStringID">I key item string ID.</param>
	/// <param name="iIsKeyItemDelete">If set to <c>true</c> is key item delete.</param>
	public bool isSelectedKeyItem(string iKeyItemStringID, bool iIsKeyItemDelete)
	{
		return isSelectedKeyItem(mItems.GetItem(iKeyItemStringID), iIsKeyItemDelete);
	}
	
	public bool isSelectedKeyItem(int iKeyItemID, bool iIsKeyItemDelete)
	{
		return isSelectedKeyItem(mItems.GetItem(iKeyItemID), iIsKeyItemDelete);
	}
	
	/// <summary>
	/// Returns false when the item is not the selected one and true when no deletion is asked.
	/// Otherwise it returns the result of useSelectItem.
	/// </summary>
	public bool isSelectedKeyItem(Item iKeyItem, bool iIsKeyItemDelete)
	{
		if(!isMenuItemSlotSelectedItem(iKeyItem)) { return false; }
		if(!iIsKeyItemDelete) { return true; }
		
		return mMenu_ItemSlot.useSelectItem();
	}
	
	private bool isMenuItemSlotSelectedItem(Item iItem)
	{
		// The item slot is looked up on first use and then cached.
		if(!mMenu_ItemSlot) { mMenu_ItemSlot = Menu_ItemSlot.getInstance(); }
		return mMenu_ItemSlot.isSelectedItem(iItem);
	}
	
	public GimmickController_Base getGimmickController(int iID)
	{
		return mGimmickControllers.Get(iID);
	}
	
	
	public void addRegister(GimmickController_Base iGimmickController)
	{
		int key = iGimmickController.getID();
		
		// A duplicate ID is logged and ignored, so the first controller registered under an ID
		// keeps receiving updates. Removal goes by ID alone.
		if(mGimmickControllers.ContainsKey(iGimmickController.getID()))
		{
			Debug.Log("Add Resigiter Key[" + key + "] is already exists.");
			return;
		}

		mGimmickControllers.Add(key, iGimmickController);
	}
	
	public void removeRegister(GimmickController_Base iGimmickController)
	{
		removeRegister(iGimmickController.getID());
	}
	
	public void removeRegister(int iKey)
	{
		if(!mGimmickControllers.ContainsKey(iKey))
		{
			Debug.Log("Remove Register Key[" + iKey + "] is not found.");
			return;
		}
		
		mGimmickControllers.Remove(iKey);
	}
	
	public void updateActiveGimmickControllers(Gimmick iFinishedGimmick)
	{
		// Iterates over a copy of the values, from last to first, so callbacks that register or
		// unregister controllers do not change the collection being walked.
		GimmickController_Base[] controllers = new GimmickController_Base[mGimmickControllers.Count];
		
		mGimmickControllers.Values.CopyTo(controllers, 0);
		
		for(int i = controllers.Length - 1; i >=0; i--)
		{
			controllers[i].onOtherGimmickUpdate(iFinishedGimmick);
		}
	}

	protected override void Initialize()
	{
		// mGimmickControllers exists only after this runs, so registration depends on Initialize
		// having been called.
		mGimmickControllers = new GimmickControllerDictionary(null, 0);
		
		mItems = SingletonMonoBehaviour<Items>.GetInstance();
	}
}
