/*
 * Reads the left mouse button as one touch and survives scene loads. getTouch reads input at most
 * once per Time.time value, so every caller in a frame gets the same touch. A held button counts
 * as Moved only if the position changed since the last frame the button was down, else Stationary;
 * mLastPosition is not updated while no button is down.
 */
using UnityEngine;

/// <summary>
/// タッチ入力管理。マウスの左ボタンをタッチとして返す。シーンをまたいで残る。
/// </summary>
public class BRTouchManager : SingletonMonoBehaviour<BRTouchManager>
{
	public struct Touch
	{
		public TouchPhase Phase;
		public Vector2 Position;
	}

	private float mTouchTime = -1f;
	private bool mIsTouch;
	private Touch mTouch;
	private Vector2 mLastPosition;

	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// このフレームのタッチを返す。押した時Began、押している間Moved/Stationary、離した時Ended。触れていなければfalse。
	/// </summary>
	public bool getTouch(out Touch oTouch)
	{
		if (mTouchTime != Time.time)
		{
			mTouchTime = Time.time;
			mIsTouch = readTouch();
		}
		oTouch = mTouch;
		return mIsTouch;
	}

	private bool readTouch()
	{
		mTouch = new Touch();
		mTouch.Position = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			mTouch.Phase = TouchPhase.Began;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			mTouch.Phase = TouchPhase.Ended;
		}
		else if (Input.GetMouseButton(0))
		{
			bool tIsMoved = mTouch.Position.x != mLastPosition.x || mTouch.Position.y != mLastPosition.y;
			mTouch.Phase = tIsMoved ? TouchPhase.Moved : TouchPhase.Stationary;
		}
		else
		{
			return false;
		}
		mLastPosition = mTouch.Position;
		return true;
	}
}
