using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Parts;

/// <summary>Padlocks, order puzzles and feathers, with a level the test lays out.</summary>
public class PuzzleTests : GameTest
{
	private const string FRONT_ID = "MiddleLamella1_front";
	private const string DIAL_ID = "MiddleLamella1_back_diallock";
	private const string DIAL = "View_MiddleLamella1_back_diallock(Clone)";
	private const TapTypeBehaviour.ReactionType DOWN = TapTypeBehaviour.ReactionType.DOWN;
	private const TapTypeBehaviour.ReactionType TAP = TapTypeBehaviour.ReactionType.TAP;

	private static bool Finished(int iID)
	{
		return Gimmicks.GetInstance().GetGimmick(iID).isFinish();
	}

	/// <summary>A part of a puzzle: a button group with a "Button" to tap or press.</summary>
	private static T Part<T>(string iName, Transform iParent, float iX, float iY, TapTypeBehaviour.ReactionType iReaction) where T : ButtonGroup
	{
		T tPart = Obj(iName, iParent, iX, iY).AddComponent<T>();
		Button<TapTypeBehaviour>("Button", tPart.transform, 0f, 0f, 80f, 80f).reactionType = iReaction;
		return tPart;
	}

	/// <summary>A number dial of a lock, marks 0 to 9, turned by a press.</summary>
	private static T Dial<T>(Transform iParent, float iX) where T : InputNumber
	{
		T tDial = Part<T>("Dial", iParent, iX, 0f, DOWN);
		tDial.numberMark = Enumerable.Range(0, 10).Select(i => Engine.Sprite("Number" + i)).ToArray();
		tDial.numer_front = Art("Front", tDial.transform);
		return tDial;
	}

	/// <summary>Taps, or presses, the object where it stands, iTimes over.</summary>
	private static void TapAt(Component iTarget, int iTimes = 1)
	{
		for (int i = 0; i < iTimes; i++)
		{
			Vector3 tPosition = iTarget.transform.position;
			Host.Click(tPosition.x + 320f, tPosition.y + 480f);
		}
	}

	/// <summary>The front view opens the lock's view as a sub view.</summary>
	private static void StartWithLock(Action<Transform> iLock)
	{
		Start("MAIN", () =>
		{
			Layout(FRONT_ID, v => Gimmick<Gimmick_OpenSubView>(v, 20, 0f, 0f).addViewStringID = DIAL_ID);
			Layout(DIAL_ID, iLock);
		});
		Host.Tap("Gimmick_020");
		Host.Wait(0.1f);
	}

	[Fact]
	public void J18_TheRightNumbersOpenTheNumberLockAndCloseItsSubView()
	{
		InputNumber[] tDials = null;
		InputNumberSetButton tSet = null;
		StartWithLock(v =>
		{
			Gimmick_PadLockWithNumbers tLock = Gimmick<Gimmick_PadLockWithNumbers>(v, 90, 0f, 200f);
			tLock.correctNumbers = new[] { 1, 2, 0 };
			tDials = new InputNumber[] { Dial<PasswordInputNumber>(tLock.transform, -150f), Dial<PasswordInputNumber>(tLock.transform, 0f), Dial<PasswordInputNumber>(tLock.transform, 150f) };
			tLock.inputedNumbers = tDials;
			tSet = Part<InputNumberSetButton>("SetButton", v, 0f, -200f, DOWN);
			tSet.mInputedHandler = tLock;
		});
		TapAt(tDials[0]);
		TapAt(tSet);
		Assert.False(Finished(90));
		TapAt(tDials[1], 2);
		TapAt(tSet);
		Assert.True(Finished(90));
		Assert.Equal(1, Logged("PlaySE Sounds/se_jingle"));
		Host.Wait(0.1f);
		Assert.False(Shows(DIAL));
	}

	[Fact]
	public void ANumberDialWrapsAroundAndTheAroundLockWantsItsLastDialLast()
	{
		PasswordInputNumberAround[] tDials = null;
		InputNumberSetButtonMove tSet = null;
		StartWithLock(v =>
		{
			Gimmick_PadLockWithNumbers tLock = Gimmick<Gimmick_PadLockWithNumbers>(v, 90, 0f, 200f);
			tLock.correctNumbers = new[] { 1, 1 };
			tDials = new[] { Dial<PasswordInputNumberAround>(tLock.transform, -150f), Dial<PasswordInputNumberAround>(tLock.transform, 150f) };
			tDials[1].isLast = true;
			tLock.inputedNumbers = tDials;
			tSet = Part<InputNumberSetButtonMove>("SetButton", v, 0f, -200f, DOWN);
			tSet.mInputedHandler = tLock;
			tSet.moveSwitch = Art("Lever", tSet.transform);
		});
		TapAt(tDials[0], 11);
		Assert.Equal(1, tDials[0].getNumber());
		Assert.Equal("Number1", tDials[0].numer_front.GetComponent<SpriteRenderer>().sprite.name);
		TapAt(tDials[1]);
		TapAt(tDials[0], 10);
		TapAt(tSet);
		Assert.False(Finished(90));
		Assert.Equal(-10f, tSet.moveSwitch.transform.localPosition.y);
		Host.Wait(0.2f);
		Assert.Equal(7.5f, tSet.moveSwitch.transform.localPosition.y);
		TapAt(tDials[1], 10);
		TapAt(tSet);
		Assert.True(Finished(90));
	}

	[Fact]
	public void TheTimeColourDiscAndSwitchLocksOpenOnlyToTheirCode()
	{
		InputNumber tTimeDial = null;
		PasswordInputColor[] tColours = null;
		InputColorSetButton tColourSet = null;
		InputDisc[] tDiscs = null;
		InputDiscSetButton tDiscSet = null;
		Transform tSwitches = null;
		StartWithLock(v =>
		{
			Gimmick_PadLockWithNumbersTime tTime = Gimmick<Gimmick_PadLockWithNumbersTime>(v, 91, -250f, 250f);
			tTime.correctNumbers = new[] { 2 };
			tTimeDial = Dial<PasswordInputNumberTime>(tTime.transform, 0f);
			tTime.inputedNumbers = new[] { tTimeDial };
			tTime.closeDisplay = Art("TimeCover", tTime.transform);
			tTime.finishSE = SEList.SE_13;

			Gimmick_PadLockWithColor tColour = Gimmick<Gimmick_PadLockWithColor>(v, 92, 0f, 250f);
			tColour.correctNumbers = new[] { 1, 1, 1 };
			tColours = new[] { "1", "2", "3" }.Select((c, i) => Dial<PasswordInputColor>(tColour.transform, -150f + 150f * i)).ToArray();
			for (int i = 0; i < 3; i++)
			{
				tColours[i].correctCharacter = (i + 1).ToString();
			}
			tColours[2].isLast = true;
			tColour.inputedNumbers = tColours;
			tColourSet = Part<InputColorSetButton>("ColourSet", tColour.transform, 250f, 0f, DOWN);
			tColourSet.mInputedHandler = tColour;

			Gimmick_PadLockWithDisc tDisc = Gimmick<Gimmick_PadLockWithDisc>(v, 93, 0f, 100f);
			tDisc.correctNumbers = new[] { 2, 0 };
			tDiscs = new InputDisc[] { Part<DiscInputNumber>("Disc", tDisc.transform, -150f, -120f, TAP), Part<DiscInputNumber>("Disc", tDisc.transform, 0f, -120f, TAP) };
			foreach (InputDisc tOne in tDiscs)
			{
				tOne.discNumberMax = 4;
				((DiscInputNumber)tOne).tapButtonSE = SEList.SE_14;
				tOne.disc = Art("DiscFace", tOne.transform);
			}
			tDisc.inputedNumbers = tDiscs;
			tDiscSet = Part<InputDiscSetButton>("DiscSet", tDisc.transform, 150f, -120f, DOWN);
			tDiscSet.mInputedHandler = tDisc;

			Gimmick_PadlockWithPassword tPassword = Gimmick<Gimmick_PadlockWithPassword>(v, 94, 0f, -150f);
			tPassword.correctNumbers = new[] { 1, 4 };
			tSwitches = Obj("Numbers", tPassword.transform, -250f, -100f).transform;
			for (int i = 0; i < 10; i++)
			{
				TapTypeBehaviour tKey = Button<TapTypeBehaviour>(string.Format("Number_{0:000}", i), tSwitches, 55f * i, 0f, 50f, 50f);
				tKey.reactionType = DOWN;
				tKey.gameObject.AddComponent<Switch>().switch_On = Art("On", tKey.transform);
			}
		});

		TapAt(tTimeDial);
		Assert.True(Shows("TimeCover"));
		TapAt(tTimeDial);
		Assert.False(Shows("TimeCover"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_13"));
		Assert.False(Finished(91));
		Host.Wait(0.7f);
		Assert.True(Finished(91));

		TapAt(tDiscSet);
		Assert.False(Finished(93));
		TapAt(tDiscs[0], 6);
		Assert.Equal(2, tDiscs[0].getNumber());
		TapAt(tDiscSet);
		Assert.True(Finished(93));
		Assert.Equal(6, Logged("PlaySE Sounds/SE_14"));

		Menu_ItemSlot.getInstamce().addItem("PhotoFrame");
		TapAt(tSwitches.GetChild(1));
		TapAt(tSwitches.GetChild(2));
		TapAt(tSwitches.GetChild(4));
		Assert.False(Finished(94));
		TapAt(tSwitches.GetChild(2));
		Assert.True(Finished(94));
		Assert.Null(Menu_ItemSlot.getInstamce().getItemSlot(1).getItem());

		TapAt(tColours[1]);
		TapAt(tColours[0]);
		TapAt(tColours[2]);
		TapAt(tColourSet);
		Assert.False(Finished(92));
		foreach (PasswordInputColor tColour in tColours)
		{
			TapAt(tColour, 10);
		}
		TapAt(tColourSet);
		Assert.True(Finished(92));
		Host.Wait(0.1f);
		Assert.False(Shows(DIAL));
	}

	[Fact]
	public void J19_TheDrawersInTheOrderWestDropTheKeyAndAWrongStepStartsAgain()
	{
		StartWithLock(v =>
		{
			string[] tLetters = { "W", "E", "S", "T" };
			for (int i = 0; i < tLetters.Length; i++)
			{
				Gimmick_Hold2_Drawer tDrawer = Gimmick<Gimmick_Hold2_Drawer>(v, 95 + i, -240f + 160f * i, 200f);
				tDrawer.correctCharacter = tLetters[i];
				tDrawer.closeObject = Art("Drawer" + tLetters[i], tDrawer.transform);
			}
			Art("BarredKey", v).AddComponent<DrawerGimmickCorrect>();
		});
		Assert.False(Shows("BarredKey"));
		foreach (string tDrawer in new[] { "Gimmick_095", "Gimmick_096", "Gimmick_098", "Gimmick_095", "Gimmick_096", "Gimmick_097" })
		{
			Host.Tap(tDrawer);
		}
		Host.Wait(1.1f);
		Assert.False(Finished(58));
		Host.Tap("Gimmick_098");
		Host.Wait(1.1f);
		Assert.True(Finished(58));
		Assert.True(Shows("BarredKey"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_17"));
	}

	[Fact]
	public void TheFeatherPanelWantsItsSequenceAndAWrongStepStartsAgain()
	{
		HanePanelSwitch[] tPanels = new HanePanelSwitch[2];
		StartWithLock(v =>
		{
			HaneGimmickManager tManager = Gimmick<HaneGimmickManager>(v, 99, 0f, 350f);
			for (int i = 0; i < 2; i++)
			{
				tPanels[i] = Obj("HanePanel", v, -100f + 200f * i, 0f).AddComponent<HanePanelSwitch>();
				tPanels[i].correctCharacter = (i + 1).ToString();
				tPanels[i].mHaneGimmickManager = tManager;
				tPanels[i].button = Art("Lit", tPanels[i].transform);
				Button<BRMenuButton>("Panel", tPanels[i].transform, 0f, 0f, 150f, 150f);
			}
		});
		foreach (int tPanel in new[] { 0, 1, 0, 0, 0, 0, 1, 0 })
		{
			TapAt(tPanels[tPanel]);
		}
		Assert.False(Finished(99));
		TapAt(tPanels[1]);
		Assert.True(Finished(99));
		Assert.Equal(1, Logged("PlaySE Sounds/se_jingle"));
	}

	[Fact]
	public void ThePanelsTakeTheirBooksAndKeepThemAcrossARestart()
	{
		Action tLevel = () => Layout(FRONT_ID, v =>
		{
			Gimmick_Entrance tEntrance = Gimmick<Gimmick_Entrance>(v, 100, 0f, 350f);
			PanelColor[] tColours = { PanelColor.A, PanelColor.N, PanelColor.G };
			tEntrance.panelSwitchs = new PanelSwitch[3];
			for (int i = 0; i < 3; i++)
			{
				PanelSwitch tPanel = Obj("Panel" + tColours[i], v, -200f + 200f * i, 100f).AddComponent<PanelSwitch>();
				tPanel.num = i;
				tPanel.correctColor = tColours[i];
				tPanel.mGimmick_Entrance = tEntrance;
				tPanel.panelLocator = Obj("Locator", tPanel.transform).transform;
				Button<BRMenuButton>("Shelf" + tColours[i], tPanel.transform, 0f, 0f, 150f, 150f);
				tEntrance.panelSwitchs[i] = tPanel;
			}
			HondanaGimmick tShelf = Obj("Hondana", v).AddComponent<HondanaGimmick>();
			tShelf.book = new[] { Art("BookOnShelfA", tShelf.transform), Art("BookOnShelfN", tShelf.transform), Art("BookOnShelfG", tShelf.transform) };
		});
		Start("MAIN", tLevel);
		Menu_ItemSlot tBar = Menu_ItemSlot.getInstamce();
		foreach (string tBook in new[] { "book_n", "book_a", "book_g" })
		{
			tBar.addItem(tBook);
		}
		Host.Click(55f, 60f);
		Host.Tap("ShelfA");
		Assert.True(Shows("book_n(Clone)"));
		Host.Tap("ShelfA");
		Assert.False(Shows("book_n(Clone)"));
		Assert.Equal("book_n", tBar.getItemSlot(3).getItem().getStringID());
		foreach (string tShelf in new[] { "ShelfA", "ShelfG", "ShelfN" })
		{
			Host.Click(55f, 60f);
			Host.Tap(tShelf);
		}
		Assert.True(Finished(100));

		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.True(Shows("book_a(Clone)") && Shows("book_n(Clone)") && Shows("book_g(Clone)"));
		Assert.True(Shows("BookOnShelfA") && Shows("BookOnShelfN") && Shows("BookOnShelfG"));
		Assert.Null(Menu_ItemSlot.getInstamce().getItemSlot(1).getItem());
	}

	[Fact]
	public void TheIronSticksOpenTheHatchAndOnlyTheRightPlacesLetYouThrough()
	{
		Action tLevel = () => Layout(FRONT_ID, v =>
		{
			Gimmick_Hold3Entrance tHatch = Gimmick<Gimmick_Hold3Entrance>(v, 57, 0f, 350f);
			tHatch.checkChangeViewName = DIAL_ID;
			tHatch.text = "鉄棒が落ちた。";
			tHatch.openObject = Art("HatchOpen", tHatch.transform);
			Button<TapTypeBehaviour>("ChangeViewRange", tHatch.openObject.transform, 0f, -100f, 200f, 80f);
			IronStickHole.IronStickType[] tTypes = { IronStickHole.IronStickType.MOON, IronStickHole.IronStickType.TRIANGLE, IronStickHole.IronStickType.DIAMOND, IronStickHole.IronStickType.STAR };
			tHatch.ironStickHoles = new IronStickHole[4];
			for (int i = 0; i < 4; i++)
			{
				IronStickHole tHole = Obj("Hole" + tTypes[i], v, -240f + 160f * i, 0f).AddComponent<IronStickHole>();
				tHole.ironStickType = tTypes[i];
				tHole.gimmick_Hold3Entrance = tHatch;
				tHole.ironStickSwitch = Obj("Stick", tHole.transform).AddComponent<Switch>();
				tHole.ironStickSwitch.switch_On = Art("StickIn", tHole.ironStickSwitch.transform);
				Button<BRMenuButton>("Hole" + tTypes[i] + "Button", tHole.transform, 0f, 0f, 120f, 120f);
				tHatch.ironStickHoles[i] = tHole;
			}
		});
		Start("MAIN", tLevel);
		Menu_ItemSlot tBar = Menu_ItemSlot.getInstamce();
		string[] tSticks = { "IronStick_moon", "IronStick_triangle", "IronStick_star", "IronStick_diamond_zoom" };
		Action<string[]> tPlace = iHoles =>
		{
			foreach (string tHole in iHoles)
			{
				Host.Click(55f, 60f);
				Host.Tap(tHole + "Button");
			}
		};
		foreach (string tStick in tSticks)
		{
			tBar.addItem(tStick);
		}
		tPlace(new[] { "HoleMOON", "HoleTRIANGLE", "HoleDIAMOND" });
		Assert.False(Shows("HatchOpen"));
		tPlace(new[] { "HoleSTAR" });
		Assert.True(Shows("HatchOpen"));
		Host.Tap("ChangeViewRange");
		Assert.False(Shows("HatchOpen"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_tetsubo_ga_ochiru"));
		Assert.Equal(tSticks, Enumerable.Range(1, 4).Select(i => tBar.getItemSlot(i).getItem().getStringID()));
		Host.Tap("TextBack");

		tPlace(new[] { "HoleMOON", "HoleTRIANGLE", "HoleSTAR", "HoleDIAMOND" });
		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.True(Shows("HatchOpen"));
		Host.Tap("ChangeViewRange");
		Host.Wait(3f);
		Assert.True(Shows(DIAL));
	}

	[Fact]
	public void J20_FeathersFlyToTheirIconsCountUpAndTheLastOneGivesTheFanfare()
	{
		Action tLevel = () => Layout(FRONT_ID, v =>
		{
			for (int i = 0; i < 3; i++)
			{
				GImmick_TapKeyFeather tFeather = Gimmick<GImmick_TapKeyFeather>(v, 81 + i, -200f + 200f * i, 0f);
				Art("key_feather", tFeather.transform);
				Art("TapLange", tFeather.transform);
				tFeather.SparkleRising = Art("Sparkle", tFeather.transform);
			}
		});
		Start("MAIN", tLevel);
		Host.Tap("Gimmick_081");
		Assert.Equal(1, PlayerPrefs.GetInt("PINKWINDVALUE", 0));
		Assert.False(Shows("PinkWindIcon1"));
		Host.Wait(2.3f);
		Assert.True(Shows("PinkWindIcon1"));
		Assert.Equal(1, Logged("PlaySE Sounds/item_get"));
		Host.Wait(1f);
		Assert.False(Shows("Gimmick_081"));
		Host.Tap("Gimmick_082");
		Host.Wait(2.5f);
		Host.Tap("Gimmick_083");
		Host.Wait(3f);
		Assert.Equal(1, Logged("PlaySE Sounds/hane_get"));
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IN));

		Restart("MAIN", tLevel);
		Host.Wait(0.1f);
		Assert.True(Shows("PinkWindIcon3") && !Shows("Gimmick_082"));
	}

	[Fact]
	public void BlueRoomFeathersCountUnderTheirOwnKey()
	{
		Start("MAIN", () => Layout(FRONT_ID, v =>
		{
			GImmick_TapKeyFeatherBlue tFeather = Gimmick<GImmick_TapKeyFeatherBlue>(v, 84, 0f, 0f);
			Art("key_feather", tFeather.transform);
			Art("TapLange", tFeather.transform);
			tFeather.SparkleRising = Art("Sparkle", tFeather.transform);
		}));
		Host.Tap("Gimmick_084");
		Host.Wait(2.3f);
		Assert.True(Shows("BlueWindIcon1") && !Shows("PinkWindIcon1"));
		Assert.Equal(1, PlayerPrefs.GetInt("BLUEWINDVALUE", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("PINKWINDVALUE", 0));
	}
}
