/*
 * Each test plays from a fresh world with its own save folder, Japanese as the system language
 * and the asset download done, through the start's builders and input. Tests run one at a time:
 * the engine is one world.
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

	/// <summary>Starts at the scene with view layouts of the test's level in place.</summary>
	protected static void Start(string iScene, Action iLayouts)
	{
		Host.Prepare();
		iLayouts();
		Engine.Load(iScene);
		if (iScene == "MAIN")
		{
			TapGuideAway();
		}
	}

	/// <summary>Taps the swipe guide over the room, which plays and goes, as a player does first in the main scene.</summary>
	protected static void TapGuideAway()
	{
		Host.Tap("Blind");
		Host.Wait(1.1f);
	}

	/// <summary>Quits, as a player closing the game, and starts it again at the scene.</summary>
	protected static void Restart(string iScene, Action iLayouts = null)
	{
		Engine.Quit();
		Start(iScene, iLayouts ?? (() => { }));
	}

	/// <summary>Plays the main scene for a moment and quits, which leaves a save behind.</summary>
	protected static void PlayOnce()
	{
		Host.Start("MAIN");
		Host.Wait(1f);
		Engine.Quit();
	}

	/// <summary>A view of the level: the view as the start builds it, with what iPlace puts in it.</summary>
	protected static void Layout(string iStringID, Action<Transform> iPlace)
	{
		Engine.AddResource("Views/View_" + iStringID, () =>
		{
			GameObject tView = Prefabs.View("View_" + iStringID);
			iPlace(tView.transform);
			return tView;
		});
	}

	/// <summary>A tappable gimmick of the level with its id; it hears a tap, or a press with DOWN.</summary>
	protected static T Gimmick<T>(Transform iView, int iID, float iX, float iY, TapTypeBehaviour.ReactionType iReaction = TapTypeBehaviour.ReactionType.TAP) where T : GimmickController_Base
	{
		TapTypeBehaviour tTap = Parts.Button<TapTypeBehaviour>("Gimmick_" + iID.ToString("D3"), iView, iX, iY, 100f, 100f);
		tTap.reactionType = iReaction;
		T tGimmick = tTap.gameObject.AddComponent<T>();
		tGimmick.id = iID;
		return tGimmick;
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
