using System;
using UnityEngine;
using Xunit;

/// <summary>Picking up, selecting, combining and using items, with a level the test lays out.</summary>
public class ItemTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";

	private static Menu_ItemSlot Bar
	{
		get { return Menu_ItemSlot.getInstamce(); }
	}

	private static string InSlot(int iSlotID)
	{
		Item tItem = Bar.getItemSlot(iSlotID).getItem();
		return tItem == null ? null : tItem.getStringID();
	}

	/// <summary>Taps the icon of a slot on the bar's first page.</summary>
	private static void TapSlot(int iSlotID)
	{
		Host.Click(55f + 110f * (iSlotID - 1), 60f);
		Host.Wait(0.1f);
	}

	[Fact]
	public void J12_APickedUpItemGoesToTheBarWithItsWindowAndTheGimmickIsGoneForGood()
	{
		Action tLevel = () => Layout(FRONT_ID, v => Gimmick<Gimmick_GetItem>(v, 40, 0f, 0f).getItemID = 3);
		Start("MAIN", tLevel);
		Host.Tap("Gimmick_040");
		Assert.Equal("denchi", InSlot(1));
		Assert.True(Shows("ItemIcon_denchi(Clone)"));
		Assert.True(Shows("denchi(Clone)"));
		Assert.Equal("電池だ。\n", Find<TextMesh>("Text").text);
		Assert.Equal(1, Logged("PlaySE Sounds/item_get"));
		Assert.True(Gimmicks.GetInstance().GetGimmick(40).isFinish());
		Assert.False(Shows("Gimmick_040"));

		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.False(Shows("Gimmick_040"));
		Assert.Equal("denchi", InSlot(1));
	}

	[Fact]
	public void AnItemPickedUpAfterwardsOpensTheGimmickItNames()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_GetItem_After tGet = Gimmick<Gimmick_GetItem_After>(v, 41, -150f, 0f);
			tGet.getItemID = 7;
			tGet.gimmickID = 42;
			tGet.afterOpen = true;
			Gimmick_OpenClose tBox = Gimmick<Gimmick_OpenClose>(v, 42, 150f, 0f);
			tBox.name = "Gimmick_042_OpneClose";
			tBox.openObject = Parts.Art("BoxOpen", tBox.transform);
			tBox.closeObject = Parts.Art("BoxClosed", tBox.transform);
		}));
		Assert.True(Shows("BoxClosed") && !Shows("BoxOpen"));
		Host.Tap("Gimmick_041");
		Assert.Equal("Bottle", InSlot(1));
		Assert.True(Shows("BoxOpen") && !Shows("BoxClosed"));
		Assert.True(Gimmicks.GetInstance().GetGimmick(42).isFinish());
	}

	[Fact]
	public void AnItemBehindAKeyComesOnlyWithTheKeySelectedAndSpendsIt()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_GetItem_WithKeyItem tGet = Gimmick<Gimmick_GetItem_WithKeyItem>(v, 43, 0f, 0f);
			tGet.getItemID = 9;
			tGet.keyItemID = "doraiba_kansei";
			tGet.deleteKeyItem = true;
			tGet.dontGetMessege = "ねじで留まっている。";
			tGet.getSE = SEList.SE_2;
		}));
		Bar.addItem("doraiba_kansei");
		Host.Tap("Gimmick_043");
		Assert.Equal("doraiba_kansei", InSlot(1));
		Assert.Equal("ねじで留まっている。", Find<TextMesh>("Text").text.Trim());
		Host.Tap("TextBack");

		TapSlot(1);
		Host.Tap("Gimmick_043");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_2"));
		Assert.Equal("Lamp", InSlot(1));
		Assert.Null(InSlot(2));
		Assert.False(Shows("Gimmick_043"));
	}

	[Fact]
	public void ItemsGoToTheFirstFreeSlotOrTheirOwnSlotAndAFullBarTakesNoMore()
	{
		Host.Start("MAIN");
		Bar.addItem("Lamp");
		Assert.Equal("Lamp", InSlot(1));
		Bar.sortMode = Menu_ItemSlot.SortMode.ID_SETTING_ORDER;
		Bar.addItem("PhotoFrame");
		Assert.Equal("PhotoFrame", InSlot(10));
		Bar.sortMode = Menu_ItemSlot.SortMode.ACQUISITION_ORDER;
		Bar.addItem("denchi");
		Assert.Equal("denchi", InSlot(2));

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
		TapSlot(1);
		Assert.Equal("denchi", Bar.getSelectedItem().getStringID());
		Assert.True(Shows("selectFrame"));
		TapSlot(1);
		Assert.True(Shows("denchi(Clone)"));
		TapSlot(1);
		Assert.False(Shows("denchi(Clone)"));
		Assert.Null(Bar.getSelectedItem());
		Assert.False(Shows("selectFrame"));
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
		Assert.Equal("Lamp", combine("Lamp", "denchi"));
		Assert.Equal("Key_treasureBox", combine("Bottle", null));
	}

	/// <summary>Opens the window of the item in slot 1 with the other item selected, taps its picture; slot 1 after.</summary>
	private static string combine(string iWindowItem, string iSelectedItem)
	{
		for (int i = 1; i <= 2; i++)
		{
			if (Bar.getItemSlot(i).getItem() != null)
			{
				Bar.removeItem(i);
			}
		}
		UIWindowManager.GetInstance().close();
		Host.Wait(0.1f);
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
	public void J15_TheRightItemFinishesTheGimmickAndIsSpentAWrongOneGetsTheMessage()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_UseItem tUse = Gimmick<Gimmick_UseItem>(v, 50, 0f, 0f);
			tUse.useItemID = 3;
			tUse.tappedComment = "電池が要りそうだ。";
			tUse.usedItemSE = SEList.SE_3;
			tUse.unUsedItemSE = SEList.SE_4;
		}));
		Bar.addItem("Lamp");
		Bar.addItem("denchi");
		Host.Tap("Gimmick_050");
		TapSlot(1);
		Host.Tap("Gimmick_050");
		Assert.Equal(2, Logged("PlaySE Sounds/SE_4"));
		Assert.Equal("電池が要りそうだ。", Find<TextMesh>("Text").text.Trim());
		Assert.False(Items.GetInstance().GetItem("Lamp").isUsed());

		TapSlot(2);
		Host.Tap("Gimmick_050");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_3"));
		Assert.True(Gimmicks.GetInstance().GetGimmick(50).isFinish());
		Assert.False(Shows("Gimmick_050"));
		Assert.Null(InSlot(2));
		Assert.Null(Bar.getSelectedItem());
	}

	[Fact]
	public void EachUseGimmickTakesItsItem()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_UseItem_taihou tCannon = Gimmick<Gimmick_UseItem_taihou>(v, 51, -200f, 200f);
			tCannon.useItemID = 10;
			tCannon.taihou = Parts.Art("taihou", v);
			tCannon.taihou.SetActive(false);
			tCannon.fuse = Parts.Art("fuse", v);
			tCannon.parentObj = v.gameObject;
			tCannon.tapObj = Parts.Art("tapObj", v);
			Gimmick_OpenClose_UseItem tDoor = Gimmick<Gimmick_OpenClose_UseItem>(v, 52, 0f, 200f);
			tDoor.checkItemID = 11;
			tDoor.openObject = Parts.Art("DoorOpen", tDoor.transform);
			Gimmick_OpenClose_UseItems tChest = Gimmick<Gimmick_OpenClose_UseItems>(v, 53, 200f, 200f);
			tChest.checkItemID = 4;
			tChest.checkItemID2 = 6;
			tChest.openObject = Parts.Art("ChestOpen", tChest.transform);
			Gimmick_TappedOpenClose_UseItem tLocker = Gimmick<Gimmick_TappedOpenClose_UseItem>(v, 54, -200f, 0f);
			tLocker.checkItemID = 15;
			tLocker.openObject = Parts.Art("LockerOpen", tLocker.transform);
			Gimmick_ChangeScene_UseItem tExit = Gimmick<Gimmick_ChangeScene_UseItem>(v, 55, 0f, 0f);
			tExit.keyItemStringID = "Lamp_refuel";
			tExit.changeScene = Scene.ENDING;
		}));
		foreach (string tItem in new[] { "Lamp_refuel", "Key_treasureBox", "doraiba_kansei", "TVController" })
		{
			Bar.addItem(tItem);
		}
		TapSlot(1);
		Host.Tap("Gimmick_051");
		Host.Wait(0.5f);
		Assert.True(Shows("taihou") && !Shows("fuse") && !Shows("tapObj"));
		Assert.True(Gimmicks.GetInstance().GetGimmick(51).isFinish());

		TapSlot(1);
		Host.Tap("Gimmick_052");
		Assert.True(Shows("DoorOpen"));
		TapSlot(1);
		Host.Tap("Gimmick_053");
		Assert.True(Shows("ChestOpen"));
		Host.Tap("Gimmick_054");
		Assert.False(Shows("LockerOpen"));
		TapSlot(1);
		Host.Tap("Gimmick_054");
		Assert.True(Shows("LockerOpen"));
		Assert.Null(InSlot(1));

		Bar.addItem("Lamp_refuel");
		TapSlot(1);
		Host.Tap("Gimmick_055");
		Assert.True(WaitFor("Scene_Ending", 2f));
	}
}
