/*
 * The start's side of the engine: registers the scene and resource builders, loads the first
 * scene, and turns commands into input and frames. Screen points have a bottom-left origin on the
 * 640 x 960 screen. The tests drive the game through the same calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	private const int FLICK_FRAMES = 5;

	public static void Start(string iScene)
	{
		Prepare();
		Engine.Load(iScene);
	}

	/// <summary>A fresh world with the builders registered, before the first scene loads.</summary>
	public static void Prepare()
	{
		Engine.Reset();
		Scenes.Register();
		Prefabs.Register();
	}

	/// <summary>Presses for one frame and releases in the next.</summary>
	public static void Click(float iX, float iY)
	{
		Engine.Mouse(iX, iY, true);
		Engine.Frame();
		Engine.Mouse(iX, iY, false);
		Engine.Frame();
	}

	/// <summary>
	/// Clicks the centre of the frontmost active object of that name, one that can be tapped first
	/// (an item's icon names its slot). "Parent/Name" picks one of several objects of one name.
	/// </summary>
	public static bool Tap(string iName)
	{
		GameObject tTarget = Engine.Objects
			.Where(o => o.name == iName || path(o) == iName)
			.OrderBy(o => tappable(o) ? 0 : 1)
			.ThenBy(o => o.transform.position.z)
			.FirstOrDefault();
		if (tTarget == null)
		{
			Console.WriteLine("nothing to tap: " + iName);
			return false;
		}
		Vector2 tPoint = screenPoint(tTarget);
		Click(tPoint.x, tPoint.y);
		return true;
	}

	/// <summary>Presses at the first point, moves over a few frames and releases at the second.</summary>
	public static void Flick(float iX1, float iY1, float iX2, float iY2)
	{
		for (int i = 0; i <= FLICK_FRAMES; i++)
		{
			float tRate = (float)i / FLICK_FRAMES;
			Engine.Mouse(iX1 + (iX2 - iX1) * tRate, iY1 + (iY2 - iY1) * tRate, true);
			Engine.Frame();
		}
		Engine.Mouse(iX2, iY2, false);
		Engine.Frame();
	}

	public static void Wait(float iSeconds)
	{
		Engine.Run(iSeconds);
	}

	/// <summary>The renderer's stand-in: active objects on the screen that show a picture or text, or can be tapped.</summary>
	public static List<string> Look()
	{
		List<string> tLines = new List<string>();
		List<string> tTapNames = Engine.Objects.Where(tappable).Select(o => o.name).ToList();
		foreach (GameObject tObject in Engine.Objects)
		{
			Vector2 tPoint = screenPoint(tObject);
			if (tPoint.x < 0f || tPoint.x > Screen.width || tPoint.y < 0f || tPoint.y > Screen.height)
			{
				continue;
			}
			SpriteRenderer tSprite = tObject.GetComponent<SpriteRenderer>();
			TextMesh tText = tObject.GetComponent<TextMesh>();
			bool tShows = tSprite != null && tSprite.enabled && tSprite.sprite != null;
			bool tTaps = tappable(tObject);
			bool tWrites = tText != null && !string.IsNullOrEmpty(tText.text);
			if (!tShows && !tTaps && !tWrites)
			{
				continue;
			}
			tLines.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0}, {2:0}){3}{4}",
				tTaps && tTapNames.Count(n => n == tObject.name) > 1 ? path(tObject) : tObject.name, tPoint.x, tPoint.y, tTaps ? " [tap]" : string.Empty,
				tWrites ? " \"" + tText.text.TrimEnd('\n').Replace("\n", " | ") + "\"" : string.Empty));
		}
		return tLines;
	}

	/// <summary>Runs one command line; false when it asks to quit.</summary>
	public static bool Execute(string iLine)
	{
		string[] tWords = iLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (tWords.Length == 0)
		{
			return true;
		}
		Console.WriteLine("> " + iLine.Trim());
		try
		{
			switch (tWords[0])
			{
				case "click":
					Click(number(tWords[1]), number(tWords[2]));
					return true;
				case "tap":
					Tap(tWords[1]);
					return true;
				case "flick":
					Flick(number(tWords[1]), number(tWords[2]), number(tWords[3]), number(tWords[4]));
					return true;
				case "wait":
					Wait(number(tWords[1]));
					return true;
				case "look":
					Look().ForEach(Console.WriteLine);
					return true;
				case "quit":
					return false;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("bad arguments: " + iLine.Trim());
			return true;
		}
		Console.WriteLine("commands: click X Y | tap NAME | flick X1 Y1 X2 Y2 | wait SECONDS | look | quit");
		return true;
	}

	private static float number(string iWord)
	{
		return float.Parse(iWord, CultureInfo.InvariantCulture);
	}

	private static bool tappable(GameObject iObject)
	{
		BoxCollider tBox = iObject.GetComponent<BoxCollider>();
		return tBox != null && tBox.enabled;
	}

	private static string path(GameObject iObject)
	{
		Transform tParent = iObject.transform.parent;
		return tParent == null ? iObject.name : tParent.name + "/" + iObject.name;
	}

	private static Vector2 screenPoint(GameObject iObject)
	{
		Vector3 tPosition = iObject.transform.position;
		return new Vector2(tPosition.x + Screen.width / 2f, tPosition.y + Screen.height / 2f);
	}
}
