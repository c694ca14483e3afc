/*
 * Plays the whole level in one test, from a new game to the ending scene, in the order a player
 * solves it. A ContinueGame restart follows each stage to check what the save brings back: the
 * view, opened gimmicks, the bar, and placed books and sticks. Take taps and then closes the
 * pick-up window with TapBack. Combine opens one item's window, uses the other item on its
 * picture, then closes it.
 */
using UnityEngine;
using Xunit;

/// <summary>The start's level played as a player would, from a new game to the ending.</summary>
public class LevelTests : GameTest
{
	/// <summary>Taps, then closes the item window that a pick-up opens.</summary>
	private static void Take(params string[] iTaps)
	{
		foreach (string tTap in iTaps)
		{
			Host.Tap(tTap);
		}
		TapBack();
	}

	/// <summary>Opens the first item's window, selects the second and taps the window's picture.</summary>
	private static void Combine(string iWindowItem, string iSelectedItem)
	{
		Select(iWindowItem);
		// An item that is already selected opens its window on one tap; otherwise the first tap
		// only selects it, so a second tap is sent only when the window is not showing yet.
		if (!Shows(iWindowItem + "(Clone)"))
		{
			Select(iWindowItem);
		}
		Use(iSelectedItem, iWindowItem + "(Clone)");
		TapBack();
	}

	[Fact]
	public void J22_TheLevelPlaysFromANewGameToTheEndingAcrossQuitsAndRestarts()
	{
		NewGame();
		Take("DeskDrawer", "Battery");
		Turn(1);
		Take("Clock");
		Combine("tokei_nasi", "denchi");
		Turn(1);
		Take("Bottle");
		Turn(1);
		Use("tokei_ari", "ClockDoor");
		TapBack();
		// Three hour presses set the time lock; the wait lets the cabinet open before the shaft is
		// taken.
		Tap("Hour/Button", 3);
		Host.Wait(1f);
		Take("Shaft");
		FlickDown();

		Turn(3);
		Use("doraiba_shin", "ScrewPanel");
		Take("Handle");
		Combine("doraiba_shin", "doraiba_motite");
		Combine("Bottle", "Key_treasureBox");
		Turn(3);
		Use("doraiba_kansei", "Vent");
		TapBack();
		Use("Key_treasureBox", "Chest");
		Take("Remote");
		Turn(3);
		Use("doraiba_kansei", "Curtain");
		// The glowing digits show 5 2 8, the presses dialled on the number lock below.
		Assert.True(Shows("glow_digits_5_2_8"));

		Turn(2);
		Host.Tap("NumberLock");
		Tap("Dial1/Button", 5);
		Tap("Dial2/Button", 2);
		Tap("Dial3/Button", 8);
		Host.Tap("SetButton/Button");
		Take("Oil");
		Combine("Lamp", "Bottle_oil");
		Turn(1);
		Use("TVController", "TV");
		// Six taps from channel 1 reach channel 7, which shows yellow.
		Tap("TV", 6);
		Assert.True(Shows("colour_yellow"));
		Host.Tap("ColourLock");
		Tap("Red/Button");
		Tap("Blue/Button");
		Tap("Yellow/Button");
		Host.Tap("ColourSet/Button");
		Take("BookN");

		ContinueGame();
		// The restart returns to the left view with the colour box open and exactly these three
		// items on the bar.
		Assert.True(Shows(View("left")) && Shows("ColourBoxOpen") && Shows("TvNote"));
		Assert.Equal(new[] { "Lamp_refuel", "TVController", "book_n" }, new[] { InSlot(1), InSlot(2), InSlot(3) });
		Turn(1);
		Enter("ToDrawers");
		TapBack();
		// Drawers tapped W, E, S, T drop the left photo once the 1.2 s wait has passed.
		Tap("Drawer_W");
		Tap("Drawer_E");
		Tap("Drawer_S");
		Tap("Drawer_T");
		Host.Wait(1.2f);
		Take("PhotoLeft");
		FlickDown();
		Use("PhotoParts_Left", "PhotoStandLeft");
		Turn(1);
		Enter("ToWindow");
		Host.Tap("Porthole");
		Assert.True(Shows("porthole_marks_2_3"));
		FlickDown();
		Host.Tap("DiscLock");
		Tap("DiscLeft/Button", 2);
		Tap("DiscRight/Button", 3);
		Host.Tap("DiscSet/Button");
		Host.Tap("close");
		Host.Wait(0.2f);
		Take("PhotoRight");
		Turn(3);
		Use("PhotoParts_Right", "PhotoStandRight");
		Assert.True(Shows("photo_left_1") && Shows("photo_right_4"));

		Turn(2);
		Enter("ToHole");
		Host.Tap("LeverLock");
		Tap("LeverDial1/Button", 6);
		Tap("LeverDial2/Button", 7);
		Host.Tap("Lever/Button");
		Take("Frame");
		FlickDown();
		Turn(2);
		Use("PhotoFrame", "Nail");
		Host.Tap("Safe");
		Tap("Number_001");
		Tap("Number_004");
		Host.Tap("close");
		Host.Wait(0.2f);
		Take("BookG");
		Enter("ToPillar");
		// Left four times, then right, left, right, opens the niche holding book A and the diamond
		// stick.
		foreach (string tSide in new[] { "Left", "Left", "Left", "Left", "Right", "Left", "Right" })
		{
			Host.Tap("Feather" + tSide);
		}
		Take("BookA");
		Take("DiamondStick");
		FlickDown();

		Turn(2);
		Enter("ToShelf");
		Use("book_a", "SlotA");
		Use("book_n", "SlotN");
		Use("book_g", "SlotG");
		Take("StarStick");
		ContinueGame();
		Assert.True(Shows(View("back_shelf")) && Shows("book_g(Clone)") && Shows("ShelfDrawerOpen"));
		FlickDown();
		Take("TriangleStick");
		Turn(3);
		Take("MoonStick");
		Turn(2);
		Enter("ToHatch");
		Assert.True(Shows("LocksOpen") && !Shows("LocksShut"));
		Use("IronStick_moon", "MoonHole");
		Use("IronStick_triangle", "TriangleHole");
		ContinueGame();
		// The two placed sticks survive the restart while the star hole stays empty; the two zoom
		// sticks then complete the hatch.
		Assert.True(Shows("MoonStickIn") && Shows("TriangleStickIn") && !Shows("StarStickIn"));
		Use("IronStick_diamond_zoom", "DiamondHole");
		Use("IronStick_star_zoom", "StarHole");
		Enter("ChangeViewRange");

		// The refuelled lamp fires the cannon, and after 1 s the exit hole leads to the ending.
		Use("Lamp_refuel", "Cannon");
		Host.Wait(1f);
		Host.Tap("ExitHole");
		Assert.True(WaitFor("Scene_Ending", 2f));
	}
}
