/*
 * Each test plays from a fresh world with its own save folder, Japanese as the system language
 * and the asset download done, through the start's builders, level and input. Tests run one at a
 * time: the engine is one world.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	private readonly string mDataPath = Path.Combine(Path.GetTempPath(), "escape-room-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", mDataPath);
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		Environment.SetEnvironmentVariable("http_proxy", null);
		PlayerPrefs.SetInt("ISDOWNLOAD", 1);
		PlayerPrefs.Save();
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(mDataPath))
		{
			Directory.Delete(mDataPath, true);
		}
	}

	protected static Menu_ItemSlot Bar
	{
		get { return Menu_ItemSlot.getInstance(); }
	}

	/// <summary>A new game in the main scene, in the front view, with the swipe guide and the opening text tapped away.</summary>
	protected static void NewGame()
	{
		Host.Start("MAIN");
		Host.Wait(1f);
		TapGuideAway();
		Host.Tap("TextBack");
		Host.Wait(0.2f);
	}

	/// <summary>Taps the swipe guide over the room, which plays and goes, as a player does first in the main scene.</summary>
	protected static void TapGuideAway()
	{
		Host.Tap("Blind");
		Host.Wait(1.1f);
	}

	/// <summary>Quits, as a player closing the game, and starts it again at the scene.</summary>
	protected static void Restart(string iScene)
	{
		Engine.Quit();
		Host.Start(iScene);
	}

	/// <summary>Quits and continues in the main scene, the swipe guide tapped away.</summary>
	protected static void ContinueGame()
	{
		Restart("MAIN");
		TapGuideAway();
	}

	/// <summary>Plays the main scene for a moment and quits, which leaves a save behind.</summary>
	protected static void PlayOnce()
	{
		Host.Start("MAIN");
		Host.Wait(1f);
		Engine.Quit();
	}

	/// <summary>Flicks to the next room view iTimes over: front, right, back, left.</summary>
	protected static void Turn(int iTimes = 1)
	{
		for (int i = 0; i < iTimes; i++)
		{
			Host.Flick(500f, 500f, 200f, 500f);
			Host.Wait(1.5f);
		}
	}

	/// <summary>Taps the way into a close-up or sub view and waits until it shows.</summary>
	protected static void Enter(string iGimmick)
	{
		Host.Tap(iGimmick);
		Host.Wait(3f);
	}

	/// <summary>Taps the object iTimes over.</summary>
	protected static void Tap(string iName, int iTimes = 1)
	{
		for (int i = 0; i < iTimes; i++)
		{
			Host.Tap(iName);
		}
	}

	/// <summary>Flicks down: it closes a window, or goes back from a close-up or sub view.</summary>
	protected static void FlickDown()
	{
		Host.Flick(320f, 300f, 320f, 100f);
		Host.Wait(1.5f);
	}

	/// <summary>Taps empty space: it closes a window, or goes back from a close-up.</summary>
	protected static void TapBack()
	{
		Host.Wait(0.2f);
		Host.Tap("TextBack");
		Host.Wait(1.5f);
	}

	/// <summary>Puts items into the bar, as if picked up.</summary>
	protected static void Give(params string[] iItems)
	{
		foreach (string tItem in iItems)
		{
			Bar.addItem(tItem);
		}
	}

	/// <summary>Taps the item's icon on the bar.</summary>
	protected static void Select(string iItem)
	{
		Host.Tap("ItemIcon_" + iItem + "(Clone)");
	}

	/// <summary>Selects the item and taps the object with it.</summary>
	protected static void Use(string iItem, string iTarget)
	{
		Select(iItem);
		Host.Tap(iTarget);
	}

	protected static string InSlot(int iSlotID)
	{
		Item tItem = Bar.getItemSlot(iSlotID).getItem();
		return tItem == null ? null : tItem.getStringID();
	}

	protected static bool Finished(int iID)
	{
		return Gimmicks.GetInstance().GetGimmick(iID).isFinish();
	}

	protected static string View(string iStringID)
	{
		return "View_MiddleLamella1_" + iStringID + "(Clone)";
	}

	protected static bool Shows(string iName)
	{
		return GameObject.Find(iName) != null;
	}

	protected static int Logged(string iLine)
	{
		return Engine.Log.Count(l => l == iLine);
	}

	protected static T Find<T>(string iName) where T : Component
	{
		return GameObject.Find(iName).GetComponent<T>();
	}

	/// <summary>Runs frames until the object shows, at most iSeconds.</summary>
	protected static bool WaitFor(string iName, float iSeconds)
	{
		for (float t = 0f; t < iSeconds && !Shows(iName); t += Engine.TimeStep)
		{
			Engine.Frame();
		}
		return Shows(iName);
	}
}
