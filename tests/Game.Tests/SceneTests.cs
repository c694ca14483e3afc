/*
 * Runs whole scenes through the simulated host and checks what the player sees and hears. It
 * covers the opening's texts and thunder sounds, the skip button, the main scene's start view and
 * music, flick navigation between views, leaving to the title, the ending's review request, and
 * the good-end trigger. Assertions find live objects by name and count lines in the engine log, so
 * an expected count is the number of times an action ran.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	/// <summary>
	/// Instantiated view objects carry Unity's (Clone) suffix; these are the start view and its
	/// right-hand neighbour.
	/// </summary>
	private const string FRONT = "View_MiddleLamella1_front(Clone)";
	private const string RIGHT = "View_MiddleLamella1_right(Clone)";

	[Fact]
	public void J06_OpeningShowsItsTextsInOrderWithLightningThenMain()
	{
		Host.Start("OPENING");
		List<string> tSeen = new List<string>();
		// Steps at most 90 × 30 = 2700 frames and stops early once the main scene shows. Each
		// distinct non-blank line of any object named Text is kept in first-seen order.
		for (int i = 0; i < 90 * 30 && !Shows("Scene_Main"); i++)
		{
			Engine.Frame();
			foreach (GameObject tObject in Engine.Objects)
			{
				TextMesh tText = tObject.name == "Text" ? tObject.GetComponent<TextMesh>() : null;
				string tLine = tText != null ? tText.text.Trim() : string.Empty;
				if (tLine != string.Empty && !tSeen.Contains(tLine))
				{
					tSeen.Add(tLine);
				}
			}
		}
		// Exactly eleven lines, Opening text 0 to 10, must appear in order, and the thunder sound
		// must play three times before the main scene.
		Assert.Equal(Enumerable.Range(0, 11).Select(i => "Opening text " + i), tSeen);
		Assert.Equal(3, Logged("PlaySE Sounds/yuureisen_opening_temp_part02_kaminari"));
		Assert.True(Shows("Scene_Main"));
	}

	[Fact]
	public void J06_SkipButtonShowsOnATapAndSkipsToMain()
	{
		Host.Start("OPENING");
		Assert.False(Shows("Skip"));
		Host.Tap("SkipButtonOn");
		Assert.True(Shows("Skip"));
		Host.Tap("Skip");
		Assert.True(WaitFor("Scene_Main", 2f));
	}

	[Fact]
	public void J07_MainShowsTheStartViewWithTheMainBgm()
	{
		Host.Start("MAIN");
		Assert.True(Shows(FRONT));
		Host.Wait(1.1f);
		Assert.Equal(0.5f, Find<AudioSource>("BGM_002(Clone)").volume);
	}

	[Fact]
	public void J08_FlicksShowTheNeighbourViewsAndDownGoesBack()
	{
		Host.Start("MAIN");
		// A 300-unit leftward flick starts a transition at once. After 1.5 s the right view has
		// replaced the front, and the opposite flick returns to it.
		Host.Flick(500f, 500f, 200f, 500f);
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IN));
		Host.Wait(1.5f);
		Assert.True(Shows(RIGHT));
		Assert.False(Shows(FRONT));
		Host.Flick(200f, 500f, 500f, 500f);
		Host.Wait(1.5f);
		Assert.True(Shows(FRONT));

		ViewerManager.GetInstance().changeView("MiddleLamella1_back_diallock", true, TransitionType.BLACK_FADE);
		Host.Wait(1.5f);
		Assert.True(Shows("View_MiddleLamella1_back_diallock(Clone)"));
		Assert.True(Shows("guide_SwipeDown"));
		// From the dial-lock close-up, a downward flick goes back to the front view and removes
		// the swipe-down guide.
		FlickDown();
		Assert.True(Shows(FRONT));
		Assert.False(Shows("guide_SwipeDown"));
	}

	[Fact]
	public void FlicksTooShortTooSlowOrFromTheItemBarDoNothing()
	{
		Host.Start("MAIN");
		// None of these may start a transition: an 80-unit flick, a flick made after the press was
		// held for a second, a flick along the item bar at height 100, or a vertical flick.
		Host.Flick(400f, 500f, 320f, 500f);
		Engine.Mouse(500f, 500f, true);
		Host.Wait(1f);
		Host.Flick(500f, 500f, 200f, 500f);
		Host.Flick(500f, 100f, 200f, 100f);
		Host.Flick(320f, 500f, 320f, 200f);
		Host.Wait(1.5f);
		Assert.True(Shows(FRONT));
		Assert.False(TransitionManager.GetInstance().isState(TransitionState.IN));
	}

	[Fact]
	public void J10_HomeSavesAndGoesToTheTitleOnce()
	{
		Host.Start("MAIN");
		Gimmicks.GetInstance().GetGimmick(5).setFinish(true);
		Host.Tap("Btn_System");
		Host.Wait(0.3f);
		// A double tap on Home still gives a single title view event. The gimmick 5 finish flag
		// set before leaving survives into the next main scene.
		Host.Tap("Btn_Home");
		Host.Tap("Btn_Home");
		Assert.True(WaitFor("Scene_Title", 2f));
		Assert.Equal(1, Logged("Analytics: track view TITLE"));

		Host.Start("MAIN");
		Assert.True(Gimmicks.GetInstance().GetGimmick(5).isFinish());
	}

	[Fact]
	public void J21_EndingPlaysThenTheReviewRequestIsAnsweredOnTheTitleAndNotAskedAgain()
	{
		Host.Start("ENDING");
		Assert.True(WaitFor("Scene_Title", 27f));
		Host.Wait(0.1f);
		Host.Tap("Button_Yes");
		Host.Wait(0.1f);
		// Answering yes logs one store link opening and closes the review window. After a restart
		// the ending reaches the title with no text window within 27 s, so the answer was stored.
		Assert.Equal(1, Logged("Application.OpenURL: http://store.example/escape"));
		Assert.False(Shows("TextWindow(Clone)") || Shows("ReviewView"));

		Restart("ENDING");
		Assert.False(WaitFor("TextWindow(Clone)", 27f));
		Assert.True(Shows("Scene_Title"));
	}

	[Fact]
	public void ReviewIsAskedAgainAfterNo()
	{
		Host.Start("ENDING");
		Assert.True(WaitFor("Button_No", 26f));
		Host.Wait(0.1f);
		Host.Tap("Button_No");
		Host.Wait(0.1f);
		Assert.False(Shows("TextWindow(Clone)"));
		// Answering no leaves ISREVIEW at 0, so the next ending shows the question again.
		Assert.Equal(0, PlayerPrefs.GetInt("ISREVIEW", 0));
		Assert.True(WaitFor("Scene_Title", 2f));

		Restart("ENDING");
		Assert.True(WaitFor("Button_Yes", 26f));
	}

	[Fact]
	public void EndingSkipGoesToTheTitleOnce()
	{
		Host.Start("ENDING");
		Host.Tap("Skip");
		// Skipping twice still leads to the title only once.
		Host.Tap("Skip");
		Assert.True(WaitFor("Scene_Title", 2f));
		Assert.Equal(1, Logged("Analytics: track view TITLE"));
	}

	[Fact]
	public void FillingSlotTwentyMarksTheGoodEndOnce()
	{
		Host.Start("MAIN");
		// Filling slot 20 is not a bad end; 1.6 s later it plays the good-end sound once. Emptying
		// and refilling the slot does not play it again.
		Menu_ItemSlot.getInstance().addItem("denchi", 20);
		Assert.False(TransitionManager.GetInstance().isBadEnd());
		Host.Wait(1.6f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_good_end"));
		Menu_ItemSlot.getInstance().removeItem(20);
		Menu_ItemSlot.getInstance().addItem("Lamp", 20);
		Host.Wait(1.6f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_good_end"));
	}
}
