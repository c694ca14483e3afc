/*
 * Drives the item bar, Menu_ItemSlot, both directly and through taps. It covers pick-ups, slot
 * placement under the two sort modes, use counts, comments by system language, the select, open
 * and close cycle of an icon, removal, combining in the item window, and spending items on
 * gimmicks. TapSlot clicks screen positions on the bar's first page. combine rebuilds the first
 * two slots before each pair so that every pair starts from the same bar.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Picking up, selecting, combining and using items in the start's level.</summary>
public class ItemTests : GameTest
{
	/// <summary>Taps the icon of a slot on the bar's first page.</summary>
	private static void TapSlot(int iSlotID)
	{
		// Slot icons sit 110 units apart starting at x 55 on y 60, so slot 1 is at 55, slot 2 at
		// 165 and slot 3 at 275.
		Host.Click(55f + 110f * (iSlotID - 1), 60f);
		Host.Wait(0.1f);
	}

	[Fact]
	public void J12_APickedUpItemGoesToTheBarWithItsWindowAndTheGimmickIsGoneForGood()
	{
		NewGame();
		Host.Tap("DeskDrawer");
		Host.Tap("Battery");
		Assert.Equal("denchi", InSlot(1));
		Assert.True(Shows("ItemIcon_denchi(Clone)") && Shows("denchi(Clone)"));
		// The pick-up opens the item's window with the Japanese comment, since the base class sets
		// LANG to Japanese.
		Assert.Equal("電池だ。\n", Find<TextMesh>("Text").text);
		Assert.Equal(1, Logged("PlaySE Sounds/item_get"));
		Assert.False(Shows("Battery"));

		ContinueGame();
		Host.Tap("DeskDrawer");
		// After the restart the drawer opens without the battery, and the battery is still in slot
		// 1.
		Assert.True(Shows("DeskDrawerOpen") && !Shows("Battery"));
		Assert.Equal("denchi", InSlot(1));
	}

	[Fact]
	public void TheBottleOpensTheCupboardItStandsInAndTheVentAsksForTheScrewdriver()
	{
		NewGame();
		Turn(2);
		Assert.True(Shows("CupboardClosed") && !Shows("CupboardOpen"));
		Host.Tap("Bottle");
		Assert.Equal("Bottle", InSlot(1));
		// Taking the bottle also opens the cupboard it stands in and finishes gimmick 32.
		Assert.True(Shows("CupboardOpen") && !Shows("CupboardClosed"));
		Assert.True(Finished(32));

		TapBack();
		Turn(3);
		Give("doraiba_kansei");
		Host.Tap("Vent");
		// Without the screwdriver selected the vent only shows its message; line breaks are
		// stripped because the window may wrap the text.
		Assert.Equal("ねじで留められた通気口だ。中に何か見える。", Find<TextMesh>("Text").text.Replace("\n", string.Empty));
		TapBack();
		// The screwdriver is not spent: it stays in slot 2, behind the bottle, and the lamp from
		// the vent goes into slot 3.
		Use("doraiba_kansei", "Vent");
		Assert.Equal(1, Logged("PlaySE Sounds/driver_open_kubomi"));
		Assert.Equal("Lamp", InSlot(3));
		Assert.Equal("doraiba_kansei", InSlot(2));
		Assert.False(Shows("Vent"));
	}

	[Fact]
	public void ItemsGoToTheFirstFreeSlotOrTheirOwnSlotAndAFullBarTakesNoMore()
	{
		Host.Start("MAIN");
		Bar.addItem("Lamp");
		Assert.Equal("Lamp", InSlot(1));
		// ID_SETTING_ORDER puts an item in its own slot, which is 10 for PhotoFrame, while
		// ACQUISITION_ORDER takes the first free slot, here 2.
		Bar.sortMode = Menu_ItemSlot.SortMode.ID_SETTING_ORDER;
		Bar.addItem("PhotoFrame");
		Assert.Equal("PhotoFrame", InSlot(10));
		Bar.sortMode = Menu_ItemSlot.SortMode.ACQUISITION_ORDER;
		Bar.addItem("denchi");
		Assert.Equal("denchi", InSlot(2));

		// These 17 items, added by id, fill the bar without an overflow line; the next item logs
		// the line once and gets no slot.
		for (int tID = 10; tID <= 26; tID++)
		{
			Bar.addItem(tID == 14 ? 1 : tID);
		}
		Assert.Equal(0, Logged("ERROER: ITEM SLOT SIZE ORVER"));
		Bar.addItem("doraiba_shin");
		Assert.Equal(1, Logged("ERROER: ITEM SLOT SIZE ORVER"));
		Assert.Null(Bar.getItemSlot(Items.GetInstance().GetItem("doraiba_shin")));
	}

	[Fact]
	public void AnItemIsUsableOnlyWhenUnlockedAndUntilItsUsesRunOut()
	{
		Host.Start("MAIN");
		Item tLamp = Items.GetInstance().GetItem("Lamp");
		// With MaxUseCount 2, use fails while the lamp is not in the bar, then succeeds twice and
		// fails on the third call, when isUseFinish turns true.
		tLamp.MaxUseCount = 2;
		Assert.False(tLamp.use());
		Bar.addItem(tLamp);
		Assert.True(tLamp.use());
		Assert.True(tLamp.isUsed() && !tLamp.isUseFinish());
		Assert.True(tLamp.use());
		Assert.False(tLamp.use());
		Assert.True(tLamp.isUseFinish());
	}

	[Fact]
	public void AnItemCommentFollowsTheSystemLanguageWithJapaneseAsTheFallback()
	{
		Host.Start("MAIN");
		Item tItem = Items.GetInstance().GetItem("denchi");
		// getComment reads LANG at the time of the call: English gives the English text, and
		// German falls back to the Japanese one.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Assert.Equal("A battery.", tItem.getComment());
		Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
		Assert.Equal("電池だ。", tItem.getComment());
	}

	[Fact]
	public void J13_IconTapsSelectThenOpenThenCloseTheItemWindow()
	{
		Host.Start("MAIN");
		Bar.addItem("denchi");
		// The first tap selects the item and shows the frame, the second opens its window, and the
		// third closes the window and clears the selection.
		TapSlot(1);
		Assert.Equal("denchi", Bar.getSelectedItem().getStringID());
		Assert.True(Shows("selectFrame"));
		TapSlot(1);
		Assert.True(Shows("denchi(Clone)"));
		TapSlot(1);
		Assert.False(Shows("denchi(Clone)"));
		Assert.Null(Bar.getSelectedItem());
		Assert.False(Shows("selectFrame"));
		// Slot 1 selects the battery, then tapping the empty slot 2 clears the selection.
		TapSlot(1);
		TapSlot(2);
		Assert.Null(Bar.getSelectedItem());
	}

	[Fact]
	public void RemovingAnItemMovesTheLaterOnesUpWithoutSpendingThem()
	{
		Host.Start("MAIN");
		Bar.addItem("denchi");
		Bar.addItem("PhotoParts_Left");
		Bar.addItem("Lamp");
		Bar.removeItem("denchi");
		Assert.Equal("PhotoParts_Left", InSlot(1));
		Assert.Equal("Lamp", InSlot(2));
		Assert.Null(InSlot(3));
		Assert.True(Items.GetInstance().GetItem("denchi").isUsed());
		Assert.False(Items.GetInstance().GetItem("PhotoParts_Left").isUsed());
		Assert.False(Items.GetInstance().GetItem("Lamp").isUsed());
	}

	[Fact]
	public void J14_TappingTheWindowPictureCombinesItWithTheSelectedItem()
	{
		Host.Start("MAIN");
		Bar.addItem("tokei_nasi");
		Bar.addItem("denchi");
		// Two taps on slot 1 open the clock's window and one on slot 2 selects the battery.
		// Tapping the window picture turns slot 1 into tokei_ari, spends the battery and clears
		// the selection.
		TapSlot(1);
		TapSlot(1);
		TapSlot(2);
		Host.Tap("tokei_nasi(Clone)");
		Host.Wait(0.1f);
		Assert.Equal("tokei_ari", InSlot(1));
		Assert.Null(InSlot(2));
		Assert.True(Shows("tokei_ari(Clone)"));
		Assert.Null(Bar.getSelectedItem());
	}

	[Fact]
	public void EachPairCombinesAsWrittenAndABottleOpensAlone()
	{
		Host.Start("MAIN");
		Assert.Equal("doraiba_kansei", combine("doraiba_shin", "doraiba_motite"));
		Assert.Equal("doraiba_kansei", combine("doraiba_motite", "doraiba_shin"));
		Assert.Equal("Lamp_refuel", combine("Lamp", "Bottle_oil"));
		// A pair with no recipe leaves the window item unchanged; the bottle with nothing selected
		// becomes the key.
		Assert.Equal("Lamp", combine("Lamp", "denchi"));
		Assert.Equal("Key_treasureBox", combine("Bottle", null));
	}

	/// <summary>Opens the window of the item in slot 1 with the other item selected, taps its picture; slot 1 after.</summary>
	private static string combine(string iWindowItem, string iSelectedItem)
	{
		// Slots 1 and 2 are emptied and any window is closed before the pair is placed.
		for (int i = 1; i <= 2; i++)
		{
			if (Bar.getItemSlot(i).getItem() != null)
			{
				Bar.removeItem(i);
			}
		}
		UIWindowManager.GetInstance().close();
		Host.Wait(0.1f);
		// addItem with a slot number puts each item straight into its slot; two taps then open
		// slot 1's window and one tap on slot 2 selects the other item.
		Bar.addItem(iWindowItem, 1);
		TapSlot(1);
		TapSlot(1);
		if (iSelectedItem != null)
		{
			Bar.addItem(iSelectedItem, 2);
			TapSlot(2);
		}
		Host.Tap(iWindowItem + "(Clone)");
		Host.Wait(0.1f);
		return InSlot(1);
	}

	[Fact]
	public void J15_TheRightItemIsSpentOnTheGimmickAWrongOneGetsTheMessage()
	{
		NewGame();
		Give("denchi", "PhotoFrame");
		// The tap and the wrong item each play the nothing sound, 2 in total, and the battery is
		// not spent.
		Host.Tap("Nail");
		Use("denchi", "Nail");
		Assert.Equal(2, Logged("PlaySE Sounds/SE_TapNoting"));
		Assert.Equal("壁に釘が打ってある。何か掛けられそうだ。", Find<TextMesh>("Text").text.Replace("\n", string.Empty));
		Assert.False(Items.GetInstance().GetItem("denchi").isUsed());

		// The frame is the right item: it is spent from slot 2, the nail gives way to the hung
		// frame, gimmick 11 finishes, and the selection clears.
		Use("PhotoFrame", "Nail");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_3"));
		Assert.True(Finished(11));
		Assert.True(!Shows("Nail") && Shows("FrameOnWall"));
		Assert.Null(InSlot(2));
		Assert.Null(Bar.getSelectedItem());
	}

	[Fact]
	public void EachUseGimmickTakesItsItem()
	{
		NewGame();
		Give("PhotoParts_Left", "doraiba_shin", "Key_treasureBox", "Lamp_refuel");
		Use("PhotoParts_Left", "PhotoStandLeft");
		Assert.True(Shows("photo_left_1"));

		Turn(1);
		Host.Tap("Chest");
		Assert.Equal(1, Logged("PlaySE Sounds/locked_door"));
		Assert.False(Shows("ChestOpen"));
		Use("Key_treasureBox", "Chest");
		Assert.True(Shows("ChestOpen") && Shows("Remote"));
		Host.Tap("Chest");
		Assert.False(Shows("ChestOpen"));

		Turn(1);
		// The screwdriver core opens the panel without being spent and stays selected; the photo
		// part and key are gone, so the core and the lamp move up to slots 1 and 2.
		Use("doraiba_shin", "ScrewPanel");
		Assert.True(Shows("ScrewPanelOpen") && Shows("Handle"));
		Assert.Equal("doraiba_shin", Bar.getSelectedItem().getStringID());
		Assert.Equal(new[] { "doraiba_shin", "Lamp_refuel", null }, new[] { InSlot(1), InSlot(2), InSlot(3) });

		ContinueGame();
		Assert.True(Shows("ScrewPanelOpen"));
		Turn(2);
		Assert.True(Shows("photo_left_1"));
		Host.Tap("DebugOpen");
		Enter("DebugJump");
		// The lamp used on the exit door leads to the ending without being marked used.
		Use("Lamp_refuel", "ExitDoor");
		Assert.False(Items.GetInstance().GetItem("Lamp_refuel").isUsed());
		Assert.True(WaitFor("Scene_Ending", 2f));
	}
}
