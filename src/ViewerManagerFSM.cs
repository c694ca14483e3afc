using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Core.
/// </summary>
[System.Serializable]
public class ViewerManager_Core
	:BR_FSMState<ViewerManagerState, ViewerManager>
{
	protected ViewerManager GetThis()
	{
		return base.GetThis();
	}
};

/// <summary>
/// Stop.
/// </summary>
[System.Serializable]
public class ViewerManagerState_STOP
	:ViewerManager_Core
{
	

};

/// <summary>
/// Input.
/// </summary>
[System.Serializable]
public class ViewerManagerState_INPUT
	:ViewerManager_Core
{

	// フリック操作として判定する移動距離。
	private const float FLICK_DISTANCE = 100.0f;

	// フリック操作の有効な入力時間。
	private const float FLICK_CHECK_TIME = 0.8f;
	public float ITEM_FLICK_RANGE =	200f;

	private const float itemSlotWindowPosition1 = -45f;
	private const float itemSlotWindowPosition2 = -110f;


	// 入力を管理するコンポーネント。
	private BRTouchManager mInputManager;

	// ポインタのサンプリング位置。
	private Vector2 mSamplingPos;

	// ポインタのサンプリング秒数。
	private float mFlickTimer;

	// フリック判定開始。
	private bool mSamplingStart;

	private int itemSlotWindowNumber;



	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Enter this instance.
	/// </summary>
	public override void Enter()
	{

		// タッチ情報を取得。
		if (!mInputManager) {
			mInputManager = SingletonMonoBehaviour<BRTouchManager>.GetInstance();
		}
		GetThis ().guide_SwipeDown.SetActive((SingletonMonoBehaviour<UIWindowManager>.GetInstance().isOpen()));

		if (GetThis ().getFrontViewer ().getCurrentView()) {
			if (GetThis ().getFrontViewer ().getCurrentView ().getView ().isFlickPrev ()) {
				GetThis ().guide_SwipeDown.SetActive(true);
			} else {
				GetThis().guide_SwipeDown.SetActive((SingletonMonoBehaviour<UIWindowManager>.GetInstance().isOpen()));
			}
		}
        ITEM_FLICK_RANGE = Screen.height / 5;
    }

	/// <summary>
	/// Update this instance.
	/// </summary>
	public override void Update()
	{
		// ポインタ情報を取得。
		BRTouchManager.Touch lPointerInfo;
		if (mInputManager.getTouch(out lPointerInfo)) {

			// 入力開始。
			if (lPointerInfo.Phase == TouchPhase.Began) {
				beginSampling(lPointerInfo.Position);
			}

			// フリック判定中。
			else if (lPointerInfo.Phase == TouchPhase.Moved ||
				lPointerInfo.Phase == TouchPhase.Stationary) {
				mFlickTimer -= Time.deltaTime;
			}

			// フリック操作終了。
			else if (lPointerInfo.Phase == TouchPhase.Ended) {
				flickAction(lPointerInfo.Position);
				mSamplingStart = false;
			}
			
		}
	}

	#endregion

	#region implemented abstract members of BR_FSMState

	/// <summary>
	/// Exit this instance.
	/// </summary>
	public override void Exit()
	{
	}

	#endregion

	/// <summary>
	/// Begins the sampling.
	/// </summary>
	/// <param name="iSamplingStartPosition">I sampling start position.</param>
	private void beginSampling(Vector2 iSamplingStartPosition)
	{
		mSamplingPos = iSamplingStartPosition;
		mFlickTimer = FLICK_CHECK_TIME;
		mSamplingStart = true;
	}


						// フリック操作。
	/// <summary>
	/// Flicks the action.
	/// </summary>
	/// <param name="iSamplingEndPosition">I sampling end position.</param>
	private void flickAction(Vector2 iSamplingEndPosition)
	{
		SingletonMonoBehaviour<ViewerManager>.GetInstance().flickMainDirection = 0;
		if(!SingletonMonoBehaviour<ViewerManager>.GetInstance().isFlick)
			return;
		// フリック入力していない、もしくは時間切れ。
		if (!mSamplingStart || mFlickTimer <= 0.0f)
			return;

        if (GetThis().isOpenUIWindow())
        {
            if (isFlickDown(iSamplingEndPosition)) {
				SingletonMonoBehaviour<UIWindowManager>.GetInstance().close();
            }
            if (!(mSamplingPos.y < ITEM_FLICK_RANGE))
                return;
        }

        // フリック操作中じゃない時、
        if (!GetThis().isChangeable())
			return;



        // 左
        if (isFlickLeft(iSamplingEndPosition)) {
			SingletonMonoBehaviour<ViewerManager>.GetInstance().flickMainDirection = 1;
			GetThis().getFrontViewer().flick_left();
		// 右
		} else if (isFlickRight(iSamplingEndPosition)) {
			SingletonMonoBehaviour<ViewerManager>.GetInstance().flickMainDirection = -1;
			GetThis().getFrontViewer().flick_right();
		// 下
		} else if (isFlickDown(iSamplingEndPosition)) {
			GetThis().getFrontViewer().flick_down();
		}
	}

	/// <summary>
	/// Determines whether this instance is flick down the specified iSamplingEndPosition.
	/// </summary>
	/// <returns><c>true</c> if this instance is flick down the specified iSamplingEndPosition; otherwise, <c>false</c>.</returns>
	/// <param name="iSamplingEndPosition">I sampling end position.</param>
	private bool isFlickDown(Vector2 iSamplingEndPosition)
	{
		if (GameObject.Find ("View_MiddleLamella1_back_diallock(Clone)") != null) {
			Debug.Log ("back_diallock(Clone)");
			float backY = Screen.height / 5 * 1.8f;

			if (mSamplingPos.y > backY) {
				return false;
			}
		}

		if (GameObject.Find ("View_MiddleLamella2_left_wallclock(Clone)") != null) {
			Debug.Log ("back_diallock(Clone)");
			float backY = Screen.height / 5 * 2.2f;

			if (mSamplingPos.y > backY) {
				return false;
			}
		}

		float moveValue = iSamplingEndPosition.y - mSamplingPos.y;
		if (moveValue < -FLICK_DISTANCE) {
			return true;
		}

		return false;
	}

	private void itemWindowMove(int moveValue)
	{
		Debug.Log("itemWindowMove");
		itemSlotWindowNumber += moveValue;
		if (itemSlotWindowNumber >= 0 && itemSlotWindowNumber <= 1)
		{
			float position;
			if (itemSlotWindowNumber == 0) {
				position = itemSlotWindowPosition1;
			} else {
				position = itemSlotWindowPosition2;
			}
			iTween.EaseType easeType = iTween.EaseType.linear;
			Hashtable aiTweenArg = new Hashtable();
			aiTweenArg.Add("x", position);
			aiTweenArg.Add("time", 0.25f);
			aiTweenArg.Add("isLocal", true);
			aiTweenArg.Add("easetype", easeType);
			iTween.MoveTo(SingletonMonoBehaviour<ViewerManager>.GetInstance().ItemSlotsRoot, aiTweenArg);
		}
		else if(itemSlotWindowNumber < 0)
		{
			itemSlotWindowNumber = 0;
		}
		else
		{
			itemSlotWindowNumber = 1;
		}
	}

	/// <summary>
	/// Determines whether this instance is flick left the specified iSamplingEndPosition.
	/// </summary>
	/// <returns><c>true</c> if this instance is flick left the specified iSamplingEndPosition; otherwise, <c>false</c>.</returns>
	/// <param name="iSamplingEndPosition">I sampling end position.</param>
	private bool isFlickLeft(Vector2 iSamplingEndPosition)
	{
		float moveValue = iSamplingEndPosition.x - mSamplingPos.x;
		if (moveValue < -FLICK_DISTANCE) {
			if (mSamplingPos.y < ITEM_FLICK_RANGE)
				return false;
		    mainViewMove (-1);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Determines whether this instance is flick right the specified iSamplingEndPosition.
	/// </summary>
	/// <returns><c>true</c> if this instance is flick right the specified iSamplingEndPosition; otherwise, <c>false</c>.</returns>
	/// <param name="iSamplingEndPosition">I sampling end position.</param>
	private bool isFlickRight(Vector2 iSamplingEndPosition)
	{
		float moveValue = iSamplingEndPosition.x - mSamplingPos.x;
		if (moveValue > FLICK_DISTANCE) {
			if (mSamplingPos.y < ITEM_FLICK_RANGE)
				return false;
		    mainViewMove (1);
			return true;
		}

		return false;
	}

	private void mainViewMove(int moveValue)
	{
		if (!SingletonMonoBehaviour<ViewerManager>.GetInstance ().getFrontViewer ().getCurrentView ().getView ().isFlickPrev ()) {
			iTween.EaseType easeType = iTween.EaseType.linear;
			Hashtable aiTweenArg = new Hashtable ();
			aiTweenArg.Add ("x", 50 * moveValue);
			aiTweenArg.Add ("time", 0.5f);
			aiTweenArg.Add ("isLocal", true);
			aiTweenArg.Add ("easetype", easeType);
			iTween.MoveTo (SingletonMonoBehaviour<ViewerManager>.GetInstance ().getMainViewer ().getCurrentView ().gameObject, aiTweenArg);
		}
	}
};

/// <summary>
/// Transition.
/// </summary>
[System.Serializable]
public class ViewerManagerState_TRANSITION
	:ViewerManager_Core
{



};
