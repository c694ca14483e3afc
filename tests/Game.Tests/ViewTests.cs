/*
 * Plays the start level's views through taps, flicks and turns. It checks that gimmicks open
 * close-ups and sub views that each close gesture removes, that the clock door needs the selected
 * clock item once, and how text windows appear, repeat and wrap. GameTest helpers such as Enter,
 * TapBack, Turn, Give and Select drive the game, and View builds a view object's name.
 */
using UnityEngine;
using Xunit;

/// <summary>Close-ups, sub views and messages of the start's level.</summary>
public class ViewTests : GameTest
{
	[Fact]
	public void J09_ViewGimmicksOpenTheirCloseUpsAndSubViewsAndTheyCloseAgain()
	{
		NewGame();
		(int, string, string)[] tWays = { (0, "ToPillar", "front_pillar"), (1, "ToWindow", "right_window"), (1, "ToHole", "back_hole"), (1, "ToHatch", "left_hatch") };
		foreach ((int tTurns, string tGimmick, string tView) in tWays)
		{
			Turn(tTurns);
			Enter(tGimmick);
			Assert.True(Shows(View(tView)), tGimmick);
			FlickDown();
			Assert.False(Shows(View(tView)), tGimmick);
		}

		Turn(1);
		Enter("ToDrawers");
		Assert.True(Shows(View("front_drawers")) && !Shows(View("front")));
		// Two back taps are needed here before the front view shows again.
		TapBack();
		TapBack();
		Assert.True(Shows(View("front")));
		// The safe sub view opens over the front view. It closes by its close button, by tapping
		// Blind, or, for the null entry, by an upward flick.
		foreach (string tClose in new[] { "close", "Blind", null })
		{
			Host.Tap("Safe");
			Host.Wait(0.1f);
			Assert.True(Shows(View("front_safe")) && Shows(View("front")));
			if (tClose == null)
			{
				Host.Flick(320f, 300f, 320f, 100f);
			}
			else
			{
				Host.Tap(tClose);
			}
			Host.Wait(0.1f);
			Assert.False(Shows(View("front_safe")), tClose);
		}
	}

	[Fact]
	public void TheClockDoorAsksForTheRunningClockOnceAndItShowsInTheRecess()
	{
		NewGame();
		Turn(3);
		Enter("ClockDoor");
		Assert.False(Shows(View("left_clock")));
		Assert.Equal("扉に時計の形のくぼみがある。", Find<TextMesh>("Text").text.Trim());
		TapBack();

		// Without the clock the door only shows a text. Once the item is given and selected, the
		// door opens with the hands at 3, slot 1 empties, and the door stays open on later visits.
		Give("tokei_ari");
		Select("tokei_ari");
		Enter("ClockDoor");
		Assert.True(Shows(View("left_clock")) && Shows("clock_hands_3"));
		Assert.Equal("時計をくぼみにはめると、扉が開いた。", Find<TextMesh>("Text").text.Replace("\n", string.Empty));
		Assert.Null(InSlot(1));
		TapBack();
		TapBack();
		Enter("ClockDoor");
		Assert.True(Shows(View("left_clock")));
	}

	[Fact]
	public void J11_TheOpeningTextShowsWrappedOnceAndATextClosesByFlickOrTextBack()
	{
		Host.Start("MAIN");
		Host.Wait(1f);
		// The start text arrives already wrapped, with one vibration. After the guide is tapped
		// away, an upward flick on the window closes it.
		Assert.Equal("目が覚めると、揺れる船の中にいた。ここ\nから出なければ。\n", Find<TextMesh>("Text").text);
		Assert.Equal(1, Logged("Handheld.Vibrate"));
		TapGuideAway();
		Host.Flick(320f, 700f, 320f, 500f);
		Host.Wait(0.1f);
		Assert.False(Shows("TextWindow(Clone)"));

		Turn(3);
		Host.Tap("Wardrobe");
		Host.Tap("Diary");
		Assert.Equal("日記：「船長は大砲で壁を破り、海へ逃げたという」", Find<TextMesh>("Text").text.Replace("\n", string.Empty));
		TapBack();
		Assert.False(Shows("TextWindow(Clone)") || Shows("Diary"));

		// After continuing, the wardrobe stays open, the diary is gone, and the opening text does
		// not come back.
		ContinueGame();
		Assert.True(Shows("WardrobeOpen") && !Shows("Diary"));
		Turn(1);
		Host.Wait(1f);
		Assert.False(Shows("TextWindow(Clone)"));
	}

	[Fact]
	public void TextsOfAZoomAndOfASoundComeOnlyOnceAndAHintComesEveryTime()
	{
		NewGame();
		Engine.Log.Clear();
		Enter("ToDrawers");
		// A close-up's text plays the window sound only on the first entry, the memo hint plays it
		// on every tap, and the hammock sound plays once across two visits.
		Assert.Equal(1, Logged("PlaySE Sounds/SE_text_window_B"));
		TapBack();
		TapBack();
		Enter("ToDrawers");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_text_window_B"));
		TapBack();

		Host.Tap("Memo");
		TapBack();
		Host.Tap("Memo");
		Assert.Equal(3, Logged("PlaySE Sounds/SE_text_window_B"));
		TapBack();

		Turn(2);
		Host.Wait(0.6f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_hanmokku"));
		Turn(4);
		Host.Wait(0.6f);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_hanmokku"));
	}

	[Fact]
	public void TextBoxWrapsByCharacterOrWordOrNotAtAll()
	{
		NewGame();
		Host.Tap("Memo");
		TextBox tBox = Find<TextBox>("Text");
		TextMesh tText = tBox.GetComponent<TextMesh>();

		// Word mode breaks before the word that would overflow. Character mode fills lines of 19
		// characters, 10 + 1 + 8, and NONE leaves the text as it is. With Japanese text a closing
		// mark stays as a 20th character instead of starting the next line, and wrapped lines end
		// in a newline.
		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.WORD);
		Assert.Equal("aaaaaaaaaa\nbbbbbbbbbb\n", tText.text);
		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.ONE_CHAR);
		Assert.Equal("aaaaaaaaaa bbbbbbbb\nbb\n", tText.text);
		tBox.draw("aaaaaaaaaa bbbbbbbbbb", LINE_CHANGE_TYPE.NONE);
		Assert.Equal("aaaaaaaaaa bbbbbbbbbb", tText.text);
		tBox.draw(new string('あ', 19) + "。い", LINE_CHANGE_TYPE.ONE_CHAR);
		Assert.Equal(new string('あ', 19) + "。\nい\n", tText.text);
	}
}
