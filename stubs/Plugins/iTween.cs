/*
 * Stand-in for the bought tweening plug-in (own code, written from its callers). Each tween is an
 * iTween component on the tweened object: linear over game time, keys taken case-insensitively,
 * onupdate sent each frame, oncomplete sent at the end (to the tweened object unless
 * oncompletetarget names another), then the component removes itself; time 0 ends on the next
 * frame. A new tween of the same kind on an object replaces the running one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only linear exists here, and no easetype key is read, so every tween runs at an even pace,
	/// unlike iTween, whose default ease is easeOutExpo.
	/// </summary>
	public enum EaseType
	{
		linear,
	}

	private static readonly List<iTween> sTweens = new List<iTween>();

	private string mKind;
	private Hashtable mArgs;
	private float mTime;
	private float mDelay;
	private float mElapsed;
	private bool mIsRunning;
	private bool mIsStopped;
	private Vector3 mFrom;
	private Vector3 mTo;
	private float mValue;
	private List<Component> mPainted;
	private List<Color> mPaintFrom;

	public static Hashtable Hash(params object[] iArgs)
	{
		Hashtable tHash = new Hashtable();
		for (int i = 0; i + 1 < iArgs.Length; i += 2)
		{
			tHash[iArgs[i]] = iArgs[i + 1];
		}
		return tHash;
	}

	public static void MoveTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "move", iArgs);
	}

	public static void MoveBy(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "moveby", iArgs);
	}

	public static void ScaleTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "scale", iArgs);
	}

	public static void ScaleTo(GameObject iTarget, Vector3 iScale, float iTime)
	{
		launch(iTarget, "scale", Hash("scale", iScale, "time", iTime));
	}

	public static void ValueTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "value", iArgs);
	}

	public static void FadeTo(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "color", iArgs);
	}

	public static void FadeTo(GameObject iTarget, float iAlpha, float iTime)
	{
		launch(iTarget, "color", Hash("alpha", iAlpha, "time", iTime));
	}

	public static void ColorTo(GameObject iTarget, Color iColor, float iTime)
	{
		launch(iTarget, "color", Hash("color", iColor, "time", iTime));
	}

	public static void ShakePosition(GameObject iTarget, Hashtable iArgs)
	{
		launch(iTarget, "shake", iArgs);
	}

	private static void launch(GameObject iTarget, string iKind, Hashtable iArgs)
	{
		Hashtable tArgs = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry tEntry in iArgs)
		{
			tArgs[tEntry.Key] = tEntry.Value;
		}
		sTweens.RemoveAll(t => !t);
		foreach (iTween tOther in sTweens)
		{
			if (tOther.gameObject == iTarget && tOther.mKind == iKind && !tOther.mIsStopped)
			{
				tOther.stop();
			}
		}
		iTween tTween = iTarget.AddComponent<iTween>();
		tTween.mKind = iKind;
		tTween.mArgs = tArgs;
		tTween.mTime = number("time", 1f, tArgs);
		tTween.mDelay = number("delay", 0f, tArgs);
		sTweens.Add(tTween);
	}

	private static float number(string iKey, float iDefault, Hashtable iArgs)
	{
		return iArgs.ContainsKey(iKey) ? Convert.ToSingle(iArgs[iKey]) : iDefault;
	}

	private bool isLocal
	{
		get { return mArgs.ContainsKey("islocal") && (bool)mArgs["islocal"]; }
	}

	private Vector3 point
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isLocal)
			{
				transform.localPosition = value;
			}
			else
			{
				transform.position = value;
			}
		}
	}

	/// <summary>The vector under iKey (a Transform gives its position or scale), with x, y, z keys over it.</summary>
	private Vector3 vector(string iKey, Vector3 iBase, bool iIsScale)
	{
		Vector3 tVector = iBase;
		object tValue = mArgs[iKey];
		if (tValue is Vector3)
		{
			tVector = (Vector3)tValue;
		}
		else if (tValue is Transform)
		{
			tVector = iIsScale ? ((Transform)tValue).localScale : ((Transform)tValue).position;
		}
		tVector.x = number("x", tVector.x, mArgs);
		tVector.y = number("y", tVector.y, mArgs);
		tVector.z = number("z", tVector.z, mArgs);
		return tVector;
	}

	private void begin()
	{
		switch (mKind)
		{
			case "move":
				mFrom = point;
				mTo = vector("position", mFrom, false);
				break;
			case "moveby":
				mFrom = transform.position;
				mTo = mFrom + vector("amount", Vector3.zero, false);
				break;
			case "scale":
				mFrom = transform.localScale;
				mTo = vector("scale", mFrom, true);
				break;
			case "shake":
				mFrom = point;
				mTo = vector("amount", Vector3.zero, false);
				break;
			case "color":
				mPainted = new List<Component>();
				mPaintFrom = new List<Color>();
				foreach (SpriteRenderer tSprite in GetComponentsInChildren<SpriteRenderer>())
				{
					mPainted.Add(tSprite);
					mPaintFrom.Add(tSprite.color);
				}
				foreach (TextMesh tText in GetComponentsInChildren<TextMesh>())
				{
					mPainted.Add(tText);
					mPaintFrom.Add(tText.color);
				}
				break;
		}
	}

	private void apply(float iRate)
	{
		switch (mKind)
		{
			case "move":
				point = Vector3.Lerp(mFrom, mTo, iRate);
				break;
			case "moveby":
				transform.position = Vector3.Lerp(mFrom, mTo, iRate);
				break;
			case "scale":
				transform.localScale = Vector3.Lerp(mFrom, mTo, iRate);
				break;
			case "value":
				mValue = number("from", 0f, mArgs) + (number("to", 0f, mArgs) - number("from", 0f, mArgs)) * iRate;
				break;
			case "shake":
				float tLeft = 1f - iRate;
				point = mFrom + new Vector3(
					UnityEngine.Random.Range(-mTo.x, mTo.x) * tLeft,
					UnityEngine.Random.Range(-mTo.y, mTo.y) * tLeft,
					UnityEngine.Random.Range(-mTo.z, mTo.z) * tLeft);
				break;
			case "color":
				for (int i = 0; i < mPainted.Count; i++)
				{
					Color tTo = mArgs.ContainsKey("color") ? (Color)mArgs["color"] : mPaintFrom[i];
					tTo.a = number("alpha", tTo.a, mArgs);
					paint(mPainted[i], Color.Lerp(mPaintFrom[i], tTo, iRate));
				}
				break;
		}
	}

	private static void paint(Component iPainted, Color iColor)
	{
		if (iPainted is SpriteRenderer)
		{
			((SpriteRenderer)iPainted).color = iColor;
		}
		else
		{
			((TextMesh)iPainted).color = iColor;
		}
	}

	private void stop()
	{
		mIsStopped = true;
		Destroy(this);
	}

	/// <summary>
	/// Only the method name and its target are read: oncompleteparams and onupdateparams are
	/// ignored. Oncomplete always gets no value, and onupdate gets one only for a value tween,
	/// unlike iTween, which passes the params given.
	/// </summary>
	private void send(string iKey, string iTargetKey, object iValue)
	{
		string tMethod = mArgs[iKey] as string;
		if (string.IsNullOrEmpty(tMethod))
		{
			return;
		}
		GameObject tTarget = mArgs[iTargetKey] as GameObject ?? gameObject;
		if (tTarget)
		{
			tTarget.SendMessage(tMethod, iValue, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void Update()
	{
		if (mIsStopped)
		{
			return;
		}
		if (!mIsRunning)
		{
			mDelay -= Time.deltaTime;
			if (mDelay > 0.0001f)
			{
				return;
			}
			mIsRunning = true;
			begin();
		}
		mElapsed += Time.deltaTime;
		float tRate = mTime <= 0f ? 1f : Mathf.Min(mElapsed / mTime, 1f);
		apply(tRate);
		send("onupdate", "onupdatetarget", mKind == "value" ? (object)mValue : null);
		// The tween ends once its time is up, even when looptype asks for loop or pingPong, which
		// iTween would repeat.
		if (tRate >= 1f)
		{
			stop();
			send("oncomplete", "oncompletetarget", null);
		}
	}
}
