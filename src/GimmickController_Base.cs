using UnityEngine;


/// <summary>
/// ギミックコントローラの最低限の管理クラス(機能分けため)
/// </summary>
public abstract class GimmickController_Base : ButtonGroup, IIdentifiable<int>
{
	[HideInInspector]
	public int id;							//!< このギミックの管理ID.
	
	protected GimmickManager mGimmickManager;		//!< ギミック管理クラス.
	private SoundManager mSoundManager;				//!< 音再生マネージャー.
	private Items mItems;							//!< アイテム管理インスタンス.
	
	public int getID()
	{
		return id;
	}
	
	protected override void Awake()
	{
		base.Awake();
		
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		
		
		mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
		mGimmickManager.addRegister(this);
	}
	
	/// <summary>
	/// 引数iFinishedGimmickが更新されたときに呼び出される.
	/// </summary>
	/// <param name="iFinishedGimmick">I finished gimmick.</param>
	public virtual void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
	{
		
	}
	
	/// <summary>
	/// どれかのアイテムが更新されたとき.
	/// </summary>
	public virtual void onOtherItemUpdate()
	{
		
	}
	
	/// <summary>
	/// メニューのスロットの選択中のアイテムと一致したかどうか.
	/// </summary>
	/// <returns><c>true</c> if this instance is select item the specified keyItem isKeyItemDelete; otherwise, <c>false</c>.</returns>
	/// <param name="keyItem">Key item.</param>
	/// <param name="isKeyItemDelete">If set to <c>true</c> is key item delete.</param>
	protected virtual bool isSelectItem(Item iKeyItem, bool iIsKeyItemDelete)
	{
		if(iKeyItem == null) { return false; }
		
		Item selectedItem = Menu_ItemSlot.getInstance().getSelectedItem();
		if(selectedItem == null || selectedItem != iKeyItem) { return false; }
		
		if(iIsKeyItemDelete)
		{				
			Menu_ItemSlot menuItemSlot = Menu_ItemSlot.getInstance();
			
			menuItemSlot.releaseSelectSlot();
			menuItemSlot.removeItem(iKeyItem);
		}
		
		return true;
	}
	
	/// <summary>
	/// ギミックが終わっているか？
	/// </summary>
	/// <returns><c>true</c> if this instance is finish; otherwise, <c>false</c>.</returns>
	protected virtual bool isFinish()
	{
		Gimmick gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		return gimmick.isFinish();
	}
	
	protected virtual void setFinish(bool isFinish)
	{
		Gimmick gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		gimmick.setFinish(isFinish);
	}
	
	/// <summary>
	/// アイテムスロットからアイテムを削除する.
	/// </summary>
	protected void releaseItemslot(string iItemID)
	{
		Menu_ItemSlot menuItemSlot = Menu_ItemSlot.getInstance();
		
		menuItemSlot.releaseSelectSlot();
		menuItemSlot.removeItem (iItemID);
	}
	
	/// <summary>
	/// 再生する
	/// </summary>
	protected void playSE(SEList iSEName)
	{
		mSoundManager.PlaySE(iSEName);
	}

	private void OnDestroy()
	{
		if(!mGimmickManager) { return; }
		
		mGimmickManager.removeRegister(this);
	}
}
