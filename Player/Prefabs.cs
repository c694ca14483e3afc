/*
 * The resources the scripts load, one builder a path, as the project's prefabs would hold them:
 * blinds with their clips, windows with their buttons and text, the item slot, a view per view
 * of the game data with what the level places in it, an icon and a window picture per item, a
 * zero-length clip per sound, and the pictures the gimmicks load. Art is a blank placeholder.
 */
using System;
using System.IO;
using UnityEngine;
using static Parts;

/// <summary>
/// Each builder is handed to Engine.AddResource and runs only when Engine calls it, so whatever a
/// builder needs (view id, item id, sound name, screen and colour) is held in a local that its
/// lambda captures.
/// </summary>
public static class Prefabs
{
	private class ViewList
	{
		public View[] List;
	}

	private class ItemList
	{
		public Item[] List;
	}

	public static void Register()
	{
		// The black blind keeps its last frame once its single clip ends (ClampForever), while the
		// white blind carries two clips, a fade in and a fade out, each played once.
		Engine.AddResource("UIs/BlackBlind", () => blind("BlackBlind", WrapMode.ClampForever, TransitionManager.BLACK_BLIND));
		Engine.AddResource("UIs/WhiteBlind", () => blind("WhiteBlind", WrapMode.Once, TransitionManager.WHITE_FADE_IN_NAME, TransitionManager.WHITE_FADE_OUT_NAME));
		Engine.AddResource("UIs/TextWindow", () => textWindow("TextWindow"));
		Engine.AddResource("UIs/OpeningTextWindow", () => textWindow("OpeningTextWindow", -230f, -300f));
		Engine.AddResource("UIs/ItemTextWindow", itemTextWindow);
		Engine.AddResource("UIs/ItemWindow", itemWindow);
		Engine.AddResource("UIs/ItemSlot", itemSlot);
		Engine.AddResource("UIs/Menu_ProjectLogo", projectLogo);

		// Reads Data/Views.xml and registers one builder per listed view; if the file is missing,
		// File.ReadAllText throws and Register stops here.
		ViewList tViews = new ViewList();
		XMLUtility.Import(tViews, read("Views.xml"));
		foreach (View tView in tViews.List)
		{
			string tStringID = tView.StringID;
			Engine.AddResource("Views/View_" + tStringID, () => View(tStringID));
		}

		ItemList tItems = new ItemList();
		XMLUtility.Import(tItems, read("Items.xml"));
		foreach (Item tItem in tItems.List)
		{
			// Each item gets two resources: its bar icon under Items/Icons with an ItemIcon_
			// prefix, and its window picture under Items/WindowUIs named by the bare id.
			string tID = tItem.StringID;
			Engine.AddResource("Items/Icons/ItemIcon_" + tID, () => itemIcon(tID));
			Engine.AddResource("Items/WindowUIs/" + tID, () => itemWindowUI(tID));
		}

		// Every sound effect except NONE becomes a zero-length clip named after its enum member
		// and registered under Sounds/ with that same name.
		foreach (SEList tSE in Enum.GetValues(typeof(SEList)))
		{
			string tName = tSE.ToString();
			if (tSE != SEList.NONE)
			{
				Engine.AddResource("Sounds/" + tName, () => Engine.Sound(tName, 0f));
			}
		}
		foreach (BGMList tBGM in Enum.GetValues(typeof(BGMList)))
		{
			// The enum's numeric value is padded to three digits, so value 7 gives BGM_007 and 12
			// gives BGM_012; a value of 1000 or more keeps all its digits.
			string tName = string.Format("BGM_{0:000}", (int)tBGM);
			if (tBGM != BGMList.NONE)
			{
				Engine.AddResource("Sounds/" + tName, () => bgm(tName));
			}
		}

		picture("Gimmicks/WoodBox_Open");
		picture("Gimmicks/WoodBox_Close");
		// Screens and colours pair by index: screen 1 gets red, 6 gets blue, 7 gets yellow and
		// SandStorm gets noise. The loop runs over tScreens, so tColours needs at least as many
		// entries.
		string[] tColours = { "red", "blue", "yellow", "noise" };
		string[] tScreens = { "1", "6", "7", "SandStorm" };
		for (int i = 0; i < tScreens.Length; i++)
		{
			string tScreen = tScreens[i];
			string tColour = tColours[i];
			Engine.AddResource("Gimmicks/TVScreen/TVScreen_" + tScreen, () => tvScreen(tScreen, tColour));
		}
		// Registers the number pictures 1 through 12, both included.
		for (int i = 1; i <= 12; i++)
		{
			picture("Gimmicks/TVScreen/Numbers/" + i);
		}
		foreach (string tBook in new[] { "book_a", "book_n", "book_g" })
		{
			picture("Gimmicks/Panels/" + tBook);
		}
	}

	private static string read(string iFile)
	{
		// Data files are looked up in a Data folder beside the running program's base directory.
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", iFile));
	}

	private static void picture(string iPath)
	{
		// The art name is the last segment of the resource path, e.g. Gimmicks/Panels/book_a
		// builds art named book_a.
		Engine.AddResource(iPath, () => Art(Path.GetFileName(iPath)));
	}

	/// <summary>A channel's picture; its colour shows in the name of what it holds.</summary>
	private static GameObject tvScreen(string iScreen, string iColour)
	{
		GameObject tScreen = Art("TVScreen_" + iScreen);
		// The colour art is a child one unit nearer the camera (z -1), so it lies over the channel
		// picture.
		Art("colour_" + iColour, tScreen.transform, 0f, 0f, -1f);
		return tScreen;
	}

	private static GameObject blind(string iName, WrapMode iWrapMode, params string[] iClips)
	{
		GameObject tBlind = Art(iName);
		Animation tAnimation = tBlind.AddComponent<Animation>();
		foreach (string tClip in iClips)
		{
			// Every clip gets length 1 and the same wrap mode, so both white fade clips play once.
			Engine.Clip(tAnimation, tClip, 1f, iWrapMode);
		}
		return tBlind;
	}

	/// <summary>A window with its four answer buttons, hidden until it opens.</summary>
	private static T window<T>(GameObject iRoot) where T : UIWindow
	{
		T tWindow = iRoot.AddComponent<T>();
		// Close sits at the top right (260, 60). Yes and No sit left and right on the lower row at
		// y -60, with OK centred between them.
		tWindow.Button_Close = answer("Button_Close", iRoot, 260f, 60f);
		tWindow.Button_Yes = answer("Button_Yes", iRoot, -120f, -60f);
		tWindow.Button_No = answer("Button_No", iRoot, 120f, -60f);
		tWindow.Button_OK = answer("Button_OK", iRoot, 0f, -60f);
		return tWindow;
	}

	private static Transform answer(string iName, GameObject iWindow, float iX, float iY)
	{
		GameObject tButton = Panel(iName, iWindow.transform, iX, iY, 160f, 70f, -2f);
		tButton.SetActive(false);
		return tButton.transform;
	}

	private static GameObject textWindow(string iName, float iY = 0f, float iZ = 0f)
	{
		// The art root takes the given y and z. The opening window passes -230 and -300, so it
		// sits lower on screen and nearer the camera than the plain text window at 0, 0.
		TextWindow tWindow = window<TextWindow>(Art(iName, null, 0f, iY, iZ));
		// The text starts at x -280 and wraps within 560 units, so a line spans from -280 to 280
		// and is centred on the window.
		tWindow.textBox = Obj("Text", tWindow.transform, -280f, 60f, -1f).AddComponent<TextBox>();
		tWindow.textBox.areaWidth = 560f;
		// The TextMesh read here is the one on the same object as the TextBox; TextSize then sets
		// it to 28.
		tWindow.text = tWindow.textBox.GetComponent<TextMesh>();
		Engine.TextSize(tWindow.text, 28f);
		return tWindow.gameObject;
	}

	private static GameObject itemTextWindow()
	{
		// Unlike the other windows, this root is a bare object with no art. It only places two
		// locators: the text window 230 below centre and the item window 120 above.
		ItemTextWindow tWindow = window<ItemTextWindow>(Obj("ItemTextWindow"));
		tWindow.textWindowLocator = Obj("TextWindowLocator", tWindow.transform, 0f, -230f).transform;
		tWindow.itemWindowLocator = Obj("ItemWindowLocator", tWindow.transform, 0f, 120f).transform;
		return tWindow.gameObject;
	}

	private static GameObject itemWindow()
	{
		ItemWindow tWindow = window<ItemWindow>(Art("ItemWindow"));
		tWindow.dialogUILocator = Obj("DialogUILocator", tWindow.transform, 0f, 0f, -2f).transform;
		return tWindow.gameObject;
	}

	private static GameObject itemSlot()
	{
		GameObject tRoot = Art("ItemSlot");
		ItemSlot tSlot = tRoot.AddComponent<ItemSlot>();
		// Layers run from the slot art at z 0 to the icon locator at -1, the used blind at -3 and
		// the tap button at -4, in front of all of them.
		tSlot.iconLocator = Obj("iconLocator", tRoot.transform, 0f, 0f, -1f).transform;
		tSlot.usedBlind = Art("usedBlind", tRoot.transform, 0f, 0f, -3f).GetComponent<SpriteRenderer>();
		// Once the slot is placed, this 100 by 100 button reports its taps to the nearest BRMenu
		// on itself or above it.
		Button<BRMenuButton>("Icon", tRoot.transform, 0f, 0f, 100f, 100f, -4f);
		return tRoot;
	}

	private static GameObject projectLogo()
	{
		GameObject tRoot = Obj("Menu_ProjectLogo");
		tRoot.AddComponent<Menu_ProjectLogo>();
		Art("Logo", tRoot.transform);
		return tRoot;
	}

	/// <summary>A view with what the level places in it.</summary>
	private static GameObject View(string iStringID)
	{
		GameObject tRoot = Obj("View_" + iStringID);
		tRoot.AddComponent<ViewController>();
		// The back image sits ten units behind the view root and the name label five behind, so
		// objects nearer the camera show in front of both.
		Art("BackImage", tRoot.transform, 0f, 0f, 10f);
		Text("ViewName", tRoot.transform, -300f, 300f, tRoot.name, 5f);
		Level.Place(iStringID, tRoot.transform);
		return tRoot;
	}

	private static GameObject itemIcon(string iStringID)
	{
		GameObject tRoot = Art("ItemIcon_" + iStringID);
		tRoot.AddComponent<UI_ItemIcon>();
		Text("Label", tRoot.transform, -45f, -30f, iStringID);
		return tRoot;
	}

	/// <summary>The big picture in the item window; its taps reach Menu_ItemWindow through a button group (the photo frame's shows the photo parts put in).</summary>
	private static GameObject itemWindowUI(string iStringID)
	{
		GameObject tRoot = Art(iStringID);
		// The window picture is a 200 by 200 box; the label at (-90, -80) puts the id near its
		// lower left corner.
		Engine.Box(tRoot, 200f, 200f);
		tRoot.AddComponent<UI_ItemIcon>();
		// Two ids get their own component in place of the plain MenuButtonGroup. tokei_nasi gets
		// front and back pictures, with the back hidden at first. PhotoFrame gets left and right
		// photos 50 units either side of centre.
		if (iStringID == "tokei_nasi")
		{
			MenuButtonGroupItemTokei tGroup = tRoot.AddComponent<MenuButtonGroupItemTokei>();
			tGroup.tokei_nasi = Art("tokei_nasi_omote", tRoot.transform, 0f, 0f, -1f);
			tGroup.tokei_nasi_ura = Art("tokei_nasi_ura", tRoot.transform, 0f, 0f, -1f);
			tGroup.tokei_nasi_ura.SetActive(false);
		}
		else if (iStringID == "PhotoFrame")
		{
			DialogUI_PhotoFrame tFrame = tRoot.AddComponent<DialogUI_PhotoFrame>();
			tFrame.leftPhoto = Art("PhotoLeft", tRoot.transform, -50f, 0f, -1f);
			tFrame.rightPhoto = Art("PhotoRight", tRoot.transform, 50f, 0f, -1f);
		}
		else
		{
			tRoot.AddComponent<MenuButtonGroup>();
		}
		// Every window picture gets a TapTypeBehaviour, whichever branch ran.
		tRoot.AddComponent<TapTypeBehaviour>();
		Text("Label", tRoot.transform, -90f, -80f, iStringID);
		return tRoot;
	}

	private static GameObject bgm(string iName)
	{
		GameObject tRoot = Obj(iName);
		// The BGM resource is an object whose AudioSource holds a zero-length clip with the same
		// name as the resource.
		tRoot.AddComponent<AudioSource>().clip = Engine.Sound(iName, 0f);
		return tRoot;
	}
}
