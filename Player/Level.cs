/*
 * The placed level, as the views' prefabs would hold it: what stands in each view of the game data,
 * wired as the inspector would, with blank placeholder pictures named after what they show. The
 * names are what `look` prints and `tap` takes. The codes and orders the locks ask for can be read
 * in the game: a text window or the name of a picture (README: the level).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Parts;

/// <summary>
/// Builds every object of the placed level from code. Place picks a view's builder by its string
/// ID, and each builder creates pictures, tap boxes and gimmick components under the view's root.
/// Gimmicks are linked to one another by integer IDs: for example, the box "SafeDoor" (9) watches
/// the password lock (97) built in the safe view.
/// </summary>
public static class Level
{
	/// <summary>
	/// Shorthand for the press reaction, so builders can pass it where gimmick would otherwise
	/// default to TAP.
	/// </summary>
	private const TapTypeBehaviour.ReactionType DOWN = TapTypeBehaviour.ReactionType.DOWN;

	/// <summary>The locks the board at the hatch watches: number, time, colour, disc, password, lever.</summary>
	private static readonly int[] LOCK_IDS = { 46, 79, 77, 27, 97, 50 };

	/// <summary>
	/// Maps each view's string ID to the method that fills it. Keys must be unique, because a
	/// repeated key in this initializer makes Dictionary.Add throw while the class initializes, and
	/// then no view could be placed.
	/// </summary>
	private static readonly Dictionary<string, Action<Transform>> sViews = new Dictionary<string, Action<Transform>>
	{
		{ "MiddleLamella1_front", front },
		{ "MiddleLamella1_front_drawers", drawers },
		{ "MiddleLamella1_front_pillar", pillar },
		{ "MiddleLamella1_front_safe", safe },
		{ "MiddleLamella1_right", right },
		{ "MiddleLamella1_right_window", window },
		{ "MiddleLamella1_right_disclock", discLock },
		{ "MiddleLamella1_back", back },
		{ "MiddleLamella1_back_diallock", numberLock },
		{ "MiddleLamella1_back_hole", hole },
		{ "MiddleLamella1_back_leverlock", leverLock },
		{ "MiddleLamella1_back_shelf", shelf },
		{ "MiddleLamella1_left", left },
		{ "MiddleLamella1_left_clock", clock },
		{ "MiddleLamella1_left_colorlock", colourLock },
		{ "MiddleLamella1_left_hatch", hatch },
		{ "MiddleLamella1_left_hold", hold },
	};

	/// <summary>Puts what stands in the view into its root.</summary>
	public static void Place(string iStringID, Transform iView)
	{
		Action<Transform> tPlace;
		// A view ID with no entry places nothing and raises no error, so an unknown ID leaves that
		// view empty.
		if (sViews.TryGetValue(iStringID, out tPlace))
		{
			tPlace(iView);
		}
	}

	#region views

	/// <summary>
	/// Lays the view out in rows at y 220, 100, -20 and -140, with x from -240 to 240.
	/// Host.screenPoint adds half of the 640 x 960 screen, so an object whose world position is
	/// (-240, 220) is clicked at (80, 700).
	/// </summary>
	private static void front(Transform iView)
	{
		// Intro is a watcher built without a picture, so it stands at the centre as a bare object
		// with no box and cannot be tapped.
		Gimmick_ChengeView_Text tIntro = watcher<Gimmick_ChengeView_Text>("Intro", iView, 1, 0f, 0f);
		tIntro.text = "目が覚めると、揺れる船の中にいた。ここから出なければ。";
		tIntro.awakeText = true;
		tIntro.vibration = true;
		// The digit picture is parented to the room's dark-with-curtain picture, which ties it to
		// that lighting state. Its name carries the digits 5, 2, 8 that the number padlock in the
		// back dial lock view expects.
		Art("glow_digits_5_2_8", room(iView, "front").lightOFF_CurtainON.transform, 0f, 150f, -1f);

		gimmick<Gimmick_ChangeView_hashira>("ToPillar", iView, 7, -240f, 220f).changeViewName = "MiddleLamella1_front_pillar";
		Gimmick_LightButton tLight = gimmick<Gimmick_LightButton>("LightSwitch", iView, 41, -120f, 220f);
		pictures(tLight, "LightOn", "LightOff");
		tLight.openSE = tLight.closeSE = SEList.switch1;
		// The curtain's ID is taken from Scenes.CURTAIN_GIMMICK_ID instead of a literal.
		Gimmick_BrightnessCurtain tCurtain = gimmick<Gimmick_BrightnessCurtain>("Curtain", iView, Scenes.CURTAIN_GIMMICK_ID, 0f, 220f);
		tCurtain.useItemID = 6;
		tCurtain.tappedComment = "カーテンレールのねじが外れていて、閉められない。";
		tCurtain.usedItemSE = SEList.driver_open_kubomi;
		tCurtain.unUsedItemSE = SEList.SE_TapNoting;
		gimmick<Gimmick_OpenSubView>("Safe", iView, 8, 120f, 220f).addViewStringID = "MiddleLamella1_front_safe";
		pinkFeather("PinkFeather1", iView, 81, 240f, 220f);

		item("DiamondStick", iView, 60, 21, -240f, 100f);
		Gimmick_Tap_Text tMemo = gimmick<Gimmick_Tap_Text>("Memo", iView, 6, -120f, 100f);
		tMemo.text = "メモ：「タンスの引き出しは W E S T の順に」";
		tMemo.oneTime = false;
		// box returns the transform of the open picture "SafeDoorOpen", so BookG (gimmick 10, item
		// 18) is placed inside it at (0, -120). The box's own ID is 9, and it watches gimmick 97,
		// the password lock.
		item("BookG", box("SafeDoor", iView, 9, 97, 120f, 100f), 10, 18, 0f, -120f);
		Gimmick_UseItem tNail = gimmick<Gimmick_UseItem>("Nail", iView, 11, 240f, 100f);
		tNail.useItemID = 14;
		tNail.tappedComment = "壁に釘が打ってある。何か掛けられそうだ。";
		tNail.usedItemSE = SEList.SE_3;
		tNail.unUsedItemSE = SEList.SE_TapNoting;
		// FrameOnWall watches gimmick 11, the nail just built, and is created with its picture
		// shown.
		watcher<Gimmick_Model_CheckGimmickOn>("FrameOnWall", iView, 12, 240f, -20f, true).keyGimmickID = 11;

		Gimmick_Drawer tDrawer = gimmick<Gimmick_Drawer>("DeskDrawer", iView, 2, -240f, -140f);
		// The open and close pictures are assigned before the battery is placed, because the
		// battery's parent is openObject. Placing it first would dereference an unassigned field
		// and throw.
		tDrawer.openObject = Art("DeskDrawerOpen", tDrawer.transform);
		tDrawer.closeObject = Art("DeskDrawerClosed", tDrawer.transform);
		item("Battery", tDrawer.openObject.transform, 3, 3, 0f, -120f);
		Gimmick_ChangeView tToDrawers = gimmick<Gimmick_ChangeView>("ToDrawers", iView, 4, 0f, -140f);
		tToDrawers.changeViewName = "MiddleLamella1_front_drawers";
		tToDrawers.mGimmick_ChengeView_Text = watcher<Gimmick_ChengeView_Text>("DrawersText", iView, 5, 0f, -140f);
		tToDrawers.mGimmick_ChengeView_Text.text = "古いタンスだ。引き出しに一文字ずつ書いてある。";
		// The two stands take items 12 and 13: PhotoLeft from the drawers view and PhotoRight from
		// the disc box in the right view. Their pictures photo_left_1 and photo_right_4 carry the
		// password lock's code {1, 4}.
		photoStand("PhotoStandLeft", iView, 13, 12, 120f, "photo_left_1");
		photoStand("PhotoStandRight", iView, 14, 13, 240f, "photo_right_4");
	}

	private static void drawers(Transform iView)
	{
		// The letters go to drawers 51 to 54 in this order, and each drawer's correctCharacter is
		// its own letter.
		string[] tLetters = { "W", "E", "S", "T" };
		for (int i = 0; i < tLetters.Length; i++)
		{
			// Drawer i sits at x = -240 + 160 i, so the four land at -240, -80, 80 and 240, each
			// with a 140 x 120 tap box.
			Gimmick_Hold2_Drawer tDrawer = gimmick<Gimmick_Hold2_Drawer>("Drawer_" + tLetters[i], iView, 51 + i, -240f + 160f * i, 100f, 140f, 120f);
			tDrawer.correctCharacter = tLetters[i];
			tDrawer.closeObject = Art("Drawer_" + tLetters[i] + "_open", tDrawer.transform, 0f, -20f, -1f);
			tDrawer.openSE = tDrawer.closeSE = SEList.hikidashi;
		}
		GameObject tCover = Art("FallenCover", iView, 0f, -120f, -1f);
		// The cover carries DrawerGimmickCorrect. The left photo half (gimmick 55, item 12) is its
		// child, so the item goes wherever the cover goes.
		tCover.AddComponent<DrawerGimmickCorrect>();
		item("PhotoLeft", tCover.transform, 55, 12, 0f, 0f);
	}

	private static void pillar(Transform iView)
	{
		// The feather lock (56) is shown, and the two panels below reach it through
		// mHaneGimmickManager rather than by ID.
		HaneGimmickManager tLock = watcher<HaneGimmickManager>("FeatherLock", iView, 56, 0f, 220f, true);
		foreach (string tSide in new[] { "Left", "Right" })
		{
			// The left panel sits at x -120 and reports "1"; the right one sits at 120 and reports
			// "2".
			HanePanelSwitch tPanel = Obj("FeatherPanel" + tSide, iView, tSide == "Left" ? -120f : 120f, 80f).AddComponent<HanePanelSwitch>();
			tPanel.correctCharacter = tSide == "Left" ? "1" : "2";
			tPanel.mHaneGimmickManager = tLock;
			tPanel.tapButtonSE = SEList.switch1;
			// The lit picture at z -2 has no box. The tappable part is the BRMenuButton
			// "FeatherLeft" or "FeatherRight", with a 140 x 140 box.
			tPanel.button = Art("Feather" + tSide + "Lit", tPanel.transform, 0f, 0f, -2f);
			Button<BRMenuButton>("Feather" + tSide, tPanel.transform, 0f, 0f, 140f, 140f);
		}
		// The niche (57) opens after the feather lock (56) and holds BookA (gimmick 59, item 16).
		item("BookA", box("PillarNiche", iView, 57, 56, 0f, -80f), 59, 16, 0f, -120f);
		item("DiamondStick", iView, 60, 25, -240f, -200f);
		blueFeather("BlueFeather1", iView, 84, 240f, -200f);
	}

	private static void safe(Transform iView)
	{
		// The password lock is 97, which is one of LOCK_IDS and also the lock that the front
		// view's SafeDoor watches.
		Gimmick_PadlockWithPassword tLock = watcher<Gimmick_PadlockWithPassword>("PasswordLock", iView, 97, 0f, 0f, true);
		tLock.correctNumbers = new[] { 1, 4 };
		Transform tNumbers = Obj("Numbers", tLock.transform, -240f, 0f).transform;
		for (int i = 0; i < 10; i++)
		{
			// Key i is named Number_000 to Number_009 and placed 120 times (i mod 5) along from
			// the Numbers object. Keys 0 to 4 form the upper row at y 70 and keys 5 to 9 the lower
			// row at -70; for example, key 7 lands at (240, -70) from it.
			TapTypeBehaviour tKey = Button<TapTypeBehaviour>(string.Format("Number_{0:000}", i), tNumbers, 120f * (i % 5), i < 5 ? 70f : -70f, 100f, 100f);
			tKey.reactionType = DOWN;
			// Each key gets a Switch whose on state is its own "On" picture, in front at z -1.
			tKey.gameObject.AddComponent<Switch>().switch_On = Art("On", tKey.transform, 0f, 0f, -1f);
		}
	}

	private static void right(Transform iView)
	{
		// room is called here only for its pictures; unlike in front, the returned ViewBrightness
		// is not used.
		room(iView, "right");
		Gimmick_ChangeView_Deck2_back tToWindow = gimmick<Gimmick_ChangeView_Deck2_back>("ToWindow", iView, 15, -240f, 220f);
		tToWindow.changeViewName = "MiddleLamella1_right_window";
		// Both far porthole pictures watch gimmick 28, the porthole in the window view. Picture 16
		// does so through Gimmick_Model_CheckGimmick, and picture 17 through
		// Gimmick_Model_CheckGimmickOn.
		watcher<Gimmick_Model_CheckGimmick>("PortholeDirtFar", tToWindow.transform, 16, 0f, 0f, true).keyGimmickID = 28;
		watcher<Gimmick_Model_CheckGimmickOn>("PortholeMarksFar_2_3", tToWindow.transform, 17, 0f, 0f, true).keyGimmickID = 28;
		item("MoonStick", iView, 61, 19, -120f, 220f);
		pinkFeather("PinkFeather2", iView, 82, 120f, 220f);
		Gimmick_Tap_Text tPoem = gimmick<Gimmick_Tap_Text>("Poem", iView, 18, 240f, 220f);
		tPoem.text = "壁の詩：「柱の羽根を 左 左 左 左 右 左 右 と撫でよ」";
		tPoem.oneTime = false;

		item("Clock", iView, 19, 1, -240f, 100f);
		gimmick<Gimmick_WoodedBox>("WoodBox", iView, 20, 0f, 100f);
		Gimmick_GetItem_WithKeyItem tVent = gimmick<Gimmick_GetItem_WithKeyItem>("Vent", iView, 21, 240f, 100f);
		tVent.getItemID = 9;
		// The vent's key is a string ID, unlike the integer item IDs used elsewhere, and
		// deleteKeyItem is set alongside it.
		tVent.keyItemID = "doraiba_kansei";
		tVent.deleteKeyItem = true;
		tVent.dontGetMessege = "ねじで留められた通気口だ。中に何か見える。";
		tVent.getSE = SEList.driver_open_kubomi;
		tVent.ungetSE = SEList.SE_TapNoting;
		tVent.getItemSE = SEList.item_get;

		gimmick<Gimmick_OpenSubView>("DiscLock", iView, 22, -240f, -40f).addViewStringID = "MiddleLamella1_right_disclock";
		// The disc box (23) opens after the disc padlock (27) and holds PhotoRight, item 13, which
		// PhotoStandRight in the front view takes.
		item("PhotoRight", box("DiscBox", iView, 23, 27, 120f, -40f), 24, 13, 0f, -120f);
		Gimmick_TappedOpenClose_UseItem tChest = gimmick<Gimmick_TappedOpenClose_UseItem>("Chest", iView, 25, -240f, -160f);
		tChest.checkItemID = 11;
		tChest.lockSE = SEList.locked_door;
		tChest.useItemSE = SEList.kagi_wo_akeru;
		// ChestOpen is assigned before the remote is placed inside it. The remote is item 15, the
		// item that TvNoRemote in the left view checks.
		tChest.openObject = Art("ChestOpen", tChest.transform, 0f, 0f, -1f);
		item("Remote", tChest.openObject.transform, 26, 15, 0f, -110f);
	}

	private static void window(Transform iView)
	{
		// The porthole gets a 200 x 200 box, larger than the default, with its dirty and marked
		// pictures in front at z -1. The name porthole_marks_2_3 matches the disc padlock's {2,
		// 3}.
		GImmick_TapFinish tPorthole = gimmick<GImmick_TapFinish>("Porthole", iView, 28, 0f, 130f, 200f, 200f);
		tPorthole.unFinishObject = Art("porthole_dirty", tPorthole.transform, 0f, 0f, -1f);
		tPorthole.finishObject = Art("porthole_marks_2_3", tPorthole.transform, 0f, 0f, -1f);
		item("MoonStick", iView, 61, 23, -200f, -150f);
		blueFeather("BlueFeather2", iView, 85, 200f, -150f);
	}

	private static void discLock(Transform iView)
	{
		// The array lists the left disc first and the right disc second, in the same order as
		// correctNumbers {2, 3}.
		Gimmick_PadLockWithDisc tLock = watcher<Gimmick_PadLockWithDisc>("DiscPadlock", iView, 27, 0f, 0f, true);
		tLock.correctNumbers = new[] { 2, 3 };
		tLock.inputedNumbers = new InputDisc[] { disc("DiscLeft", tLock.transform, -130f), disc("DiscRight", tLock.transform, 130f) };
		// The set button reacts on press, while the discs themselves are built with TAP.
		InputDiscSetButton tSet = part<InputDiscSetButton>("DiscSet", iView, 0f, -150f, DOWN);
		tSet.mInputedHandler = tLock;
		tSet.tapButtonSE = SEList.switch2;
	}

	private static void back(Transform iView)
	{
		room(iView, "back");
		// Creak is a bare watcher (30) with only a sound set, so it has neither picture nor box.
		Gimmick_OneTime tCreak = watcher<Gimmick_OneTime>("Creak", iView, 30, 0f, 0f);
		tCreak.awakeSE = SEList.SE_hanmokku;
		Gimmick_ChangeView_MiddleLamella2_back tToHole = gimmick<Gimmick_ChangeView_MiddleLamella2_back>("ToHole", iView, 29, -240f, 220f);
		tToHole.changeViewName = "MiddleLamella1_back_hole";
		tToHole.changeview_hole = Art("HoleShadow", tToHole.transform, 0f, 0f, -1f);
		item("TriangleStick", iView, 62, 20, -120f, 220f);
		gimmick<Gimmick_OpenSubView>("NumberLock", iView, 35, 120f, 220f).addViewStringID = "MiddleLamella1_back_diallock";
		gimmick<Gimmick_ChangeView>("ToShelf", iView, 38, 240f, 220f).changeViewName = "MiddleLamella1_back_shelf";

		// The bottle (31) names gimmick 32 with afterOpen set; 32 is the cupboard watcher built
		// next.
		Gimmick_GetItem_After tBottle = gimmick<Gimmick_GetItem_After>("Bottle", iView, 31, -240f, 100f);
		tBottle.getItemID = 7;
		tBottle.getItemSE = SEList.item_get;
		tBottle.gimmickID = 32;
		tBottle.afterOpen = true;
		Gimmick_OpenClose tCupboard = watcher<Gimmick_OpenClose>("Gimmick_032_OpneClose", iView, 32, -120f, 100f, true);
		pictures(tCupboard, "CupboardOpen", "CupboardClosed");
		// The locker (36) opens after the number padlock (46) and holds Oil, item 8.
		item("Oil", box("Locker", iView, 36, 46, 120f, 100f), 37, 8, 0f, -120f);
		HondanaGimmick tShelf = Obj("Bookshelf", iView, 240f, 100f).AddComponent<HondanaGimmick>();
		// The three book pictures sit at x -30, 0 and 30 in the order a, n, g, which is the same
		// order as the shelf view's panels A, N, G.
		tShelf.book = new[] { Art("shelf_book_a", tShelf.transform, -30f), Art("shelf_book_n", tShelf.transform), Art("shelf_book_g", tShelf.transform, 30f) };
		// The far shelf drawer (39) and the shelf view's ShelfDrawer (65) both watch the book lock
		// 64, and both hold a StarStick with gimmick ID 63.
		item("StarStick", box("ShelfDrawerFar", iView, 39, 64, 240f, -20f), 63, 22, 0f, -120f);

		// The panel takes two items, 4 and 6. Item 4 is the Shaft from the clock cabinet in the
		// clock view.
		Gimmick_OpenClose_UseItems tScrews = gimmick<Gimmick_OpenClose_UseItems>("ScrewPanel", iView, 33, -240f, -40f);
		tScrews.checkItemID = 4;
		tScrews.checkItemID2 = 6;
		tScrews.tappedComment = "ねじで留められたパネルだ。";
		tScrews.useSE = SEList.driver_open_kubomi;
		tScrews.unUsedSE = SEList.SE_TapNoting;
		// pictures must run before the handle is placed, since the handle's parent is the
		// openObject that pictures assigns.
		pictures(tScrews, "ScrewPanelOpen", "ScrewPanelClosed");
		item("Handle", tScrews.openObject.transform, 34, 5, 0f, -120f);

		// The rat watcher lists 43, 44 and 45, the IDs that the loop below gives Rat1 to Rat3.
		watcher<Gimmick_Model_RandomGimmickAll>("Rats", iView, 42, 0f, 0f).gimmickIds = new[] { 43, 44, 45 };
		for (int i = 0; i < 3; i++)
		{
			// Rat i stands at x -100 + 100 i. The middle rat (i = 1) sits lower at y -270 and the
			// others at -150, each with an 80 x 80 box.
			gimmick<GImmick_TapDelete>("Rat" + (i + 1), iView, 43 + i, -100f + 100f * i, i == 1 ? -270f : -150f, 80f, 80f).tapSE = SEList.SE_12;
		}
	}

	private static void numberLock(Transform iView)
	{
		// The code {5, 2, 8} matches the digits in the front view's glow picture.
		Gimmick_PadLockWithNumbers tLock = watcher<Gimmick_PadLockWithNumbers>("NumberPadlock", iView, 46, 0f, 0f, true);
		tLock.correctNumbers = new[] { 5, 2, 8 };
		// Only the first dial is a plain InputNumber; the other two are PasswordInputNumber. Each
		// dial has ten marks, so Dial1 uses sprites Dial1_0 to Dial1_9.
		tLock.inputedNumbers = new InputNumber[] { dial<InputNumber>("Dial1", tLock.transform, -150f, 80f, 10), dial<PasswordInputNumber>("Dial2", tLock.transform, 0f, 80f, 10), dial<PasswordInputNumber>("Dial3", tLock.transform, 150f, 80f, 10) };
		// The set button is built by hand rather than with part, because its child "Button" needs
		// PressedTapBehaviour with up and down pictures instead of TapTypeBehaviour.
		InputNumberSetButton tSet = Obj("SetButton", iView, 0f, -180f).AddComponent<InputNumberSetButton>();
		tSet.mInputedHandler = tLock;
		tSet.tapButtonSE = SEList.switch2;
		// Several tappable objects are named "Button", so Host.Look prints this one as
		// "SetButton/Button", and Host.Tap accepts that form.
		PressedTapBehaviour tButton = Button<PressedTapBehaviour>("Button", tSet.transform, 0f, 0f, 160f, 100f);
		tButton.releaseObject = Art("SetButtonUp", tButton.transform, 0f, 0f, -1f);
		tButton.pressedObject = Art("SetButtonDown", tButton.transform, 0f, 0f, -1f);
	}

	private static void hole(Transform iView)
	{
		// scratches_6_7 names the lever lock's code {6, 7}.
		Art("scratches_6_7", iView, -150f, 200f, -1f);
		gimmick<Gimmick_OpenSubView>("LeverLock", iView, 47, 150f, 200f).addViewStringID = "MiddleLamella1_back_leverlock";
		// The lever box (48) opens after the lever padlock (50) and holds Frame, item 14, which
		// the nail in the front view takes.
		item("Frame", box("LeverBox", iView, 48, 50, 150f, 60f), 49, 14, 0f, -120f);
		item("TriangleStick", iView, 62, 24, -150f, -60f);
		blueFeather("BlueFeather3", iView, 86, 0f, -200f);
	}

	private static void leverLock(Transform iView)
	{
		Gimmick_PadLockWithNumbers tLock = watcher<Gimmick_PadLockWithNumbers>("LeverPadlock", iView, 50, 0f, 0f, true);
		tLock.correctNumbers = new[] { 6, 7 };
		PasswordInputNumberAround[] tDials = { dial<PasswordInputNumberAround>("LeverDial1", tLock.transform, -100f, 80f, 10), dial<PasswordInputNumberAround>("LeverDial2", tLock.transform, 100f, 80f, 10) };
		// Only the second dial is marked isLast, as with the last button of the colour lock.
		tDials[1].isLast = true;
		tLock.inputedNumbers = tDials;
		InputNumberSetButtonMove tLever = part<InputNumberSetButtonMove>("Lever", iView, 0f, -150f, DOWN);
		tLever.mInputedHandler = tLock;
		tLever.tapButtonSE = SEList.switch2;
		// The handle picture is offset (60, 7.5) from the lever and becomes its moveSwitch.
		tLever.moveSwitch = Art("LeverHandle", tLever.transform, 60f, 7.5f, -1f);
	}

	private static void shelf(Transform iView)
	{
		// The book lock (64) sits at y 230, above the three panels at y 100.
		Gimmick_Entrance tLock = watcher<Gimmick_Entrance>("BookLock", iView, 64, 0f, 230f, true);
		PanelColor[] tColours = { PanelColor.A, PanelColor.N, PanelColor.G };
		tLock.panelSwitchs = new PanelSwitch[tColours.Length];
		for (int i = 0; i < tColours.Length; i++)
		{
			// Panel i is at x -200 + 200 i and gets its index as num. The lock's panelSwitchs
			// array holds the panels in the same order.
			PanelSwitch tPanel = Obj("Panel" + tColours[i], iView, -200f + 200f * i, 100f).AddComponent<PanelSwitch>();
			tPanel.num = i;
			tPanel.correctColor = tColours[i];
			tPanel.mGimmick_Entrance = tLock;
			tPanel.inputSE = SEList.tansu_nyuuryoku;
			// Each panel's Locator is a bare object at z -2 with no picture or box.
			tPanel.panelLocator = Obj("Locator", tPanel.transform, 0f, 0f, -2f).transform;
			Button<BRMenuButton>("Slot" + tColours[i], tPanel.transform, 0f, 0f, 140f, 160f);
			tLock.panelSwitchs[i] = tPanel;
		}
		item("StarStick", box("ShelfDrawer", iView, 65, 64, 0f, -100f), 63, 26, 0f, -120f);
	}

	private static void left(Transform iView)
	{
		room(iView, "left");
		// The clock door takes item 2 and carries two texts: one for a plain tap and one for using
		// the item.
		Gimmick_ChangeView_CheckItem tClockDoor = gimmick<Gimmick_ChangeView_CheckItem>("ClockDoor", iView, 66, -240f, 220f);
		tClockDoor.changeViewName = "MiddleLamella1_left_clock";
		tClockDoor.keyItemID = 2;
		tClockDoor.tappedComment = "扉に時計の形のくぼみがある。";
		tClockDoor.itemUseComment = "時計をくぼみにはめると、扉が開いた。";
		// The TV gets a 160 x 120 box. Its switch, screen locator and channel locator are children
		// at z 0, -2 and -3.
		Gimmick_TVController tTv = gimmick<Gimmick_TVController>("TV", iView, 67, 0f, 220f, 160f, 120f);
		tTv.tv_switch = Obj("TvSwitch", tTv.transform).AddComponent<Switch>();
		tTv.tv_switch.switch_On = Art("TvOn", tTv.tv_switch.transform, 0f, 0f, -1f);
		tTv.screenLocator = Obj("TvScreen", tTv.transform, 0f, 0f, -2f).transform;
		tTv.channelLocator = Obj("TvChannel", tTv.transform, 60f, 40f, -3f).transform;
		tTv.inputedSE = SEList.switch1;
		// TvNoRemote is shown and checks item 15, the remote from the chest in the right view.
		watcher<Gimmick_Model_CheckItem>("TvNoRemote", iView, 69, 0f, 130f, true).keyItemID = 15;
		Gimmick_Tap_Text tNote = gimmick<Gimmick_Tap_Text>("TvNote", iView, 68, 140f, 220f);
		tNote.text = "メモ：「色の錠は、テレビのチャンネルの小さい順に色を押す」";
		tNote.oneTime = false;
		gimmick<Gimmick_OpenSubView>("ColourLock", iView, 70, 240f, 220f).addViewStringID = "MiddleLamella1_left_colorlock";
		item("BookN", box("ColourBox", iView, 71, 77, 240f, 100f), 72, 17, 0f, -120f);

		gimmick<Gimmick_ChangeView_DeleteItem>("ToHatch", iView, 73, -240f, 100f).changeViewName = "MiddleLamella1_left_hatch";
		// The wall clock frame carries ItemTokei and has no gimmick ID; its tappable child is the
		// 100 x 100 "WallClock" button.
		Button<TapTypeBehaviour>("WallClock", Obj("WallClockFrame", iView, -120f, 100f).AddComponent<ItemTokei>().transform, 0f, 0f, 100f, 100f);
		Gimmick_TappedOpenClose tWardrobe = gimmick<Gimmick_TappedOpenClose>("Wardrobe", iView, 74, -240f, -40f);
		pictures(tWardrobe, "WardrobeOpen", "WardrobeClosed");
		tWardrobe.openSE = tWardrobe.closeSE = SEList.tana_hiraku;
		// The diary goes inside the wardrobe's open picture, so pictures must have run first to
		// set openObject.
		gimmick<Gimmick_Tap_Text>("Diary", tWardrobe.openObject.transform, 96, 0f, -120f).text = "日記：「船長は大砲で壁を破り、海へ逃げたという」";
		Gimmick_Pink_DoorButton tButton = gimmick<Gimmick_Pink_DoorButton>("PinkButton", iView, 75, -100f, -180f);
		pictures(tButton, "PinkButtonOn", "PinkButtonOff");
		tButton.openSE = tButton.closeSE = SEList.switch2;
		Gimmick_TappedOpenClose_CheckGimmick tCupboard = gimmick<Gimmick_TappedOpenClose_CheckGimmick>("PinkCupboard", iView, 76, 120f, -100f);
		// The pink cupboard (76) checks gimmick 75, the pink button just built, and its feather 83
		// goes into the open picture.
		tCupboard.checkGimmickID = 75;
		tCupboard.lockSE = SEList.locked_door;
		pictures(tCupboard, "PinkCupboardOpen", "PinkCupboardClosed");
		pinkFeather("PinkFeather3", tCupboard.openObject.transform, 83, 0f, -120f);
	}

	private static void clock(Transform iView)
	{
		// pictures returns the gimmick it was given, which lets the check of item 2 be set in the
		// same statement. The watcher has no picture of its own, only the two it is given.
		// clock_hands_3 matches the time lock's {3}.
		pictures(watcher<Gimmick_OpenClose_CheckItem>("ClockInRecess", iView, 78, 0f, 220f), "clock_hands_3", "ClockRecessEmpty").checkItemID = 2;
		Gimmick_PadLockWithNumbersTime tLock = watcher<Gimmick_PadLockWithNumbersTime>("TimeLock", iView, 79, -150f, 20f, true);
		tLock.correctNumbers = new[] { 3 };
		// The single dial has 12 marks, with sprites Hour_0 to Hour_11.
		tLock.inputedNumbers = new InputNumber[] { dial<PasswordInputNumberTime>("Hour", tLock.transform, 0f, 0f, 12) };
		// The cover at z -3 lies nearer than the dial's face at -2.
		tLock.closeDisplay = Art("TimeLockCover", tLock.transform, 0f, 0f, -3f);
		tLock.finishSE = SEList.kagi_wo_akeru;
		// ClockCabinet (80) opens after the time lock (79) and holds Shaft, item 4.
		item("Shaft", box("ClockCabinet", iView, 80, 79, 150f, 20f), 87, 4, 0f, -120f);
	}

	private static void colourLock(Transform iView)
	{
		Gimmick_PadLockWithColor tLock = watcher<Gimmick_PadLockWithColor>("ColourPadlock", iView, 77, 0f, 0f, true);
		// The code is three ones, while the buttons' correctCharacter values are "1", "2" and "3",
		// taken from i + 1.
		tLock.correctNumbers = new[] { 1, 1, 1 };
		string[] tColours = { "Red", "Blue", "Yellow" };
		PasswordInputColor[] tButtons = new PasswordInputColor[tColours.Length];
		for (int i = 0; i < tColours.Length; i++)
		{
			// Red, Blue and Yellow sit at x -150, 0 and 150, each with four marks; for example,
			// Red uses Red_0 to Red_3.
			tButtons[i] = dial<PasswordInputColor>(tColours[i], tLock.transform, -150f + 150f * i, 80f, 4);
			tButtons[i].correctCharacter = (i + 1).ToString();
			tButtons[i].tapButtonSE = SEList.switch1;
		}
		tButtons[2].isLast = true;
		tLock.inputedNumbers = tButtons;
		InputColorSetButton tSet = part<InputColorSetButton>("ColourSet", iView, 0f, -150f, DOWN);
		tSet.mInputedHandler = tLock;
		tSet.tapButtonSE = SEList.switch2;
	}

	private static void hatch(Transform iView)
	{
		// Both boards watch the same IDs: 89 as Gimmick_Model_CheckGimmickAll with the LocksShut
		// picture, and 90 as Gimmick_Model_CheckGimmickAllOff with LocksOpen. Both watchers are
		// bare objects, so only their child pictures show.
		Gimmick_Model_CheckGimmickAll tShut = watcher<Gimmick_Model_CheckGimmickAll>("LockBoard", iView, 89, -150f, 230f);
		tShut.gimmickIds = LOCK_IDS;
		Art("LocksShut", tShut.transform);
		Gimmick_Model_CheckGimmickAllOff tOpen = watcher<Gimmick_Model_CheckGimmickAllOff>("LockBoardLit", iView, 90, 150f, 230f);
		tOpen.gimmickIds = LOCK_IDS;
		Art("LocksOpen", tOpen.transform);

		// The holes and their switches come first: a switch starts off in its Awake, before the hatch sets up the holes' saved sticks.
		string[] tShapes = { "Moon", "Triangle", "Diamond", "Star" };
		IronStickHole[] tHoles = new IronStickHole[tShapes.Length];
		for (int i = 0; i < tShapes.Length; i++)
		{
			string tShape = tShapes[i];
			// Hole i is at x -225 + 150 i, which gives -225, -75, 75 and 225.
			IronStickHole tHole = Obj(tShape + "HoleFrame", iView, -225f + 150f * i, 100f).AddComponent<IronStickHole>();
			// The type is cast from the loop index, so the order of tShapes decides which
			// IronStickType each hole gets.
			tHole.ironStickType = (IronStickHole.IronStickType)i;
			tHole.ironStickSwitch = Obj(tShape + "Stick", tHole.transform).AddComponent<Switch>();
			tHole.ironStickSwitch.switch_On = Art(tShape + "StickIn", tHole.ironStickSwitch.transform, 0f, 0f, -2f);
			// Each hole's tappable part is a 120 x 120 BRMenuButton named after the shape, for
			// example "MoonHole".
			Button<BRMenuButton>(tShape + "Hole", tHole.transform, 0f, 0f, 120f, 120f);
			tHoles[i] = tHole;
		}

		// The hatch is linked to the holes both ways: it receives the holes array, and each hole
		// receives the hatch in the loop below.
		Gimmick_Hold3Entrance tHatch = watcher<Gimmick_Hold3Entrance>("Hatch", iView, 88, 0f, -60f);
		tHatch.checkChangeViewName = "MiddleLamella1_left_hold";
		tHatch.text = "鉄棒が抜け落ちてしまった。穴の形に合っていないようだ。";
		pictures(tHatch, "HatchOpen", "HatchClosed");
		// The range button lies inside the open picture, so pictures must run before it.
		Button<TapTypeBehaviour>("ChangeViewRange", tHatch.openObject.transform, 0f, -90f, 200f, 100f);
		tHatch.ironStickHoles = tHoles;
		foreach (IronStickHole tHole in tHoles)
		{
			tHole.gimmick_Hold3Entrance = tHatch;
		}
	}

	private static void hold(Transform iView)
	{
		// The cannon (91) takes item 10 and has a 160 x 120 box.
		Gimmick_UseItem_taihou tCannon = gimmick<Gimmick_UseItem_taihou>("Cannon", iView, 91, -150f, -40f, 160f, 120f);
		tCannon.useItemID = 10;
		tCannon.tappedComment = "導火線のついた大砲だ。火があれば…";
		tCannon.unUsedItemSE = SEList.SE_TapNoting;
		tCannon.tapObj = Art("FuseMark", tCannon.transform, 0f, 0f, -1f);
		// The fuse and the blast are placed on the view rather than on the cannon. The blast sits
		// at the cannon's own point and, at z -5, is the nearest picture in this view.
		tCannon.fuse = Art("Fuse", iView, -150f, 40f, -1f);
		tCannon.parentObj = iView.gameObject;
		tCannon.taihou = Art("Blast", iView, -150f, -40f, -5f);
		tCannon.taihou.AddComponent<TaihouEffect>();
		// The blast is deactivated after its parts are added, so it starts hidden.
		tCannon.taihou.SetActive(false);

		// The hull (93) reacts on press and checks the cannon, 91. The exit hole inside HullHole
		// changes the scene to ENDING.
		Gimmick_OpenClose_CheckGimmick tHull = gimmick<Gimmick_OpenClose_CheckGimmick>("Hull", iView, 93, 150f, 150f, 160f, 100f, DOWN);
		tHull.checkGimmickID = 91;
		tHull.lockSE = SEList.SE_TapNoting;
		pictures(tHull, "HullHole", "HullIntact");
		gimmick<Gimmick_ChangeScene>("ExitHole", tHull.openObject.transform, 94, 0f, -130f, 120f, 100f).changeScene = Scene.ENDING;
		// The barricade (92) also checks 91 and stands at the hull's point (150, 150), shown with
		// its own picture.
		watcher<Gimmick_Destroy_CheckGimmick>("Barricade", iView, 92, 150f, 150f, true).checkGimmickID = 91;
		// The door is a second way to ENDING, keyed by the string item ID set below.
		Gimmick_ChangeScene_UseItem tDoor = gimmick<Gimmick_ChangeScene_UseItem>("ExitDoor", iView, 95, 150f, -180f, 140f, 120f);
		tDoor.keyItemStringID = "Lamp_refuel";
		tDoor.changeScene = Scene.ENDING;
	}

	#endregion

	#region parts

	/// <summary>A tappable gimmick of the level: a picture with a box, hearing a tap (or a press with DOWN).</summary>
	private static T gimmick<T>(string iName, Transform iParent, int iID, float iX, float iY, float iWidth = 100f, float iHeight = 100f, TapTypeBehaviour.ReactionType iReaction = TapTypeBehaviour.ReactionType.TAP) where T : GimmickController_Base
	{
		// The picture, box and TapTypeBehaviour come from Parts.Button, and the gimmick is added
		// to the same object and given its ID. Without size arguments, the box is 100 x 100 with
		// TAP.
		TapTypeBehaviour tTap = Button<TapTypeBehaviour>(iName, iParent, iX, iY, iWidth, iHeight);
		tTap.reactionType = iReaction;
		T tGimmick = tTap.gameObject.AddComponent<T>();
		tGimmick.id = iID;
		return tGimmick;
	}

	/// <summary>A gimmick that is not tapped itself: it watches, opens or takes what its parts hear (a picture when it shows).</summary>
	private static T watcher<T>(string iName, Transform iParent, int iID, float iX, float iY, bool iShows = false) where T : GimmickController_Base
	{
		// With iShows set, the watcher is a picture at z -1; otherwise it is a bare object at z 0.
		// Neither form gets a box here.
		T tGimmick = (iShows ? Art(iName, iParent, iX, iY, -1f) : Obj(iName, iParent, iX, iY)).AddComponent<T>();
		tGimmick.id = iID;
		return tGimmick;
	}

	private static void item(string iName, Transform iParent, int iID, int iItemID, float iX, float iY)
	{
		// iID is the gimmick's ID and iItemID the item it gives: for example, Battery is gimmick 3
		// giving item 3, and PhotoLeft is gimmick 55 giving item 12. Every item gets an 80 x 80
		// box.
		Gimmick_GetItem tItem = gimmick<Gimmick_GetItem>(iName, iParent, iID, iX, iY, 80f, 80f);
		tItem.getItemID = iItemID;
		tItem.getItemSE = SEList.item_get;
	}

	private static T pictures<T>(T iGimmick, string iOpen, string iClose) where T : Gimmick_OpenClose
	{
		// Both pictures are children of the gimmick at z -1. Callers that place things in
		// openObject depend on this having run first.
		iGimmick.openObject = Art(iOpen, iGimmick.transform, 0f, 0f, -1f);
		iGimmick.closeObject = Art(iClose, iGimmick.transform, 0f, 0f, -1f);
		return iGimmick;
	}

	/// <summary>A box that opens once the gimmick it watches is finished; what it holds is placed in the returned open picture.</summary>
	private static Transform box(string iName, Transform iView, int iID, int iCheckID, float iX, float iY)
	{
		// Boxes react on press and use the locked_door sound as lockSE.
		Gimmick_OpenClose_CheckGimmick tBox = gimmick<Gimmick_OpenClose_CheckGimmick>(iName, iView, iID, iX, iY, 100f, 100f, DOWN);
		tBox.checkGimmickID = iCheckID;
		tBox.lockSE = SEList.locked_door;
		// Picture names are the box name plus "Open" or "Closed", for example "LockerOpen" and
		// "LockerClosed".
		return pictures(tBox, iName + "Open", iName + "Closed").openObject.transform;
	}

	/// <summary>A stand that shows its half of the photo once the half is put in.</summary>
	private static void photoStand(string iName, Transform iView, int iID, int iItemID, float iX, string iPhoto)
	{
		// Every stand sits in the bottom row at y -140, and its only picture is the open one.
		Gimmick_OpenClose_UseItem tStand = gimmick<Gimmick_OpenClose_UseItem>(iName, iView, iID, iX, -140f);
		tStand.checkItemID = iItemID;
		tStand.tappedComment = "写真立てだ。写真が半分ずつ入るようだ。";
		tStand.useSE = SEList.SE_3;
		tStand.unUsedSE = SEList.SE_TapNoting;
		tStand.openObject = Art(iPhoto, tStand.transform, 0f, 0f, -1f);
	}

	/// <summary>A ButtonGroup part of a lock with its "Button" (the name the scripts listen for).</summary>
	private static T part<T>(string iName, Transform iParent, float iX, float iY, TapTypeBehaviour.ReactionType iReaction) where T : ButtonGroup
	{
		T tPart = Obj(iName, iParent, iX, iY).AddComponent<T>();
		// The child is always named "Button", with a 120 x 120 box and the caller's reaction.
		Button<TapTypeBehaviour>("Button", tPart.transform, 0f, 0f, 120f, 120f).reactionType = iReaction;
		return tPart;
	}

	/// <summary>A dial of a lock: a press turns it to its next mark, shown by the face's picture.</summary>
	private static T dial<T>(string iName, Transform iParent, float iX, float iY, int iMarks) where T : InputNumber
	{
		T tDial = part<T>(iName, iParent, iX, iY, DOWN);
		// Loads one sprite per mark, named after the dial plus the mark index: with iMarks 12,
		// "Hour" gets Hour_0 to Hour_11. The face picture sits at z -2.
		tDial.numberMark = Enumerable.Range(0, iMarks).Select(i => Engine.Sprite(iName + "_" + i)).ToArray();
		tDial.numer_front = Art(iName + "Face", tDial.transform, 0f, 0f, -2f);
		return tDial;
	}

	private static InputDisc disc(string iName, Transform iParent, float iX)
	{
		// Discs react to TAP, unlike dials, which are built with DOWN, and have discNumberMax set
		// to 4.
		DiscInputNumber tDisc = part<DiscInputNumber>(iName, iParent, iX, 80f, TapTypeBehaviour.ReactionType.TAP);
		tDisc.discNumberMax = 4;
		tDisc.tapButtonSE = SEList.DiallockMove;
		tDisc.disc = Art(iName + "Face", tDisc.transform, 0f, 0f, -2f);
		return tDisc;
	}

	/// <summary>The room's four pictures for light and curtain.</summary>
	private static ViewBrightness room(Transform iView, string iSide)
	{
		// The room root sits at z 9, behind the gimmicks at 0 and below. Its four pictures are
		// named after the side with _dim, _dark_curtain, _bright and _bright_curtain.
		ViewBrightness tRoom = Obj("Room_" + iSide, iView, 0f, 0f, 9f).AddComponent<ViewBrightness>();
		tRoom.lightOFF_CurtainOFF = Art("Room_" + iSide + "_dim", tRoom.transform);
		tRoom.lightOFF_CurtainON = Art("Room_" + iSide + "_dark_curtain", tRoom.transform);
		tRoom.lightON_CurtainOFF = Art("Room_" + iSide + "_bright", tRoom.transform);
		tRoom.lightON_CurtainON = Art("Room_" + iSide + "_bright_curtain", tRoom.transform);
		return tRoom;
	}

	private static void pinkFeather(string iName, Transform iParent, int iID, float iX, float iY)
	{
		GImmick_TapKeyFeather tFeather = gimmick<GImmick_TapKeyFeather>(iName, iParent, iID, iX, iY, 80f, 80f);
		tFeather.tapSE = SEList.crystal;
		// Pink and blue feathers differ only in their gimmick class; both get the crystal sound
		// and the same parts.
		tFeather.SparkleRising = featherParts(tFeather.transform);
	}

	private static void blueFeather(string iName, Transform iParent, int iID, float iX, float iY)
	{
		GImmick_TapKeyFeatherBlue tFeather = gimmick<GImmick_TapKeyFeatherBlue>(iName, iParent, iID, iX, iY, 80f, 80f);
		tFeather.tapSE = SEList.crystal;
		tFeather.SparkleRising = featherParts(tFeather.transform);
	}

	/// <summary>The feather's picture and tap range, which the script finds by name, and its sparkle.</summary>
	private static GameObject featherParts(Transform iFeather)
	{
		// TapLange is a bare object that keeps this name, since the script looks it up by name.
		// The sparkle picture at z -2 is returned for SparkleRising.
		Art("key_feather", iFeather, 0f, 0f, -1f);
		Obj("TapLange", iFeather);
		return Art("SparkleRising", iFeather, 0f, 0f, -2f);
	}

	#endregion
}
