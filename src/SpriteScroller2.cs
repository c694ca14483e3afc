/*
 * Scrolls this object sideways by pages. A touch that begins below Screen.height / 5 drags it, and
 * the position is clamped between the first and last page. When no drag is going on, it moves
 * toward the nearest page at SNAP_SPEED. Each frame it stores that frame's movement in mMovement
 * and the fractional page index in _floatIndex.
 */
using UnityEngine;

/// <summary>
/// 横スクロール。画面下の5分の1から始めたスワイプでページをめくり、離したら近いページへ寄せる。
/// </summary>
public class SpriteScroller2 : MonoBehaviour
{
	private const float SNAP_SPEED = 2000.0f;	//!< 寄せる速さ(1秒あたり).

	public float pageWidth = 640.0f;
	public int pageCount = 1;

	[HideInInspector]
	public Vector3 mMovement;		//!< このフレームの移動量.

	[HideInInspector]
	public float _floatIndex;		//!< 現在のページ(0から).

	private BRTouchManager mTouchManager;
	private bool mIsDragging;
	private float mLastTouchX;
	private float mOriginX;

	private void Awake()
	{
		mOriginX = transform.localPosition.x;
	}

	private void Update()
	{
		if (!mTouchManager)
		{
			mTouchManager = BRTouchManager.GetInstance();
		}
		Vector3 tPosition = transform.localPosition;
		float tX = tPosition.x;

		BRTouchManager.Touch tTouch;
		if (mTouchManager.getTouch(out tTouch))
		{
			if (tTouch.Phase == TouchPhase.Began)
			{
				mIsDragging = tTouch.Position.y < Screen.height / 5.0f;
				mLastTouchX = tTouch.Position.x;
			}
			else if (mIsDragging)
			{
				tX += tTouch.Position.x - mLastTouchX;
				mLastTouchX = tTouch.Position.x;
				mIsDragging = tTouch.Phase != TouchPhase.Ended;
			}
		}
		// Page 0 sits at mOriginX and later pages lie to its left, so a width of 640 with 3 pages
		// allows x from mOriginX − 1280 to mOriginX.
		tX = Mathf.Clamp(tX, mOriginX - (pageCount - 1) * pageWidth, mOriginX);

		float tPage = (float)System.Math.Round((mOriginX - tX) / pageWidth);
		float tPageX = mOriginX - tPage * pageWidth;
		if (!mIsDragging)
		{
			tX = tX < tPageX ? Mathf.Min(tX + SNAP_SPEED * Time.deltaTime, tPageX) : Mathf.Max(tX - SNAP_SPEED * Time.deltaTime, tPageX);
		}

		mMovement = new Vector3(tX - tPosition.x, 0.0f, 0.0f);
		transform.localPosition = new Vector3(tX, tPosition.y, tPosition.z);
		_floatIndex = tX == tPageX ? tPage : (mOriginX - tX) / pageWidth;
	}
}
