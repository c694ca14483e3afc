using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Parts;

/// <summary>Share and ad buttons, small menus and helpers, hosted in a view as a level would.</summary>
public class MenuTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";

	private static bool LoggedLike(string iStart, string iPart)
	{
		return Engine.Log.Any(l => l.StartsWith(iStart) && l.Contains(iPart));
	}

	[Fact]
	public void J24_ShareButtonsHandTheTextAndStoreLinkToTheStandIns()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Menu_Sns tSns = Obj("Menu_Sns", v).AddComponent<Menu_Sns>();
			Button<BRMenuButton>("Twitter", tSns.transform, -100f, 0f, 150f, 80f);
			Button<BRMenuButton>("FaceBook", tSns.transform, 100f, 0f, 150f, 80f);
		}));
		Host.Tap("Twitter");
		Assert.True(LoggedLike("Application.OpenURL: https://twitter.com/intent/tweet?text=", Uri.EscapeDataString("#脱出ゲーム\nhttp://store.example/escape")));
		Host.Tap("FaceBook");
		Assert.True(LoggedLike("Facebook post: ", "#脱出ゲーム http://store.example/escape"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}

	[Fact]
	public void J25_EachAdTestButtonCallsItsAdModeOnTheAndroidBridge()
	{
		Start("MAIN", () => Layout(FRONT_ID, v => Obj("GoodADSample", v).AddComponent<GoodADSample>()));
		Host.Click(200f, 840f);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("AndroidJavaClass"));
		Host.Click(200f, 900f);
		Host.Click(200f, 760f);
		Host.Click(200f, 610f);
		Assert.Equal(new[] { "showGoodAd", "showGoodAdForFullScreenOnly", "showGoodAdForDialogOnly" },
			Engine.Log.Where(l => l.StartsWith("AndroidJavaClass")).Select(l => l.Split('(')[0].Split('.').Last()));
		Assert.Equal(1, Logged("showGoodADfullScreen"));
	}

	[Fact]
	public void J26_SmallHelpersDoWhatTheirCodeSaysWhenTapped()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			DebugButton tDebug = Obj("DebugButton", v).AddComponent<DebugButton>();
			tDebug.button = Art("DebugMenu", tDebug.transform);
			Button<BR_Button>("DebugOpen", tDebug.transform, 200f, 250f, 80f, 80f);
			Button<TapTypeBehaviour>("ClockFace", Obj("Clock", v).AddComponent<ItemTokei>().transform, -200f, 250f, 80f, 80f);
			PressedTapBehaviour tPress = Button<PressedTapBehaviour>("PressMe", v, 0f, 250f, 80f, 80f);
			tPress.releaseObject = Art("Released", tPress.transform);
			tPress.pressedObject = Art("Pressed", tPress.transform);
			Gimmick<GImmick_TapFinish>(v, 85, -150f, 0f, TapTypeBehaviour.ReactionType.DOWN);
			Gimmick<GImmick_TapFinish>(v, 86, 150f, 0f, TapTypeBehaviour.ReactionType.TAP);
		}));
		Host.Wait(0.1f);
		Assert.False(Shows("DebugMenu"));
		Host.Tap("DebugOpen");
		Assert.True(Shows("DebugMenu"));
		Assert.Equal(1, Logged("DebugButton"));
		Host.Tap("ClockFace");
		Assert.Equal(1, Logged("testtokei"));

		Assert.True(Shows("Released") && !Shows("Pressed"));
		Engine.Mouse(320f, 730f, true);
		Engine.Frame();
		Assert.True(Shows("Pressed") && !Shows("Released"));
		Engine.Mouse(320f, 730f, false);
		Engine.Frame();
		Assert.True(Shows("Released") && !Shows("Pressed"));

		Host.Tap("Gimmick_085");
		Host.Tap("Gimmick_086");
		Assert.False(Gimmicks.GetInstance().GetGimmick(85).isFinish());
		Assert.True(Gimmicks.GetInstance().GetGimmick(86).isFinish());
	}

	[Fact]
	public void TheSwipeGuidePlaysOnBlindAndRemovesItselfWhenDone()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Guide_Swipes tGuide = Obj("Guide_Swipes", v, 0f, 0f, -50f).AddComponent<Guide_Swipes>();
			tGuide.guideSwipe_left = Art("GuideLeft", tGuide.transform).AddComponent<Animation>();
			tGuide.guideSwipe_right = Art("GuideRight", tGuide.transform).AddComponent<Animation>();
			Engine.Clip(tGuide.guideSwipe_left, "Guide_Swipe", 1f, WrapMode.Once);
			Engine.Clip(tGuide.guideSwipe_right, "Guide_Swipe", 1f, WrapMode.Once);
			Button<TapTypeBehaviour>("Blind", tGuide.transform, 0f, 0f, 640f, 600f).reactionType = TapTypeBehaviour.ReactionType.DOWN;
		}));
		Host.Wait(1f);
		Assert.True(Shows("Guide_Swipes"));
		Host.Tap("Blind");
		Assert.True(Find<Animation>("GuideLeft").isPlaying);
		Host.Wait(0.5f);
		Assert.True(Shows("Guide_Swipes"));
		Host.Wait(0.6f);
		Assert.False(Shows("Guide_Swipes"));
	}

	[Fact]
	public void TheSystemMenuOpensAndClosesItsButtonsAndIgnoresTapsWhileTheyMove()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			Menu_SystemButton tMenu = Obj("Menu_SystemButton", v, -250f, 250f).AddComponent<Menu_SystemButton>();
			tMenu.openButton = Button<BRMenuButton>("SystemOpen", tMenu.transform, 0f, 0f, 80f, 80f);
			tMenu.menuButtons = new[] { Button<BRMenuButton>("SystemItem0", tMenu.transform, 0f, 0f, 80f, 80f), Button<BRMenuButton>("SystemItem1", tMenu.transform, 0f, 0f, 80f, 80f) };
		}));
		Host.Wait(0.1f);
		SpriteRenderer tItem = Find<SpriteRenderer>("SystemItem1");
		Assert.Equal(0f, tItem.color.a);
		Host.Tap("SystemOpen");
		Host.Tap("SystemOpen");
		Host.Wait(0.3f);
		Assert.Equal(-100f, Find<Transform>("SystemItem0").position.x);
		Assert.Equal(0f, tItem.transform.position.x);
		Assert.Equal(1f, tItem.color.a);
		Host.Tap("SystemOpen");
		Host.Wait(0.3f);
		Assert.Equal(-250f, tItem.transform.position.x);
		Assert.Equal(0f, tItem.color.a);
	}

	[Fact]
	public void TheScrollListPagesWithinItsFirstAndLastPageAndItsArrowsFollow()
	{
		ScrollList tList = null;
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			tList = Obj("ScrollList", v).AddComponent<ScrollList>();
			tList.listRoot = Obj("ListRoot", tList.transform);
			tList.scrollList = Enumerable.Range(1, 3).Select(i => Art("Page" + i, tList.listRoot.transform).transform).ToArray();
			tList.arrow_Prev = Panel("ArrowPrev", tList.transform, -280f, 0f, 60f, 60f).GetComponent<SpriteRenderer>();
			tList.arrow_Next = Panel("ArrowNext", tList.transform, 280f, 0f, 60f, 60f).GetComponent<SpriteRenderer>();
		}));
		Transform tRoot = tList.listRoot.transform;
		Assert.False(tList.arrow_Prev.enabled || tList.arrow_Prev.collider.enabled);
		Assert.True(tList.arrow_Next.enabled && tList.arrow_Next.collider.enabled);
		tList.Previous();
		Assert.Equal(1, tList.GetCurrentPage());
		tList.Next();
		tList.Next();
		Host.Wait(0.6f);
		Assert.Equal(2, tList.GetCurrentPage());
		Assert.Equal(-640f, tRoot.position.x);
		Assert.True(tList.arrow_Prev.enabled && tList.arrow_Next.enabled);
		tList.Next();
		Host.Wait(0.6f);
		tList.Next();
		Assert.Equal(3, tList.GetCurrentPage());
		Assert.True(tList.IsLastPage());
		Assert.False(tList.arrow_Next.enabled || tList.arrow_Next.collider.enabled);
		tList.Scroll(9);
		Host.Wait(0.6f);
		Assert.Equal(-1280f, tRoot.position.x);
		tList.Scroll(1);
		Host.Wait(0.6f);
		Assert.Equal(0f, tRoot.position.x);
		Assert.False(tList.arrow_Prev.enabled);
	}

	[Fact]
	public void ThePhotoFrameWindowShowsTheUsedPartsAndTheClockWindowFlips()
	{
		Host.Start("MAIN");
		Menu_ItemSlot tBar = Menu_ItemSlot.getInstamce();
		tBar.addItem("PhotoParts_Left");
		tBar.addItem("PhotoFrame");
		tBar.removeItem("PhotoParts_Left");
		Host.Click(55f, 60f);
		Host.Click(55f, 60f);
		Host.Wait(0.1f);
		Assert.True(Shows("PhotoLeft") && !Shows("PhotoRight"));

		tBar.addItem("tokei_nasi");
		Host.Click(165f, 60f);
		Host.Click(165f, 60f);
		Host.Wait(0.1f);
		Host.Tap("tokei_nasi(Clone)");
		Assert.True(Shows("tokei_nasi_ura") && !Shows("tokei_nasi_omote"));
		Host.Tap("tokei_nasi(Clone)");
		Assert.True(Shows("tokei_nasi_omote") && !Shows("tokei_nasi_ura"));
	}
}
