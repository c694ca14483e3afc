using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Parts;

/// <summary>Open, close and state gimmicks, light and curtain, with a level the test lays out.</summary>
public class GimmickTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";

	private static bool Finished(int iID)
	{
		return Gimmicks.GetInstance().GetGimmick(iID).isFinish();
	}

	[Fact]
	public void J16_OpenCloseAndModelGimmicksFollowTheGimmicksTheyWatch()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			GImmick_TapFinish tKey = Gimmick<GImmick_TapFinish>(v, 61, -240f, 300f);
			tKey.unFinishObject = Art("KeyBefore", tKey.transform);
			tKey.finishObject = Art("KeyAfter", tKey.transform);
			Gimmick_OpenClose_CheckGimmick tGate = Gimmick<Gimmick_OpenClose_CheckGimmick>(v, 60, -120f, 300f, TapTypeBehaviour.ReactionType.DOWN);
			tGate.checkGimmickID = 61;
			tGate.lockSE = SEList.SE_11;
			tGate.openObject = Art("GateOpen", tGate.transform);
			tGate.closeObject = Art("GateClosed", tGate.transform);
			Gimmick<Gimmick_Destroy_CheckGimmick>(v, 62, 0f, 300f).checkGimmickID = 61;
			Gimmick<Gimmick_Model_CheckGimmick>(v, 63, 120f, 300f).keyGimmickID = 61;
			Gimmick<Gimmick_Model_CheckGimmickOn>(v, 64, 240f, 300f).keyGimmickID = 61;
			Gimmick_Model_CheckGimmickAll tAll = Gimmick<Gimmick_Model_CheckGimmickAll>(v, 65, -240f, 170f);
			tAll.gimmickIds = new[] { 61, 66 };
			Art("AllPending", tAll.transform);
			Gimmick_Model_CheckGimmickAllOff tAllOff = Gimmick<Gimmick_Model_CheckGimmickAllOff>(v, 67, -120f, 170f);
			tAllOff.gimmickIds = new[] { 61, 66 };
			Art("AllDone", tAllOff.transform);
			Gimmick_TappedOpenClose_CheckGimmick tLocker = Gimmick<Gimmick_TappedOpenClose_CheckGimmick>(v, 68, 0f, 170f);
			tLocker.checkGimmickID = 61;
			tLocker.lockSE = SEList.SE_6;
			tLocker.openObject = Art("LockerOpen", tLocker.transform);
			Gimmick<GImmick_TapDelete>(v, 66, 120f, 170f).tapSE = SEList.SE_7;
		}));
		Host.Wait(0.1f);
		Assert.True(Shows("KeyBefore") && !Shows("KeyAfter") && Shows("GateClosed") && !Shows("GateOpen"));
		Assert.True(Shows("Gimmick_062") && Shows("Gimmick_063") && !Shows("Gimmick_064"));
		Assert.True(Shows("AllPending") && !Shows("AllDone"));
		Host.Tap("Gimmick_060");
		Host.Tap("Gimmick_068");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_11"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_6"));
		Assert.False(Shows("LockerOpen"));

		Host.Tap("Gimmick_061");
		Assert.True(Finished(61));
		Assert.True(Shows("KeyAfter") && !Shows("KeyBefore") && Shows("GateOpen") && !Shows("GateClosed"));
		Assert.True(!Shows("Gimmick_062") && !Shows("Gimmick_063") && Shows("Gimmick_064"));
		Assert.True(Shows("LockerOpen"));
		Assert.True(Shows("AllPending") && !Shows("AllDone"));
		Host.Tap("Gimmick_066");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_7"));
		Assert.False(Shows("Gimmick_066"));
		Assert.True(Shows("AllDone") && !Shows("AllPending"));
	}

	[Fact]
	public void TappedOpenCloseGimmicksToggleAndKeepWhatTheySave()
	{
		Action tLevel = () => Layout(FRONT_ID, v =>
		{
			Gimmick_TappedOpenClose tDoor = Gimmick<Gimmick_TappedOpenClose>(v, 74, -200f, 200f);
			tDoor.openObject = Art("DoorOpen", tDoor.transform);
			tDoor.openSE = SEList.SE_8;
			tDoor.closeSE = SEList.SE_9;
			Gimmick<Gimmick_Pink_DoorButton>(v, 71, 0f, 200f).openObject = Art("PinkOpen", v);
			Gimmick_Drawer tDrawer = Gimmick<Gimmick_Drawer>(v, 72, 200f, 200f);
			tDrawer.openObject = Art("DrawerOpen", tDrawer.transform);
			tDrawer.closeObject = Art("DrawerClosed", tDrawer.transform);
			Gimmick<Gimmick_WoodedBox>(v, 73, -200f, 0f);
		});
		Start("MAIN", tLevel);
		Host.Tap("Gimmick_074");
		Assert.True(Shows("DoorOpen") && Finished(74));
		Host.Tap("Gimmick_074");
		Assert.False(Shows("DoorOpen"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_8"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_9"));
		Host.Tap("Gimmick_071");
		Assert.True(Shows("PinkOpen") && Finished(71));
		Host.Tap("Gimmick_072");
		Assert.True(Shows("DrawerOpen") && !Shows("DrawerClosed"));
		Assert.True(Shows("WoodBox_Close(Clone)") && !Shows("WoodBox_Open(Clone)"));
		Host.Tap("Gimmick_073");
		Assert.True(Shows("WoodBox_Open(Clone)") && !Shows("WoodBox_Close(Clone)"));

		Restart("MAIN", tLevel);
		Assert.True(Shows("DoorOpen") && Shows("PinkOpen"));
		Assert.True(Shows("DrawerClosed") && Shows("WoodBox_Close(Clone)"));
		Host.Tap("Gimmick_071");
		Assert.False(Shows("PinkOpen") || Finished(71));
	}

	[Fact]
	public void ARandomModelFinishesAllButOneOfItsGimmicksOnlyOnce()
	{
		Action tLevel = () => Layout(FRONT_ID, v => Gimmick<Gimmick_Model_RandomGimmickAll>(v, 75, 0f, 0f).gimmickIds = new[] { 76, 77, 78 });
		Start("MAIN", tLevel);
		Assert.True(Finished(75));
		bool[] tFinished = new[] { Finished(76), Finished(77), Finished(78) };
		Assert.Equal(2, tFinished.Count(f => f));
		Gimmicks.GetInstance().GetGimmick(Array.IndexOf(tFinished, false) + 76).setFinish(true);
		Gimmicks.GetInstance().GetGimmick(Array.IndexOf(tFinished, true) + 76).setFinish(false);
		tFinished = new[] { Finished(76), Finished(77), Finished(78) };

		Restart("MAIN", tLevel);
		Assert.Equal(tFinished, new[] { Finished(76), Finished(77), Finished(78) });
	}

	[Fact]
	public void ItemModelsFollowTheItemTheyWatch()
	{
		Action tLevel = () => Layout(FRONT_ID, v =>
		{
			Gimmick_OpenClose_CheckItem tFrame = Gimmick<Gimmick_OpenClose_CheckItem>(v, 69, -150f, 0f);
			tFrame.checkItemID = 12;
			tFrame.openObject = Art("FrameLeft", tFrame.transform);
			Gimmick<Gimmick_Model_CheckItem>(v, 70, 150f, 0f).keyItemID = 3;
		});
		Start("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.True(Shows("Gimmick_070") && !Shows("FrameLeft"));
		Menu_ItemSlot.getInstamce().addItem("denchi");
		Menu_ItemSlot.getInstamce().addItem("PhotoParts_Left");
		Gimmicks.GetInstance().GetGimmick(1).setFinish(true);
		Host.Wait(0.1f);
		Assert.False(Shows("Gimmick_070"));
		Assert.False(Shows("FrameLeft"));
		Menu_ItemSlot.getInstamce().removeItem("PhotoParts_Left");

		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.True(Shows("FrameLeft") && !Shows("Gimmick_070"));
	}

	[Fact]
	public void TheTvTurnsOnAndChangesChannelOnlyWithTheRemoteSelected()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick_TVController tTv = Gimmick<Gimmick_TVController>(v, 79, 0f, 100f);
			tTv.tv_switch = Obj("TvSwitch", tTv.transform).AddComponent<Switch>();
			tTv.tv_switch.switch_On = Art("TvOn", tTv.tv_switch.transform);
			tTv.screenLocator = Obj("Screen", tTv.transform).transform;
			tTv.channelLocator = Obj("Channel", tTv.transform).transform;
			tTv.inputedSE = SEList.SE_10;
		}));
		Host.Tap("Gimmick_079");
		Assert.False(Shows("TvOn"));
		Menu_ItemSlot.getInstamce().addItem("TVController");
		Host.Click(55f, 60f);
		Host.Tap("Gimmick_079");
		Assert.True(Shows("TvOn") && Shows("TVScreen_1(Clone)") && Shows("1(Clone)"));
		Host.Tap("Gimmick_079");
		Assert.True(Shows("TVScreen_SandStorm(Clone)") && Shows("2(Clone)"));
		Assert.False(Shows("TVScreen_1(Clone)") || Shows("1(Clone)"));
		Assert.Equal(2, Logged("PlaySE Sounds/SE_10"));
		Assert.Equal("TVController", Menu_ItemSlot.getInstamce().getSelectedItem().getStringID());
	}

	[Fact]
	public void J17_TheViewShowsThePictureThatFitsLightAndCurtain()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Gimmick<Gimmick_LightButton>(v, 80, -150f, 200f);
			Gimmick_BrightnessCurtain tCurtain = Gimmick<Gimmick_BrightnessCurtain>(v, Scenes.CURTAIN_GIMMICK_ID, 150f, 200f);
			tCurtain.useItemID = 14;
			ViewBrightness tRoom = Obj("Room", v).AddComponent<ViewBrightness>();
			tRoom.lightOFF_CurtainOFF = Art("Dark", tRoom.transform);
			tRoom.lightOFF_CurtainON = Art("DarkCurtain", tRoom.transform);
			tRoom.lightON_CurtainOFF = Art("Bright", tRoom.transform);
			tRoom.lightON_CurtainON = Art("BrightCurtain", tRoom.transform);
		}));
		Assert.Equal(new[] { "Dark" }, Shown("Dark", "DarkCurtain", "Bright", "BrightCurtain"));
		Host.Tap("Gimmick_080");
		Assert.Equal(new[] { "Bright" }, Shown("Dark", "DarkCurtain", "Bright", "BrightCurtain"));
		Menu_ItemSlot.getInstamce().addItem(14);
		Host.Click(55f, 60f);
		Host.Tap("Gimmick_040");
		Assert.Equal(new[] { "BrightCurtain" }, Shown("Dark", "DarkCurtain", "Bright", "BrightCurtain"));
		Host.Tap("Gimmick_080");
		Assert.Equal(new[] { "DarkCurtain" }, Shown("Dark", "DarkCurtain", "Bright", "BrightCurtain"));
	}

	private static string[] Shown(params string[] iNames)
	{
		return iNames.Where(Shows).ToArray();
	}
}
