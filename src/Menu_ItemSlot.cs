/*
 * Keeps a fixed row of item slots, keyed by a 1-based slot ID, and tracks which slot the player
 * has selected. The first instance registers itself as the singleton in Awake, builds the slots,
 * registers with SaveData and asks it to load this key; later instances destroy their own game
 * object. Items come in through the addItem overloads: acquisition-order mode fills the first
 * empty slot, and other modes use the slot ID the item reports. removeItem shifts later items down
 * to close the gap, while removeItemNotSort leaves it open. Icon taps select a slot, or open and
 * close the shared item window for the slot already selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Menu_ItemSlot : BRMenu, ISaveLoad
{
	/// <summary>
	/// Used both as the SaveData registration key and as the start of every slot's save prefix.
	/// </summary>
	private const string SAVE_KEY   = "MENU_ITEMSLOT";
	/// <summary>
	/// Combined with SAVE_KEY as "MENU_ITEMSLOT_{0:000}", so slot 7 saves under MENU_ITEMSLOT_007.
	/// </summary>
	private const string PREFIX_FORMAT = "{0:000}";

    // --

    private const string KEY_ITEM           = "Item";

	// --

	public enum SortMode
	{
		/// <summary>
		/// Places a new item in the lowest-numbered empty slot, counting up from ID 1.
		/// </summary>
		ACQUISITION_ORDER = 0, // 取得順
		/// <summary>
		/// Any mode other than ACQUISITION_ORDER places the item in the slot named by the item's
		/// own getSlotID.
		/// </summary>
		ID_SETTING_ORDER,      // ID設定順
	}

	/// <summary>
	/// Maps slot ID, from 1 to slotNum, to the slot instance created in setupItemSlot.
	/// </summary>
	[Serializable]
	private class ItemSlotDictionary : Dictionary<int, ItemSlot>
	{
	}

	// Statics

	private static Menu_ItemSlot sInstance = null;

	// Variables

	private ItemSlotDictionary mItemSlotDictionary      = null;
	/// <summary>
	/// Looks up items by numeric or string ID for the add, remove and load paths.
	/// </summary>
	private Items              mItems                   = null;
	/// <summary>
	/// Null when nothing is selected; setSelectSlot and releaseSelectSlot keep this in step with
	/// selectFrame's visibility.
	/// </summary>
	private ItemSlot           mSelectedItemSlot        = null;
	private UIWindowManager    mUIWindowManager         = null;

	// Inspector Pramaters

	public SortMode  sortMode;
	/// <summary>
	/// Parent transform for the instantiated slots, so their local positions are laid out along it.
	/// </summary>
	public Transform itemSlotsRoot;
	/// <summary>
	/// Highlight that setSelectSlot moves onto the selected slot and re-parents to it.
	/// </summary>
	public Transform selectFrame;

	/// <summary>
	/// Its horizontal movement is checked so that a tap made while the row is still scrolling does
	/// not change the selection.
	/// </summary>
	public SpriteScroller2 mSpriteScroller2;

	/// <summary>
	/// Number of slots built in setupItemSlot; their IDs run from 1 to slotNum.
	/// </summary>
	public int   slotNum            = 1;
	public float slotSpace          = 110.0f;
	/// <summary>
	/// When true, placing an item into an occupied slot replaces what is there; when false, the
	/// slot is left unchanged and a message is logged.
	/// </summary>
	public bool  itemSet_ForceMode  = true;

	// Methods

	void ISaveLoad.save( SaveData iSaveData )
	{
		string prefix;
		// Writes one entry per slot, and an empty slot is stored as an empty string ID.
		foreach( var slot in mItemSlotDictionary.Values )
		{
			prefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, slot.getID() );
			var item = slot.getItem();
			var idName = (item != null) ? item.getStringID() : string.Empty;
			iSaveData.set( prefix, KEY_ITEM, idName );
		}
	}

	/// <summary>
	/// Needs mItemSlotDictionary to be built already, which Awake does before it asks SaveData to
	/// load this key.
	/// </summary>
	void ISaveLoad.load( SaveData iSaveData )
	{
		string prefix;
		foreach( var slot in mItemSlotDictionary.Values )
		{
			prefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, slot.getID() );
			string itemID = iSaveData.get( prefix, KEY_ITEM, string.Empty );
			var item = mItems.GetItem( itemID );
			// A stored ID that mItems cannot resolve leaves that slot as it is.
			if( item != null )
			{
				slot.setItem( iSaveData.get( prefix, KEY_ITEM, string.Empty ) );
			}
		}
	}

	public static Menu_ItemSlot getInstance()
	{
		return sInstance;
	}

	// --

	public ItemSlot getItemSlot( int iID )
	{
		// Returns null for an ID outside 1..slotNum instead of throwing.
		return mItemSlotDictionary.ContainsKey( iID ) ? mItemSlotDictionary[iID] : null;
	}

	public Item getSelectedItem()
	{
		// Unity's implicit bool test treats a destroyed slot component the same as no selection.
		if( !mSelectedItemSlot ) return null;
		return mSelectedItemSlot.getItem();
	}

	public bool isSelectedItem( Item iItem )
	{
		// The null guard keeps a null argument from matching the null returned when nothing is
		// selected.
		return iItem != null && iItem == getSelectedItem();
	}

	// --

	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		// Only icon buttons are handled, and the slot component is looked up on the icon's parent.
		if( iButton.name == "Icon" )
		{
			// Check

			ItemSlot slot = iButton.transform.parent.GetComponent<ItemSlot>();

			if( !slot ) return;

			Item item = slot.getItem();
			// A second tap on the filled, selected slot toggles the item window: it closes the
			// window and clears the selection if the window shows this item, and otherwise opens
			// the window at the slot.
			if( item != null && mSelectedItemSlot == slot )
			{
				if( mUIWindowManager.isOpen() && mUIWindowManager.getItemWindowItem() == item )
				{
					mUIWindowManager.close();
					releaseSelectSlot();
				}
				else
				{
					mUIWindowManager.openItemWindow
					(
						this.gameObject,
						slot.transform.position,
						item
					);
				}
			}
			else
			{
				// Taps made while the scroller still has horizontal movement are ignored, so a
				// drag does not select anything.
				if( mSpriteScroller2.mMovement.x != 0.0f ) return;

				// A tap on a filled slot selects it, and a tap on an empty slot clears the
				// selection.
				if( item != null )
					setSelectSlot( slot );
				else
					releaseSelectSlot();
			}
		}
	}

	/// <summary>
	/// Returns false only when nothing is selected; once the item reports its use finished, the
	/// selection is cleared and the item is removed with the shifting removeItem.
	/// </summary>
	public bool useSelectItem()
	{
		Item item = getSelectedItem();
		if( item == null ) return false;
		item.use();

		// Remove by used

		if( item.isUseFinish() )
		{
			releaseSelectSlot();
			removeItem( item );
		}

		return true;
	}

	public void setSelectSlot( ItemSlot iSlot )
	{
		mSelectedItemSlot = iSlot;
		selectFrame.gameObject.SetActive( true );
		// Vector3.back offsets the frame one unit along negative z from the slot's position.
		selectFrame.position = iSlot.transform.position + Vector3.back;
		// Assigning parent keeps the world position just set, and the frame then moves with the
		// slot.
		selectFrame.parent = iSlot.transform;
	}

	public void releaseSelectSlot()
	{
		mSelectedItemSlot = null;
		selectFrame.gameObject.SetActive( false );
	}

	public void addItem( int iItemID )
	{
		addItem( mItems.GetItem( iItemID ) );
	}
		
	public void addItem( string iItemID )
	{
		addItem( mItems.GetItem( iItemID ) );
	}
	
	public void addItem( Item iItem )
	{
		// In ID-setting order, the item's own slot ID picks the slot, and itemSet_ForceMode
		// decides whether an occupied slot is overwritten.
		switch( sortMode )
		{
		case SortMode.ACQUISITION_ORDER:
			setItem_AcquisitionOrderMode( iItem );
			break;
		default:
			addItem( iItem, iItem.getSlotID() );
			break;
		}
	}

	public void addItem( string iItemID, int iSlotID )
	{
		addItem( mItems.GetItem( iItemID ), getItemSlot( iSlotID ) );
	}
	
	public void addItem( Item iItem, int iSlotID )
	{
		addItem( iItem, getItemSlot( iSlotID ) );
	}

	public void addItem( Item iItem, ItemSlot iSlot )
	{
		addItem( iItem, iSlot, itemSet_ForceMode );
	}
	
	public void addItem( Item iItem, ItemSlot iSlot, bool iForce )
	{
		// With force off, an occupied slot is left unchanged and only a log line is written.
		if( !iForce && iSlot.getItem() != null )
		{
			Debug.Log( "Slot is already used" );
			return;
		}
		
        iSlot.setItem( iItem );
	}

	public void removeItem( int iSlotID )
	{
		// Unlike getItemSlot, the indexer throws KeyNotFoundException for an unknown ID; this
		// overload does not shift later items.
		removeItem( mItemSlotDictionary[iSlotID] );
	}

	public void removeItem( ItemSlot iSlot )
	{
		iSlot.removeItem();
	}

	public int  removeItem( string iKeyItem )
	{
		return removeItem( mItems.GetItem( iKeyItem ) );
	}
	
	public int removeItem( Item iKeyItem )
	{
		return removeItem( iKeyItem, false );
	}
	
	/// <summary>
	/// Returns the ID of the freed slot, or 0 when the item is null or is not in any slot; slot IDs
	/// start at 1, so 0 never names a real slot.
	/// </summary>
	public int removeItem( Item iKeyItem, bool iIsRelease )
	{
		if( iKeyItem == null ) return 0;
		ItemSlot slot = getItemSlot( iKeyItem );
		
		if( slot == null ) return 0;
		if( slot.getID() == 0 ) return 0;
		
		// Clears the selection first when the removed item is the selected one, so the frame does
		// not stay on a slot that is now empty.
		if( getSelectedItem() == iKeyItem ) releaseSelectSlot();
		slot.removeItem();
		
		if( iIsRelease ) releaseSelectSlot();
		
		// Pulls each following item one slot lower. Example with five slots holding A, B, C, D, E:
		// removing B at slot 2 moves C to 2, D to 3 and E to 4, which leaves A, C, D, E and an
		// empty slot 5.
		for( int i = slot.getID(); i < mItemSlotDictionary.Count; i ++ )
		{
			if( mItemSlotDictionary[i + 1].getItem() != null )
			{
				mItemSlotDictionary[i    ].setItem( mItemSlotDictionary[i + 1].getItem() );
				mItemSlotDictionary[i + 1].removeItem( false );
			}
		}
		
		// The returned slot may already hold the item that was shifted into it.
		return slot.getID();
	}

	public int removeItemNotSort( string iKeyItem )
	{
		return removeItemNotSort( mItems.GetItem( iKeyItem ) );
	}
	
	public int removeItemNotSort( Item iKeyItem )
	{
		return removeItemNotSort( iKeyItem, false );
	}
	
	/// <summary>
	/// Same as removeItem except that later items keep their slots, so the freed slot stays empty.
	/// </summary>
	public int removeItemNotSort( Item iKeyItem, bool iIsRelease )
	{
		if( iKeyItem == null ) return 0;
		ItemSlot slot = getItemSlot( iKeyItem );
		
		if( slot == null ) return 0;
		if( slot.getID() == 0 ) return 0;
		
		if( getSelectedItem() == iKeyItem ) releaseSelectSlot();
		slot.removeItem();
		
		if( iIsRelease ) releaseSelectSlot();

		return slot.getID();
	}

	/// <summary>
	/// Makes one pass from aSlotID upward, moving an item down when the slot below it is empty. For
	/// example, slots 2 to 4 holding empty, C, D become C, D, empty. aSlotID must be at least 1 or
	/// the indexer throws.
	/// </summary>
	public void itemSlotSort( int aSlotID )
	{
		Debug.Log( "itemSlotSort" );
		
		for( int i = aSlotID; i < mItemSlotDictionary.Count; i ++ )
		{
			if( mItemSlotDictionary[i].getItem() == null && mItemSlotDictionary[i + 1].getItem() != null )
			{
				mItemSlotDictionary[i    ].setItem( mItemSlotDictionary[i + 1].getItem() );
				mItemSlotDictionary[i + 1].removeItem( false );
			}
		}
	}

	public int getItemslotID( Item iKeyItem )
	{
		// Throws NullReferenceException when the item is in no slot, because getItemSlot then
		// returns null.
		return getItemSlot( iKeyItem ).getID();
	}

	public ItemSlot getItemSlot( Item iKeyItem )
	{
		// Compares items by reference and returns the first match in the dictionary's enumeration
		// order.
		foreach( ItemSlot s in mItemSlotDictionary.Values )
		{
			if( s.getItem() == iKeyItem ) return s;
		}
		
		return null;
	}
	
	// --

	private void setItem_IDSettingOrderMode( string iItemID )
	{
		Item item = mItems.GetItem( iItemID );
		setItem_IDSettingOrderMode( item, item.getSlotID() );
	}

	private void setItem_IDSettingOrderMode( string iItemID, int iSlotID )
	{
		setItem_IDSettingOrderMode( mItems.GetItem( iItemID ), getItemSlot( iSlotID ) );
	}

	private void setItem_IDSettingOrderMode( Item iItem, int iSlotID )
	{
		setItem_IDSettingOrderMode( iItem, getItemSlot( iSlotID ) );
	}

	private void setItem_IDSettingOrderMode( Item iItem, ItemSlot iSlot )
	{
		setItem_IDSettingOrderMode( iItem, iSlot, itemSet_ForceMode );
	}

	/// <summary>
	/// Follows the same force rule as the public addItem.
	/// </summary>
	private void setItem_IDSettingOrderMode( Item iItem, ItemSlot iSlot, bool iForce )
	{
		if( !iForce && iSlot.getItem() != null )
		{
			Debug.Log( "Slot is already used" );
			return;
		}
		
        iSlot.setItem( iItem );
	}

	private void setItem_AcquisitionOrderMode( string iItemID )
	{
		setItem_AcquisitionOrderMode( mItems.GetItem( iItemID ) );
	}
	
	private void setItem_AcquisitionOrderMode( Item iItem )
	{
		// Scans IDs 1..Count. If slots 1 and 2 are filled and slot 3 is empty, the item goes to
		// slot 3; when every slot is full, the item is not placed and only a log line is written.
		for( int i = 1; i < mItemSlotDictionary.Count + 1; i ++ )
		{
			if( mItemSlotDictionary[i].getItem() == null )
			{
				mItemSlotDictionary[i].setItem( iItem );
				return;
			}
		}

		Debug.Log( "ERROER: ITEM SLOT SIZE ORVER" );
	}

	// Core Methods

	private void Awake()
	{
		// A duplicate instance stops here and touches no shared state.
		if( !setupSingleton() ) return;

		mUIWindowManager = UIWindowManager.GetInstance();
		mItems = Items.GetInstance();

		// The slots must exist before SaveData loads this key, because load walks the slot
		// dictionary.
		setupSelect();
		setupItemSlot();

		SaveData.GetInstance().addRegister( SAVE_KEY, this );
		SaveData.GetInstance().load( SAVE_KEY );
	}
	
	private void setupSelect()
	{
		mSelectedItemSlot = null;
		selectFrame.gameObject.SetActive( false );
	}

	private bool setupSingleton()
	{
		if( sInstance )
		{
			DestroyObject( this.gameObject );
			return false;
		}
		else
		{
			sInstance = this;
		}
		return true;
	}
	
	private void setupItemSlot()
	{
		mItemSlotDictionary = new ItemSlotDictionary();

		ItemSlot slot = Resources.Load<ItemSlot>( "UIs/ItemSlot" );

		for( int i = 0; i < slotNum; i ++ )
		{
			ItemSlot work = Instantiate( slot ) as ItemSlot;
			work.setID( i + 1 );
			mItemSlotDictionary.Add( i + 1, work );
			
			// Slots are spaced by slotSpace, with 50 extra from the seventh slot on: with 110,
			// index 5 sits at 550 and index 6 at 710.
			float posX = i * slotSpace;
			if( i >= 6 ) posX += 50;
			// The parent is set before localPosition, so the position is relative to
			// itemSlotsRoot.
			work.transform.parent          = itemSlotsRoot;
			work.transform.localPosition   = new Vector3( posX, 0.0f, -1.0f );
		}
		
		slot = null;

		Resources.UnloadAsset( slot );
	}

	private void OnDestroy()
	{
		// A duplicate removed in Awake leaves the live menu's registration alone.
		if( sInstance != this ) return;
		var saveData = SaveData.GetInstance();
		// Unregisters only while the SaveData instance still exists.
		if( saveData ) saveData.removeRegister( SAVE_KEY );
	}
}
