/*
 * Plays the main scene and checks gimmicks that change on a tap or an item: the cannon and hull,
 * drawers, boxes and cupboards, the porthole, the rats, the TV, and the room's light and curtain
 * pictures. Each test checks which named objects exist through Shows, whether a gimmick is
 * finished by its id, and which sound lines were logged. ContinueGame then quits and restarts, so
 * the checks after it show what the save keeps and what comes back reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Open, close and state gimmicks, light and curtain, in the start's level.</summary>
public class GimmickTests : GameTest
{
	[Fact]
	public void J16_TheCannonBlastsTheBarricadeAwayAndOpensTheHullForGood()
	{
		NewGame();
		// DebugOpen and then DebugJump move straight to the debug view holding the cannon and
		// hull.
		Host.Tap("DebugOpen");
		Enter("DebugJump");
		Assert.True(Shows("Barricade") && Shows("HullIntact") && !Shows("ExitHole"));
		// A plain tap leaves the hull intact; only the refuelled lamp used on the cannon opens it.
		Host.Tap("Hull");
		Assert.True(Shows("HullIntact"));

		Give("Lamp_refuel");
		Use("Lamp_refuel", "Cannon");
		Assert.True(Shows("Blast") && !Shows("FuseMark"));
		// The blast shows at once; 0.5 s later gimmick 91 is finished and the barricade, fuse and
		// hole pictures have changed.
		Host.Wait(0.5f);
		Assert.True(Finished(91));
		Assert.True(!Shows("Barricade") && !Shows("Fuse") && Shows("HullHole") && Shows("ExitHole"));

		ContinueGame();
		// After the restart the cannon and barricade stay gone, and the exit hole leads to the
		// ending within 2 s.
		Assert.True(!Shows("Cannon") && !Shows("Barricade") && Shows("ExitHole"));
		Host.Tap("ExitHole");
		Assert.True(WaitFor("Scene_Ending", 2f));
	}

	[Fact]
	public void TappedGimmicksToggleAndKeepWhatTheySave()
	{
		NewGame();
		Host.Tap("DeskDrawer");
		Assert.True(Shows("DeskDrawerOpen") && !Shows("DeskDrawerClosed"));
		Turn(1);
		Assert.True(Shows("WoodBox_Close(Clone)") && !Shows("WoodBox_Open(Clone)"));
		Host.Tap("WoodBox");
		Assert.True(Shows("WoodBox_Open(Clone)") && !Shows("WoodBox_Close(Clone)"));

		Turn(2);
		Host.Tap("Wardrobe");
		Host.Tap("Wardrobe");
		Host.Tap("Wardrobe");
		// Each wardrobe tap plays the opening sound; the odd number of taps leaves it open, as the
		// restart shows.
		Assert.Equal(3, Logged("PlaySE Sounds/tana_hiraku"));
		Host.Tap("PinkCupboard");
		// The pink cupboard answers with the locked sound until the pink button is on.
		Assert.Equal(1, Logged("PlaySE Sounds/locked_door"));
		Host.Tap("PinkButton");
		Assert.True(Shows("PinkButtonOn") && Shows("PinkCupboardOpen") && Finished(75));
		// Tapping the open cupboard closes it, yet gimmick 75 stays finished.
		Host.Tap("PinkCupboard");
		Assert.False(Shows("PinkCupboardOpen"));

		ContinueGame();
		// The restart keeps the wardrobe open and the button on, but brings back the pink cupboard
		// and the desk drawer closed; a second button tap turns the button off and unfinishes 75.
		Assert.True(Shows("WardrobeOpen") && Shows("PinkButtonOn") && !Shows("PinkCupboardOpen"));
		Host.Tap("PinkButton");
		Assert.False(Shows("PinkButtonOn") || Finished(75));
		Turn(1);
		Assert.True(Shows("DeskDrawerClosed"));
	}

	[Fact]
	public void ThePortholeWipedCloseUpShowsItsMarksFromAfarToo()
	{
		NewGame();
		Turn(1);
		Assert.True(Shows("PortholeDirtFar") && !Shows("PortholeMarksFar_2_3"));
		Enter("ToWindow");
		Host.Tap("Porthole");
		// Wiping in the close-up also swaps the far view's pictures, which is checked after going
		// back.
		Assert.True(Shows("porthole_marks_2_3") && !Shows("porthole_dirty") && Finished(28));
		FlickDown();
		Assert.True(!Shows("PortholeDirtFar") && Shows("PortholeMarksFar_2_3"));
	}

	[Fact]
	public void OneRatOfThreeIsLeftAtRandomAndStaysChasedAway()
	{
		NewGame();
		Turn(2);
		string[] tRats = { "Rat1", "Rat2", "Rat3" };
		// Exactly one of the three rats shows, chosen at random, so the test looks it up instead
		// of naming it.
		string[] tLeft = tRats.Where(Shows).ToArray();
		Assert.Single(tLeft);
		Assert.True(Finished(42));
		Host.Tap(tLeft[0]);
		Assert.Equal(1, Logged("PlaySE Sounds/SE_12"));
		Assert.False(Shows(tLeft[0]));

		ContinueGame();
		// No rat shows after the restart, so the chased rat is saved.
		Assert.Empty(tRats.Where(Shows));
	}

	[Fact]
	public void TheTvNoteGoesWithTheRemoteHeldAndTheTvOnlyTurnsWithItSelected()
	{
		NewGame();
		Turn(3);
		// While the remote is still in the chest, the TV shows the note and a tap does nothing.
		Assert.True(Shows("TvNoRemote"));
		Host.Tap("TV");
		Assert.False(Shows("TvOn"));
		Turn(2);
		Give("Key_treasureBox");
		Use("Key_treasureBox", "Chest");
		Host.Tap("Remote");
		TapBack();
		Turn(2);
		Assert.False(Shows("TvNoRemote"));
		Host.Tap("TV");
		Assert.False(Shows("TvOn"));

		// With the remote selected the TV turns on at channel 1, red, and each tap moves one
		// channel: 5 taps give 6, blue, then 7, yellow, then 8, noise. That is 8 switch sounds,
		// one for turning on and 7 for taps, and the remote stays selected.
		Use("TVController", "TV");
		Assert.True(Shows("TvOn") && Shows("colour_red") && Shows("1(Clone)"));
		Tap("TV", 5);
		Assert.True(Shows("colour_blue") && Shows("6(Clone)"));
		Host.Tap("TV");
		Assert.True(Shows("colour_yellow") && Shows("7(Clone)") && !Shows("colour_blue"));
		Host.Tap("TV");
		Assert.True(Shows("colour_noise") && Shows("8(Clone)"));
		Assert.Equal(8, Logged("PlaySE Sounds/switch1"));
		Assert.Equal("TVController", Bar.getSelectedItem().getStringID());
	}

	[Fact]
	public void J17_TheRoomShowsThePictureThatFitsLightAndCurtain()
	{
		NewGame();
		string[] tRooms = { "Room_front_dim", "Room_front_dark_curtain", "Room_front_bright", "Room_front_bright_curtain" };
		// Exactly one front room picture shows at a time; tapping the curtain alone changes
		// nothing until the screwdriver is used on it.
		Assert.Equal(new[] { "Room_front_dim" }, tRooms.Where(Shows));
		Host.Tap("LightSwitch");
		Assert.Equal(new[] { "Room_front_bright" }, tRooms.Where(Shows));
		Host.Tap("Curtain");
		Assert.Equal(new[] { "Room_front_bright" }, tRooms.Where(Shows));

		Give("doraiba_kansei");
		Use("doraiba_kansei", "Curtain");
		Assert.Equal(new[] { "Room_front_bright_curtain" }, tRooms.Where(Shows));
		Assert.False(Shows("glow_digits_5_2_8"));
		Host.Tap("LightSwitch");
		// With the light off and the curtain open, the dark curtain picture and the glowing digits
		// show, and the right view follows.
		Assert.Equal(new[] { "Room_front_dark_curtain" }, tRooms.Where(Shows));
		Assert.True(Shows("glow_digits_5_2_8"));
		Turn(1);
		Assert.True(Shows("Room_right_dark_curtain"));
	}
}
