/*
 * Handles taps on item icons in the item window and applies fixed per-item rules. Some items turn
 * into a new item when they are tapped while a matching item is selected in Menu_ItemSlot, and
 * Bottle turns into Key_treasureBox with no selection needed. A replacement removes the tapped
 * item without shifting slots, adds the result with a sound, shows it in the item window and
 * clears the selection. Awake caches Items, Menu_ItemSlot and UIWindowManager once.
 */
using UnityEngine;

public class Menu_ItemWindow : BRMenu
{
	// Statics

	private static Menu_ItemWindow sInstance = null;

	// Variables
	
	private Items            mItems;
	private Menu_ItemSlot    mMenu_ItemSlot;
	private UIWindowManager  mUIWindowManager;

	// Methods

	public static Menu_ItemWindow getInstance()
	{
		return sInstance;
	}

	// --

	override public void OnButtonActionHandler( ButtonGroup iButtonGroup )
	{
		base.OnButtonActionHandler( iButtonGroup );

		// Only button groups that carry a UI_ItemIcon trigger the item rules.
		UI_ItemIcon window = iButtonGroup.GetComponent<UI_ItemIcon>();
		if( window )
		{
			tappedUIItemAction( iButtonGroup, window );
		}
	}

	private void tappedUIItemAction( ButtonGroup iButtonGroup, UI_ItemIcon iWindowItem )
	{
		Item item = iWindowItem.GetItem();
		// Item IDs not listed here do nothing when tapped.
		switch( item.getStringID() )
		{
			case "tokei_nasi":
				tapped_tokei_nasi( item );
				break;
			case "doraiba_shin":
				tapped_doraiba_shin( item );
				break;
			case "doraiba_motite":
				tapped_doraiba_motite( item );
				break;
			case "Bottle":
				tapped_Bottle( item );
				break;
			case "Lamp":
				tapped_Lamp( item );
				break;
		}
	}
	
	private void tapped_tokei_nasi( Item iWindowItem )
	{
		Item selectedItem = mMenu_ItemSlot.getSelectedItem();
		if( selectedItem != null )
		{
			if( selectedItem.getStringID() == "denchi" )
			{
				// The tapped window item and the selected item are both consumed, and tokei_ari
				// takes their place.
				replaceMixItem( "tokei_ari", iWindowItem, selectedItem );
			}
		}
	}
	
	private void tapped_doraiba_shin( Item iWindowItem )
	{
		Item selectedItem = mMenu_ItemSlot.getSelectedItem();
		if( selectedItem != null )
		{
			// doraiba_shin and doraiba_motite combine in either order into doraiba_kansei.
			if( selectedItem.getStringID() == "doraiba_motite" )
			{
				replaceMixItem( "doraiba_kansei", iWindowItem, selectedItem );
			}
		}
	}
	
	private void tapped_doraiba_motite( Item iWindowItem )
	{
		Item selectedItem = mMenu_ItemSlot.getSelectedItem();
		if( selectedItem != null )
		{
			if( selectedItem.getStringID() == "doraiba_shin" )
			{
				replaceMixItem( "doraiba_kansei", iWindowItem, selectedItem );
			}
		}
	}
	
	private void tapped_Bottle( Item iWindowItem )
	{
		// Needs no selected item: the tapped item is swapped straight away.
		replaceItem( iWindowItem, "Key_treasureBox" );
	}
	
	private void tapped_Lamp( Item iWindowItem )
	{
		Item selectedItem = mMenu_ItemSlot.getSelectedItem();
		if( selectedItem != null )
		{
			if( selectedItem.getStringID() == "Bottle_oil" )
			{
				replaceMixItem( "Lamp_refuel", iWindowItem, selectedItem );
			}
		}
	}
	
	private void replaceItem( Item iFromItem, string iToItemID )
	{
		replaceItem( iFromItem, mItems.GetItem( iToItemID ) );
	}

	private void replaceItem( Item iFromItem, Item iToItem )
	{
		mMenu_ItemSlot.removeItemNotSort( iFromItem );
		addItem( iToItem );
	}

	private void replaceMixItem( string iToItemID, Item iDialogSelectedItem, Item iUserSelectedItem )
	{
		replaceMixItem( mItems.GetItem( iToItemID ), iDialogSelectedItem, iUserSelectedItem );
	}

	/// <summary>
	/// Removes the tapped item without shifting, adds the result, and then removes the selected
	/// item with shifting, so the items after it move down.
	/// </summary>
	private void replaceMixItem( Item iToItem, Item iDialogSelectedItem, Item iUserSelectedItem )
	{
		mMenu_ItemSlot.removeItemNotSort( iDialogSelectedItem );
		addItem( iToItem );
		mMenu_ItemSlot.removeItem( iUserSelectedItem );
	}

	private void addItem( Item iAddItem )
	{
		SoundManager.GetInstance().PlaySE( SEList.item_get );
		mMenu_ItemSlot.addItem( iAddItem );
		mUIWindowManager.openItemWindow( this.gameObject, Vector3.zero, iAddItem, 0 );
		// The selection is cleared after the window opens, so the consumed selection leaves no
		// frame behind.
		mMenu_ItemSlot.releaseSelectSlot();
	}

	// Core Methods

	private void Awake()
	{
		if( !setupSingleton() )
		return;
		
		mItems           =  Items.GetInstance();
		// Caches whatever Menu_ItemSlot instance exists at this moment; it is not looked up again
		// later.
		mMenu_ItemSlot   =  Menu_ItemSlot.getInstance();
		mUIWindowManager = UIWindowManager.GetInstance();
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
}
