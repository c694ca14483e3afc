/*
 * Checks the platform calls that buttons make by reading Engine.Log: the title's share buttons,
 * the ad sample's buttons and the Android bridge, and the main scene's guide, system and debug
 * buttons. It also checks two item windows. LoggedLike matches a line by its start and by a part
 * anywhere in it, for lines whose full text is not fixed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Share and ad buttons, small menus and helpers of the start's scenes.</summary>
public class MenuTests : GameTest
{
	private static bool LoggedLike(string iStart, string iPart)
	{
		return Engine.Log.Any(l => l.StartsWith(iStart) && l.Contains(iPart));
	}

	[Fact]
	public void J24_TheTitleShareButtonsHandTheTextAndStoreLinkToTheStandIns()
	{
		Host.Start("TITLE");
		Host.Tap("Twitter");
		// The share text sits in a query value, so the expected part is escaped with
		// Uri.EscapeDataString; the Facebook line carries it unescaped, with a space in place of
		// the newline.
		Assert.True(LoggedLike("Application.OpenURL: https://twitter.com/intent/tweet?text=", Uri.EscapeDataString("#脱出ゲーム\nhttp://store.example/escape")));
		Host.Tap("FaceBook");
		Assert.True(LoggedLike("Facebook post: ", "#脱出ゲーム http://store.example/escape"));
		// No logged line may start with Exception or Error after either tap.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}

	[Fact]
	public void J25_EachAdTestButtonCallsItsAdModeOnTheAndroidBridge()
	{
		Host.Start("GoodADSample");
		Host.Click(200f, 840f);
		// The button at y 840 calls no bridge class; the other three clicks are then logged in
		// click order.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("AndroidJavaClass"));
		Host.Click(200f, 900f);
		Host.Click(200f, 760f);
		Host.Click(200f, 610f);
		Assert.Equal(new[] { "showGoodAd", "showGoodAdForFullScreenOnly", "showGoodAdForDialogOnly" },
			Engine.Log.Where(l => l.StartsWith("AndroidJavaClass")).Select(l => l.Split('(')[0].Split('.').Last()));
		Assert.Equal(1, Logged("showGoodADfullScreen"));
	}

	[Fact]
	public void J26_TheGuidePlaysAndGoesTheSystemButtonSlidesHomeAndTheDebugButtonJumps()
	{
		Host.Start("MAIN");
		Host.Tap("Blind");
		Assert.True(Find<Animation>("guideSwipe_left").isPlaying);
		Host.Wait(0.5f);
		Assert.True(Shows("Guide_Swipes"));
		Host.Wait(0.6f);
		Assert.False(Shows("Guide_Swipes"));
		TapBack();

		Transform tHome = Find<Transform>("Btn_Home");
		Assert.Equal(0f, tHome.GetComponent<SpriteRenderer>().color.a);
		Host.Tap("Btn_System");
		Host.Tap("Btn_System");
		Host.Wait(0.3f);
		// After the second system tap the home button slides to x -110 and shows; the third slides
		// it to -260 and hides it, each within 0.3 s.
		Assert.Equal(-110f, tHome.position.x);
		Assert.Equal(1f, tHome.GetComponent<SpriteRenderer>().color.a);
		Host.Tap("Btn_System");
		Host.Wait(0.3f);
		Assert.Equal(-260f, tHome.position.x);
		Assert.Equal(0f, tHome.GetComponent<SpriteRenderer>().color.a);

		Turn(3);
		Host.Tap("WallClock");
		Assert.Equal(1, Logged("testtokei"));
		// DebugJump appears only after DebugOpen is tapped, and it jumps to the view named by
		// Scenes.DEBUG_VIEW.
		Assert.False(Shows("DebugJump"));
		Host.Tap("DebugOpen");
		Assert.Equal(1, Logged("DebugButton"));
		Host.Tap("DebugJump");
		Host.Wait(0.5f);
		Assert.True(Shows("View_" + Scenes.DEBUG_VIEW + "(Clone)"));
	}

	[Fact]
	public void ThePhotoFrameWindowShowsTheUsedPartsAndTheClockWindowFlips()
	{
		Host.Start("MAIN");
		Menu_ItemSlot tBar = Bar;
		tBar.addItem("PhotoParts_Left");
		tBar.addItem("PhotoFrame");
		// Removing the used left part moves the frame to slot 1 at x 55; its window then shows the
		// left photo only.
		tBar.removeItem("PhotoParts_Left");
		Host.Click(55f, 60f);
		Host.Click(55f, 60f);
		Host.Wait(0.1f);
		Assert.True(Shows("PhotoLeft") && !Shows("PhotoRight"));

		tBar.addItem("tokei_nasi");
		// The clock goes to slot 2 at x 165, and each tap on its window picture flips it between
		// back and front.
		Host.Click(165f, 60f);
		Host.Click(165f, 60f);
		Host.Wait(0.1f);
		Host.Tap("tokei_nasi(Clone)");
		Assert.True(Shows("tokei_nasi_ura") && !Shows("tokei_nasi_omote"));
		Host.Tap("tokei_nasi(Clone)");
		Assert.True(Shows("tokei_nasi_omote") && !Shows("tokei_nasi_ura"));
	}
}
