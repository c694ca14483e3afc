/*
 * The scenes, as the engine's editor would hold them: only what the scene's scripts reference,
 * wired as the inspector would, created in dependency order (SaveData, managers, then their
 * users), which is the order Awake follows. Art is a blank placeholder.
 */
using System;
using System.IO;
using UnityEngine;
using static Parts;

public static class Scenes
{
	/// <summary>The gimmick whose finish means the curtain is drawn (level design).</summary>
	public const int CURTAIN_GIMMICK_ID = 40;

	/// <summary>The debug button's jump: its gimmick id and the view it shows (level design).</summary>
	public const int DEBUG_GIMMICK_ID = 100;
	public const string DEBUG_VIEW = "MiddleLamella1_left_hold";

	public static void Register()
	{
		// Splash, ProjectLogo and GoodADSample are registered by literal name. The other four take
		// the names of their Scene members, so renaming a member renames its scene.
		Engine.AddScene("Splash", splash);
		Engine.AddScene("ProjectLogo", projectLogo);
		Engine.AddScene(Scene.TITLE.ToString(), title);
		Engine.AddScene(Scene.OPENING.ToString(), opening);
		Engine.AddScene(Scene.MAIN.ToString(), main);
		Engine.AddScene(Scene.ENDING.ToString(), ending);
		Engine.AddScene("GoodADSample", goodADSample);
	}

	/// <summary>What every scene holds.</summary>
	private static void common()
	{
		// The camera sits at z -1000, so an object with lower z is nearer the camera and shows in
		// front of those with higher z.
		Obj("Main Camera", null, 0f, 0f, -1000f).AddComponent<Camera>();
		Obj("SaveData").AddComponent<SaveData>();
		Obj("SoundManager").AddComponent<SoundManager>();
		Obj("TransitionManager").AddComponent<TransitionManager>();
		Obj("SceneManager").AddComponent<SceneManager>();
		Obj("TouchHandler").AddComponent<TouchHandler>();
	}

	private static void splash()
	{
		common();
		Obj("Scene_Splash").AddComponent<Scene_Splash>();
	}

	private static void projectLogo()
	{
		common();
		Obj("UI_Manager").AddComponent<UI_Manager>();
		Obj("Scene_ProjectLogo").AddComponent<Scene_ProjectLogo>();
	}

	private static void title()
	{
		common();
		// The title scene is the only one here that creates a DLManager.
		Obj("DLManager").AddComponent<DLManager>();
		Obj("Scene_Title").AddComponent<Scene_Title>();
		Menu_Title tMenu = Obj("Menu_Title").AddComponent<Menu_Title>();
		Transform tRoot = tMenu.transform;

		BRMenuButton tStart = Button<BRMenuButton>("btn_start", tRoot, 0f, -100f, 300f, 80f);
		// top_continue is a child of the start button and top_continue_nodata is a child of
		// top_continue, so hiding top_continue also hides the no-data picture.
		tMenu.top_continue = Art("top_continue", tStart.transform, 0f, 0f, -1f);
		Art("top_continue_nodata", tMenu.top_continue.transform, 0f, 0f, -1f);
		Button<BRMenuButton>("btn_reset", tRoot, 0f, -200f, 300f, 80f);
		Button<BRMenuButton>("btn_help", tRoot, -150f, -320f, 200f, 80f);
		Button<BRMenuButton>("btn_option", tRoot, 150f, -320f, 200f, 80f);

		// The reset, help and option panels each cover the whole 640 by 960 screen at z -10; the
		// download panel at -20 sits in front of all three.
		tMenu.resetMenu = Panel("resetMenu", tRoot, 0f, 0f, 640f, 960f, -10f);
		Button<BR_Button>("reset_ok", tMenu.resetMenu.transform, -120f, -100f, 200f, 80f);
		Button<BR_Button>("reset_no", tMenu.resetMenu.transform, 120f, -100f, 200f, 80f);

		tMenu.helpMenu = Panel("helpMenu", tRoot, 0f, 0f, 640f, 960f, -10f);
		Button<BR_Button>("help_close", tMenu.helpMenu.transform, 0f, -350f, 200f, 80f);

		tMenu.optionMenu = Panel("optionMenu", tRoot, 0f, 0f, 640f, 960f, -10f);
		Transform tOption = tMenu.optionMenu.transform;
		// Each on/off marker is a child of its own button, but the menu keeps a reference to the
		// marker, not to the button.
		tMenu.bgmSelectOn = Art("bgmSelectOn", Button<BR_Button>("bgm_on", tOption, -120f, 100f, 200f, 80f).transform);
		tMenu.bgmSelectOff = Art("bgmSelectOff", Button<BR_Button>("bgm_off", tOption, 120f, 100f, 200f, 80f).transform);
		tMenu.seSelectOn = Art("seSelectOn", Button<BR_Button>("se_on", tOption, -120f, -50f, 200f, 80f).transform);
		tMenu.seSelectOff = Art("seSelectOff", Button<BR_Button>("se_off", tOption, 120f, -50f, 200f, 80f).transform);
		Button<BR_Button>("option_close", tOption, 0f, -350f, 200f, 80f);

		tMenu.downloadMenu = Panel("downloadMenu", tRoot, 0f, 0f, 640f, 960f, -20f);
		DownloadView tDownload = tMenu.downloadMenu.AddComponent<DownloadView>();
		// The loading texts start empty, and the same rate text is handed to both the progress bar
		// and the download view.
		tDownload._LoadingText = Text("LoadingText", tMenu.downloadMenu.transform, -200f, 100f, string.Empty);
		ProgressBar tProgress = Art("ProgressBar", tMenu.downloadMenu.transform).AddComponent<ProgressBar>();
		tProgress.rateText = tDownload._LoadingRateText = Text("LoadingRateText", tProgress.transform, -40f, -60f, string.Empty);
		tDownload._Progress = tProgress.gameObject;
		// The download view's callback object is the title menu's own object, and the panel starts
		// hidden.
		tDownload._CallBackObj = tMenu.gameObject;
		tMenu.downloadMenu.SetActive(false);

		TitleAnimation tAnimation = Obj("TitleAnimation", null, 0f, 250f, 5f).AddComponent<TitleAnimation>();
		// The start animation shows first; the loop animation starts hidden.
		tAnimation.startAnime = Art("title_start", tAnimation.transform);
		tAnimation.loopAnime = Art("title_loop", tAnimation.transform);
		tAnimation.loopAnime.SetActive(false);
		ParticleController tParticles = Obj("ParticleController", null, 0f, 0f, 6f).AddComponent<ParticleController>();
		// Two fog pictures sit 150 units either side of centre.
		tParticles.mStartParticleFog = new[] { Art("StartFog1", tParticles.transform, -150f), Art("StartFog2", tParticles.transform, 150f) };
		Menu_Sns tSns = Obj("Menu_Sns").AddComponent<Menu_Sns>();
		Button<BRMenuButton>("Twitter", tSns.transform, -150f, -420f, 200f, 70f);
		Button<BRMenuButton>("FaceBook", tSns.transform, 150f, -420f, 200f, 70f);
	}

	private static void opening()
	{
		common();
		Scene_Opening tScene = Obj("Scene_Opening").AddComponent<Scene_Opening>();
		tScene.text = new string[11];
		for (int i = 0; i < tScene.text.Length; i++)
		{
			tScene.text[i] = "Opening text " + i;
		}
		tScene.demoBack = new[] { Art("Back1", tScene.transform, 0f, 0f, 10f), Art("Back2", tScene.transform, 0f, 0f, 11f) };
		tScene.effectFlash = Art("effectFlash", tScene.transform, 0f, 0f, 5f);
		tScene.effectSmog = Art("effectSmog", tScene.transform, 0f, 0f, 6f);
		OpeningText tText = Text("OpeningText", null, -280f, -400f, tScene.text[0], 4f).gameObject.AddComponent<OpeningText>();
		// The TextMesh comes from the object Text created, which is the object OpeningText is
		// added to.
		tText.mTextMesh = tText.GetComponent<TextMesh>();

		Menu_Opening tMenu = Obj("Menu_Opening").AddComponent<Menu_Opening>();
		// A full-screen skip button at z 0 catches taps anywhere. The visible Skip button at z -10
		// sits in front of it and is the one kept on the menu.
		Button<BRMenuButton>("SkipButtonOn", tMenu.transform, 0f, 0f, 640f, 960f, 0f);
		tMenu.skipButton = Button<BRMenuButton>("Skip", tMenu.transform, 230f, 420f, 140f, 80f, -10f).gameObject;
	}

	private static void main()
	{
		common();
		import(Obj("Views").AddComponent<Views>(), "Views.xml");
		import(Obj("Items").AddComponent<Items>(), "Items.xml");
		Obj("GimmickManager").AddComponent<GimmickManager>();
		import(Obj("Gimmicks").AddComponent<Gimmicks>(), "Gimmicks.xml");
		Obj("UIWindowManager").AddComponent<UIWindowManager>();
		Obj("BRTouchManager").AddComponent<BRTouchManager>();
		// getState uses this id to tell whether the curtain gimmick has finished.
		Obj("BrightnessManager").AddComponent<BrightnessManager>().curtainGimmickID = CURTAIN_GIMMICK_ID;
		Obj("DrawerGimmickManager").AddComponent<DrawerGimmickManager>();
		// Three book flags, as many as the book panels Prefabs registers.
		Obj("HondanaGimmickManager").AddComponent<HondanaGimmickManager>().bookSet = new bool[3];
		roomManagers();
		// The item bar's slot root is built first and then handed to the viewer manager.
		Transform tItemSlotsRoot = itemSlots();
		Obj("Menu_ItemWindow").AddComponent<Menu_ItemWindow>();
		viewers(tItemSlotsRoot);

		// The main menu sits near the top left at (-260, 430), 400 units toward the camera.
		Menu_Main tMenu = Obj("Menu_Main", null, -260f, 430f, -400f).AddComponent<Menu_Main>();
		Menu_SystemButton tSystem = Obj("Menu_SystemButton", tMenu.transform).AddComponent<Menu_SystemButton>();
		tSystem.openButton = Button<BRMenuButton>("Btn_System", tSystem.transform, 0f, 0f, 80f, 80f);
		// The home button is parented to Menu_Main rather than to the system button object, yet it
		// is listed in the system button's menuButtons.
		tSystem.menuButtons = new[] { Button<BRMenuButton>("Btn_Home", tMenu.transform, 0f, 0f, 100f, 80f) };

		Guide_Swipes tGuide = Obj("Guide_Swipes", null, 0f, 0f, -300f).AddComponent<Guide_Swipes>();
		tGuide.guideSwipe_left = guide("guideSwipe_left", tGuide.transform, -180f);
		tGuide.guideSwipe_right = guide("guideSwipe_right", tGuide.transform, 180f);
		// A 640 by 680 blind behind the two guides reacts on touch down.
		Button<TapTypeBehaviour>("Blind", tGuide.transform, 0f, -20f, 640f, 680f, 1f).reactionType = TapTypeBehaviour.ReactionType.DOWN;

		DebugButton tDebug = Obj("DebugButton", null, 130f, 440f, -400f).AddComponent<DebugButton>();
		Button<BR_Button>("DebugOpen", tDebug.transform, 0f, 0f, 60f, 60f);
		// The debug jump is a 60 by 60 button left of the open button. Its gimmick id and target
		// view come from the constants above, and DebugButton keeps the jump object as its button.
		Debug_Gimmick_ChangeView tJump = Button<TapTypeBehaviour>("DebugJump", tDebug.transform, -70f, 0f, 60f, 60f).gameObject.AddComponent<Debug_Gimmick_ChangeView>();
		tJump.id = DEBUG_GIMMICK_ID;
		tJump.changeViewName = DEBUG_VIEW;
		tDebug.button = tJump.gameObject;
		Obj("Scene_Main").AddComponent<Scene_Main>();
	}

	private static Animation guide(string iName, Transform iParent, float iX)
	{
		Animation tAnimation = Art(iName, iParent, iX).AddComponent<Animation>();
		// Each swipe guide plays the Guide_Swipe clip once, with length 1.
		Engine.Clip(tAnimation, "Guide_Swipe", 1f, WrapMode.Once);
		return tAnimation;
	}

	/// <summary>The game data, read before Awake as the scene would hold it.</summary>
	private static void import<T>(T iList, string iFile) where T : XMLSingleton<T>
	{
		// Engine.Text wraps the file text, which is stored on the list's XML field. Import then
		// runs at once, so the data is in place as soon as the scene is built.
		iList.XML = Engine.Text(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", iFile)));
		iList.Import();
	}

	private static void roomManagers()
	{
		UI_Manager tManager = Obj("UI_Manager", null, 0f, 0f, -400f).AddComponent<UI_Manager>();
		Pink_room_manager tPink = Obj("Pink_room_manager", tManager.transform).AddComponent<Pink_room_manager>();
		// Pink icons run along y 380 and blue ones along y 320. Pink also gets a hidden hane_get
		// picture and a hane_waku frame one unit behind its manager.
		tPink.windIcons = windIcons("PinkWindIcon", tPink.transform, 380f);
		tPink.hane_get = Art("hane_get", tPink.transform, 0f, 0f, -1f);
		tPink.hane_get.SetActive(false);
		tPink.hane_waku = Art("hane_waku", tPink.transform, 210f, 380f, 1f);
		tManager.pink_room_manager = tPink.gameObject;

		Blue_room_manager tBlue = Obj("Blue_room_manager", tManager.transform).AddComponent<Blue_room_manager>();
		tBlue.windIcons = windIcons("BlueWindIcon", tBlue.transform, 320f);
		tManager.blue_room_manager = tBlue.gameObject;
	}

	private static GameObject[] windIcons(string iName, Transform iParent, float iY)
	{
		GameObject[] tIcons = new GameObject[3];
		for (int i = 0; i < tIcons.Length; i++)
		{
			// Icons take a 1-based suffix and step 50 to the right from x 160: PinkWindIcon1 at
			// 160, PinkWindIcon2 at 210, PinkWindIcon3 at 260.
			tIcons[i] = Art(iName + (i + 1), iParent, 160f + 50f * i, iY);
		}
		return tIcons;
	}

	/// <summary>The item bar at the foot of the screen, paged sideways.</summary>
	private static Transform itemSlots()
	{
		Menu_ItemSlot tMenu = Obj("Menu_ItemSlot", null, 0f, -420f, -400f).AddComponent<Menu_ItemSlot>();
		// Twenty slots are spread over four pages, each 660 units wide; the slot root starts at x
		// -265.
		tMenu.slotNum = 20;
		GameObject tRoot = Obj("ItemSlotsRoot", tMenu.transform, -265f);
		tMenu.itemSlotsRoot = tRoot.transform;
		tMenu.mSpriteScroller2 = tRoot.AddComponent<SpriteScroller2>();
		tMenu.mSpriteScroller2.pageWidth = 660f;
		tMenu.mSpriteScroller2.pageCount = 4;
		tMenu.selectFrame = Art("selectFrame", tMenu.transform, 0f, 0f, -5f).transform;
		// The left side marker gets page index 0 and the right one gets pageCount - 1, which is 3
		// for four pages.
		slotSide("itemSlotSide_Left", tMenu, -310f, 0f);
		slotSide("itemSlotSide_Right", tMenu, 310f, tMenu.mSpriteScroller2.pageCount - 1);
		return tRoot.transform;
	}

	private static void slotSide(string iName, Menu_ItemSlot iMenu, float iX, float iIndex)
	{
		itemSlotSide tSide = Art(iName, iMenu.transform, iX, 0f, -5f).AddComponent<itemSlotSide>();
		tSide.mSpriteScroller2 = iMenu.mSpriteScroller2;
		tSide.setIndex = iIndex;
	}

	private static void viewers(Transform iItemSlotsRoot)
	{
		ViewerManager tManager = Obj("ViewerManager").AddComponent<ViewerManager>();
		Transform tRoot = tManager.transform;
		tManager.ItemSlotsRoot = iItemSlotsRoot.gameObject;

		tManager.guide_SwipeDown = Art("guide_SwipeDown", tRoot, 0f, 360f, -250f);
		Button<BR_Button>("FleckDown", tManager.guide_SwipeDown.transform, 0f, 0f, 200f, 80f);
		Button<BR_Button>("TextBack", tManager.guide_SwipeDown.transform, 0f, -360f, 640f, 960f, 700f);
		// The change-view wall at z -450 covers the screen in front of the viewers and starts
		// hidden. BackTap at z 500 lies behind them as a full-screen catch.
		tManager.changeViewWall = Panel("changeViewWall", tRoot, 0f, 0f, 640f, 960f, -450f);
		tManager.changeViewWall.SetActive(false);
		Button<BR_Button>("BackTap", tRoot, 0f, 0f, 640f, 960f, 500f);

		SubViewer tSub = Obj("SubViewer", tRoot, 0f, 0f, -100f).AddComponent<SubViewer>();
		tSub.viewRoot = Obj("SubViewRoot", tSub.transform).transform;
		// The sub viewer's blind holds a full-screen button and a close button at the top right,
		// and the whole blind starts hidden.
		tSub.blind = Obj("SubBlind", tSub.transform);
		Button<BR_Button>("Blind", tSub.blind.transform, 0f, 0f, 640f, 960f, 10f);
		Button<BR_Button>("close", tSub.blind.transform, 260f, 400f, 80f, 80f, -50f);
		tSub.blind.SetActive(false);
		tManager.subViewer = tSub;

		// The main and sub viewers each get their own view root, and the manager keeps both
		// viewers.
		MainViewer tMain = Obj("MainViewer", tRoot).AddComponent<MainViewer>();
		tMain.viewRoot = Obj("MainViewRoot", tMain.transform).transform;
		tManager.mainViewer = tMain;
	}

	private static void ending()
	{
		common();
		// The ending scene creates its own BRTouchManager, as the main scene does.
		Obj("BRTouchManager").AddComponent<BRTouchManager>();
		Scene_Ending tScene = Obj("Scene_Ending").AddComponent<Scene_Ending>();
		// Layers run from haikei at z 10 to ange at 5, moji at 4 and credit at 3, nearest the
		// camera.
		tScene.haikei = Art("haikei", tScene.transform, 0f, 0f, 10f);
		tScene.ange = Art("ange", tScene.transform, 0f, 100f, 5f);
		tScene.moji = Art("moji", tScene.transform, 0f, -200f, 4f);
		tScene.credit = Art("credit", tScene.transform, 0f, 0f, 3f);

		Menu_Ending tMenu = Obj("Menu_Ending").AddComponent<Menu_Ending>();
		Button<BRMenuButton>("Skip", tMenu.transform, 230f, 420f, 140f, 80f, -10f);
		Obj("ReviewView").AddComponent<ReviewView>();
	}

	private static void goodADSample()
	{
		// GoodADSample skips the common objects and holds only a camera and its own component.
		Obj("Main Camera", null, 0f, 0f, -1000f).AddComponent<Camera>();
		Obj("GoodADSample").AddComponent<GoodADSample>();
	}
}
