/*
 * Checks each lock and order puzzle in the main scene. A wrong code or order leaves its gimmick
 * unfinished, while the right one finishes it, plays its sound and opens what holds the next item.
 * Dial presses each named dial's button a given number of times, so codes are written as press
 * counts. Several tests restart afterwards to check what the save keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Padlocks, order puzzles and feathers of the start's level.</summary>
public class PuzzleTests : GameTest
{
	/// <summary>Turns the dials of the open lock: each to its number of presses.</summary>
	private static void Dial(params (string, int)[] iDials)
	{
		// Dials are pressed in the given order, which matters where a lock checks which dial was
		// touched last.
		foreach ((string tDial, int tPresses) in iDials)
		{
			Tap(tDial + "/Button", tPresses);
		}
	}

	[Fact]
	public void J18_TheNumberLockOpensToFiveTwoEightAndClosesItsSubView()
	{
		NewGame();
		Turn(2);
		Host.Tap("NumberLock");
		Host.Wait(0.1f);
		// 5, 2, 7 is one press short on the third dial, so setting must not finish gimmick 46.
		Dial(("Dial1", 5), ("Dial2", 2), ("Dial3", 7));
		Vector3 tSet = GameObject.Find("SetButton").transform.position;
		// The press goes to the button's world position plus 320 and 480, with a frame run on
		// press and on release to see the down and up pictures.
		Engine.Mouse(tSet.x + 320f, tSet.y + 480f, true);
		Engine.Frame();
		Assert.True(Shows("SetButtonDown") && !Shows("SetButtonUp"));
		Engine.Mouse(tSet.x + 320f, tSet.y + 480f, false);
		Engine.Frame();
		Assert.True(Shows("SetButtonUp") && !Shows("SetButtonDown"));
		Assert.False(Finished(46));
		Assert.True(Shows(View("back_diallock")));
		// One more press turns dial 3 from 7 to 8, as its face sprite shows; setting then finishes
		// 46 and plays the jingle, and 0.1 s later the sub view is gone and the locker is open.
		Dial(("Dial3", 1));
		Assert.Equal("Dial3_8", Find<SpriteRenderer>("Dial3Face").sprite.name);
		Host.Tap("SetButton/Button");
		Assert.True(Finished(46));
		Assert.Equal(1, Logged("PlaySE Sounds/se_jingle"));
		Host.Wait(0.1f);
		Assert.False(Shows(View("back_diallock")));
		Assert.True(Shows("LockerOpen") && Shows("Oil"));
	}

	[Fact]
	public void TheLeverLockWrapsItsDialsAroundAndWantsItsLastDialTouchedLast()
	{
		NewGame();
		Turn(2);
		Enter("ToHole");
		Host.Tap("LeverLock");
		Host.Wait(0.1f);
		// Dial 1 gets 26 presses and dial 2 gets 7, but dial 1 is touched last, so the pull fails.
		Dial(("LeverDial1", 16), ("LeverDial2", 7), ("LeverDial1", 10));
		Host.Tap("Lever/Button");
		Assert.False(Finished(50));
		// A failed pull puts the handle at -10 at once and back at 7.5 after 0.2 s.
		Assert.Equal(-10f, Find<Transform>("LeverHandle").localPosition.y);
		Host.Wait(0.2f);
		Assert.Equal(7.5f, Find<Transform>("LeverHandle").localPosition.y);
		// Dial 2 now has 17 presses and is touched last, so the lever opens; 26 and 17 presses act
		// like the 6 and 7 of the full level.
		Dial(("LeverDial2", 10));
		Host.Tap("Lever/Button");
		Assert.True(Finished(50));
		Host.Wait(0.1f);
		Assert.True(Shows("LeverBoxOpen") && Shows("Frame"));
	}

	[Fact]
	public void TheTimeColourDiscAndPasswordLocksOpenOnlyToTheirCode()
	{
		NewGame();
		Give("PhotoParts_Left", "PhotoFrame");
		Host.Tap("Safe");
		Host.Wait(0.1f);
		Assert.False(Shows("On"));
		// 2, 4, 1 leaves the safe shut; a fourth press, 2, finishes 97 and leaves slot 1 empty, so
		// both given items are gone.
		Tap("Number_002");
		Tap("Number_004");
		Tap("Number_001");
		Assert.False(Finished(97));
		Tap("Number_002");
		Assert.True(Finished(97));
		Assert.Null(InSlot(1));
		Host.Tap("close");
		Host.Wait(0.1f);
		Assert.True(Shows("SafeDoorOpen") && Shows("BookG"));

		Turn(1);
		Host.Tap("DiscLock");
		Host.Wait(0.1f);
		// 2 and 2 presses fail; 5 more on the right dial open the lock, and the 9 move sounds are
		// one per press.
		Dial(("DiscLeft", 2), ("DiscRight", 2));
		Host.Tap("DiscSet/Button");
		Assert.False(Finished(27));
		Dial(("DiscRight", 5));
		Host.Tap("DiscSet/Button");
		Assert.True(Finished(27));
		Assert.Equal(9, Logged("PlaySE Sounds/DiallockMove"));
		Host.Tap("close");

		Turn(2);
		Host.Tap("ColourLock");
		Host.Wait(0.1f);
		// One press each in the order blue, red, yellow fails; four more each in the order red,
		// blue, yellow finishes 77.
		Dial(("Blue", 1), ("Red", 1), ("Yellow", 1));
		Host.Tap("ColourSet/Button");
		Assert.False(Finished(77));
		Dial(("Red", 4), ("Blue", 4), ("Yellow", 4));
		Host.Tap("ColourSet/Button");
		Assert.True(Finished(77));
		Host.Wait(0.1f);
		Assert.True(!Shows(View("left_colorlock")) && Shows("BookN"));

		Give("tokei_ari");
		Select("tokei_ari");
		Enter("ClockDoor");
		// Two hour presses keep the cover and a third removes it, but 79 finishes only after the
		// 0.7 s wait.
		Dial(("Hour", 2));
		Assert.True(Shows("TimeLockCover"));
		Dial(("Hour", 1));
		Assert.False(Shows("TimeLockCover"));
		Assert.False(Finished(79));
		Host.Wait(0.7f);
		Assert.True(Finished(79) && Shows("ClockCabinetOpen") && Shows("Shaft"));
	}

	[Fact]
	public void J19_TheDrawersInTheOrderWestDropThePhotoAndAWrongStepStartsAgain()
	{
		NewGame();
		Enter("ToDrawers");
		TapBack();
		Assert.False(Shows("PhotoLeft"));
		Tap("Drawer_W");
		Tap("Drawer_E");
		// T after W, E breaks the order, so the next W starts over, and W, E, S, T opens after the
		// 1.1 s wait.
		Tap("Drawer_T");
		Tap("Drawer_W");
		Tap("Drawer_E");
		Tap("Drawer_S");
		Host.Wait(1.1f);
		Assert.False(Finished(58));
		Tap("Drawer_T");
		Host.Wait(1.1f);
		Assert.True(Finished(58));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_17"));
		Host.Tap("PhotoLeft");
		Assert.Equal("PhotoParts_Left", InSlot(1));
	}

	[Fact]
	public void TheFeatherPanelWantsLeftFourTimesThenRightLeftRight()
	{
		NewGame();
		Enter("ToPillar");
		// The right after the first left breaks the order; the taps that follow are the right
		// sequence minus its last step, which the next tap supplies.
		foreach (string tSide in new[] { "Left", "Right", "Left", "Left", "Left", "Left", "Right", "Left" })
		{
			Host.Tap("Feather" + tSide);
		}
		Assert.False(Finished(56));
		Host.Tap("FeatherRight");
		Assert.True(Finished(56));
		Assert.Equal(1, Logged("PlaySE Sounds/se_jingle"));
		Assert.True(Shows("PillarNicheOpen") && Shows("BookA"));
	}

	[Fact]
	public void TheShelfTakesItsBooksReturnsAWrongOneAndKeepsThemAcrossARestart()
	{
		NewGame();
		Give("book_n", "book_a", "book_g");
		Turn(2);
		Enter("ToShelf");
		Use("book_n", "SlotA");
		Assert.True(Shows("book_n(Clone)"));
		// Book N in slot A shows there, but tapping the slot gives it back to the end of the bar,
		// slot 3.
		Host.Tap("SlotA");
		Assert.False(Shows("book_n(Clone)"));
		Assert.Equal("book_n", InSlot(3));
		foreach (string tBook in new[] { "a", "g", "n" })
		{
			Use("book_" + tBook, "Slot" + tBook.ToUpper());
		}
		// All three books in their own slots finish 64; after the restart they stay placed and the
		// bar is empty.
		Assert.True(Finished(64));
		Assert.True(Shows("ShelfDrawerOpen") && Shows("StarStick"));

		ContinueGame();
		Assert.True(Shows("book_a(Clone)") && Shows("book_n(Clone)") && Shows("book_g(Clone)"));
		TapBack();
		Assert.True(Shows("shelf_book_a") && Shows("shelf_book_n") && Shows("shelf_book_g") && Shows("ShelfDrawerFarOpen"));
		Assert.Null(InSlot(1));
	}

	[Fact]
	public void TheIronSticksOnlyInTheirShapedHolesLetYouDownTheLadder()
	{
		NewGame();
		string[] tSticks = { "IronStick_moon", "IronStick_triangle_zoom", "IronStick_diamond", "IronStick_star" };
		Give(tSticks);
		Turn(3);
		Enter("ToHatch");
		string[] tHoles = { "MoonHole", "TriangleHole", "StarHole", "DiamondHole" };
		for (int i = 0; i < tHoles.Length; i++)
		{
			Use(tSticks[i], tHoles[i]);
			// ChangeViewRange shows once all four holes hold a stick, even with the diamond and
			// star swapped; tapping it plays the falling sound and returns all four, star before
			// diamond.
			Assert.Equal(i == 3, Shows("ChangeViewRange"));
		}
		Host.Tap("ChangeViewRange");
		Assert.Equal(1, Logged("PlaySE Sounds/SE_tetsubo_ga_ochiru"));
		Assert.False(Shows("ChangeViewRange"));
		Assert.Equal(new[] { tSticks[0], tSticks[1], tSticks[3], tSticks[2] }, Enumerable.Range(1, 4).Select(InSlot));
		TapBack();

		tHoles = new[] { "MoonHole", "TriangleHole", "DiamondHole", "StarHole" };
		for (int i = 0; i < tHoles.Length; i++)
		{
			Use(tSticks[i], tHoles[i]);
		}
		ContinueGame();
		// With each stick in its own hole the restart keeps them in, and the way down leads to the
		// left_hold view.
		Assert.True(Shows("StarStickIn") && Shows("ChangeViewRange"));
		Enter("ChangeViewRange");
		Assert.True(Shows(View("left_hold")));
	}

	[Fact]
	public void J20_PinkFeathersFlyToTheirIconsCountUpAndTheLastGivesTheFanfare()
	{
		NewGame();
		Host.Tap("PinkFeather1");
		// The count is saved on the tap, but the icon appears only after the 2.3 s flight with the
		// pick-up sound, and the feather is gone one second later.
		Assert.Equal(1, PlayerPrefs.GetInt("PINKWINDVALUE", 0));
		Assert.False(Shows("PinkWindIcon1"));
		Host.Wait(2.3f);
		Assert.True(Shows("PinkWindIcon1"));
		Assert.Equal(1, Logged("PlaySE Sounds/item_get"));
		Host.Wait(1f);
		Assert.False(Shows("PinkFeather1"));
		Turn(1);
		Host.Tap("PinkFeather2");
		Host.Wait(3f);
		Turn(2);
		// The pink button is pressed first to reach the third feather, which plays the feather
		// sound and starts a transition.
		Host.Tap("PinkButton");
		Host.Tap("PinkFeather3");
		Host.Wait(3f);
		Assert.Equal(1, Logged("PlaySE Sounds/hane_get"));
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IN));

		ContinueGame();
		// The restart keeps the third icon and gimmick 83 finished.
		Assert.True(Shows("PinkWindIcon3") && Finished(83));
	}

	[Fact]
	public void BlueFeathersCountUnderTheirOwnKey()
	{
		NewGame();
		Enter("ToPillar");
		Host.Tap("BlueFeather1");
		Host.Wait(2.3f);
		Assert.True(Shows("BlueWindIcon1") && !Shows("PinkWindIcon1"));
		// Blue feathers count under BLUEWINDVALUE and leave the pink count at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("BLUEWINDVALUE", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("PINKWINDVALUE", 0));
	}
}
