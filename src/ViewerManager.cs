using UnityEngine;

/// <summary>
/// メイン／サブビュワー切り替え管理クラス。
/// </summary>
public class ViewerManager
	: SingletonMonoBehaviour<ViewerManager>
{
	/// <summary>
	/// メインビュワー。
	/// </summary>
	public MainViewer mainViewer;

	/// <summary>
	/// サブビュワー。
	/// </summary>
	public SubViewer subViewer;

	public GameObject guide_SwipeDown;

	public	GameObject	ItemSlotsRoot;

	public int flickMainDirection = 0;

	public bool mainZoomOut = false;

	private ViewController mChangeViewController;

	private Views mViews;

	/// <summary>
	/// メインビュワーを取得。
	/// </summary>
	/// <returns>The main viewer.</returns>
	public MainViewer getMainViewer()
	{
		return mainViewer;
	}

	/// <summary>
	/// サブビュワーを取得。
	/// </summary>
	/// <returns>The sub viewer.</returns>
	public SubViewer getSubViewer()
	{
		return subViewer;
	}

	/// <summary>
	/// UIウィンドウが開いているか。
	/// </summary>
	/// <returns><c>true</c>, if open UI window was ised, <c>false</c> otherwise.</returns>
	public bool isOpenUIWindow()
	{
		return mUIWindowManager.isOpen();
	}



	/// <summary>
	/// ビュワーマネージャーの状態遷移管理。
	/// </summary>
	[System.Serializable]
	private class ViewerManagerFSM
	: BR_FSM<ViewerManagerState, ViewerManager>
	{
	};

	/// <summary>
	/// ビュワーマネージャーの状態遷移。
	/// </summary>
	private ViewerManagerFSM mFSM;

	private TouchHandler mTouchHandler;

	private UIWindowManager mUIWindowManager;

	private bool isModoruSE;



	/// <summary>
	/// Determines whether this instance is state the specified iState.
	/// </summary>
	/// <returns><c>true</c> if this instance is state the specified iState; otherwise, <c>false</c>.</returns>
	/// <param name="iState">If set to <c>true</c> i state.</param>
	public bool isState(ViewerManagerState iState)
	{
		return mFSM.GetID() == iState;
	}

	/// <summary>
	/// Changes the state.
	/// </summary>
	/// <param name="iState">I state.</param>
	public void changeState(ViewerManagerState iState)
	{
		mFSM.ChangeState(iState);
	}



	/// <summary>
	/// FrontPageを取得。
	/// </summary>
	/// <returns>The main viewer.</returns>
	public Viewer getFrontViewer()
	{
		// サブビューが閉じ状態以外。
		if (!subViewer.isState(ViewerState.CLOSE))
			return subViewer;

		// メインビュワを返す。
		return mainViewer;
	}




	/// <summary>
	/// ビュー遷移可能か。
	/// </summary>
	/// <returns><c>true</c>, if changeable was ised, <c>false</c> otherwise.</returns>
	public bool isChangeable()
	{

		// ビュワー外部入力が全部許可されている。
		if (!isState(ViewerManagerState.INPUT))
			return false;

		// メインがチェンジ不可。
		if (!mainViewer.isChangeable())
			return false;

		// サブがチェンジ不可。
		if (!subViewer.isChangeable())
			return false;

		return true;
	}





	/// <summary>
	/// ビューを変更するビューパラメータの場合。ビュー固定型ビュワ向けです。
	/// </summary>
	/// <param name="iChangeViewID">I change view I.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	public void changeView(int iChangeViewID, bool iIsMainView)
	{
		changeView(mViews.GetView(iChangeViewID), iIsMainView, TransitionType.NONE);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewStringID">I change view string I.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	public void changeView(string iChangeViewStringID, bool iIsMainView)
	{
		changeView(mViews.GetView(iChangeViewStringID), iIsMainView, TransitionType.NONE);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">I change view.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	public void changeView(View iChangeView, bool iIsMainView)
	{
		changeView(iChangeView, iIsMainView, TransitionType.NONE);
	}



	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewID">I change view I.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public void changeView(int iChangeViewID, bool iIsMainView, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewID), iIsMainView, iTransitionType);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewStringID">I change view string I.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public void changeView(string iChangeViewStringID, bool iIsMainView, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewStringID), iIsMainView, iTransitionType);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">I change view.</param>
	/// <param name="iIsMainView">If set to <c>true</c> i is main view.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public void changeView(View iChangeView, bool iIsMainView, TransitionType iTransitionType)
	{

		// ビュー遷移可能じゃなければ、動作させない。
		if (!isChangeable())
			return;

		// ブラックフェードなら、呼び出し先ビュワー一つで動作させる。
		if (iTransitionType == TransitionType.BLACK_FADE)
		{
			// メインビュワーを動かすか。
			if (iIsMainView) {
				mainViewer.changeView(iChangeView, iTransitionType);
				// サブビュワーを動かすか。
			} else {
				subViewer.changeView(iChangeView, iTransitionType);
			}
		}


			// それ以外なら。
		else
		{
			Debug.Log("iIsMainView = " + iIsMainView);
			// メインビュワー
			if (iIsMainView) {
				mainViewer.changeView(iChangeView, iTransitionType);

				// サブビュワー
			} else {
				subViewer.changeView(iChangeView, iTransitionType);
			}

		}

	}


	/// <summary>
	/// サブビュワを閉じます。
	/// </summary>
	public void closeSubView()
	{
		Debug.Log("closeSubView");

		// ビュー遷移可能じゃなければ、動作させない。
		if (!isChangeable())
			return;

		subViewer.close();
	}


	/// <summary>
	/// Changes the view zoom.
	/// </summary>
	public void changeViewZoom()
	{
		SingletonMonoBehaviour<ViewerManager>.GetInstance().isFlick = false;
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewWall.SetActive(true);
		SingletonMonoBehaviour<ViewerManager>.GetInstance().mainZoomOut = true;
	}

	/// <summary>
	/// 初期化。
	/// </summary>
	protected override void Initialize()
	{
		mTouchHandler = SingletonMonoBehaviour<TouchHandler>.GetInstance();
		mUIWindowManager = SingletonMonoBehaviour<UIWindowManager>.GetInstance();
		mViews = SingletonMonoBehaviour<Views>.GetInstance();

		mFSM = new ViewerManagerFSM().Init(this) as ViewerManagerFSM;
		mFSM.AddState(ViewerManagerState.STOP, new ViewerManagerState_STOP());
		mFSM.AddState(ViewerManagerState.INPUT, new ViewerManagerState_INPUT());
		mFSM.AddState(ViewerManagerState.TRANSITION, new ViewerManagerState_TRANSITION());

		mFSM.ChangeState(ViewerManagerState.STOP);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		mFSM.Update();
		mTouchHandler.enabled = isChangeable();
	}

	/// <summary>
	/// On tapped handler.
	/// </summary>
	/// <param name="iButton">I button.</param>
	public void onTappedHandler(BR_Button iButton)
	{
		if (iButton.name == "FleckDown" || iButton.name == "TextBack" || iButton.name == "Blind")
		{
			if(!isModoruSE)
			{
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_modoru_b);
				isModoruSE = true;
				Invoke("resetModoruSE", 1);

			}

			guide_SwipeDown.SetActive(false);
			guide_SwipeDown.SetActive(getFrontViewer().getCurrentView().getView().isFlickPrev());

			// もし開いていたら。
			if (isOpenUIWindow())
			{
				SingletonMonoBehaviour<UIWindowManager>.GetInstance().close();
				return;
			}

			// フリック操作中じゃない時、
			if (!isChangeable())
				return;

			getFrontViewer().flick_down();

		}
		else if (iButton.name == "BackTap")
		{
			Debug.Log("BackTap");
			SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.SE_TapNoting);
		}





	}

	public void resetModoruSE()
	{
		isModoruSE = false;
	}



	public bool isFlick = true;
	public GameObject changeViewWall;


};
