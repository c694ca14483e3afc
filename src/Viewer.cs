using UnityEngine;
using System.Collections;

/// <summary>
/// ビューア
/// </summary>
public class Viewer : SingletonMonoBehaviour<Viewer>
{
	/// <summary>
	/// ビューを表示する親。
	/// </summary>
	public Transform viewRoot;


	/// <summary>
	/// 画面に表示されていないView
	/// </summary>
	protected Views mViews;


	/// <summary>
	/// 現在表示されているView。
	/// </summary>
	protected ViewController mCurrentViewController;


	/// <summary>
	/// ビューの状態遷移。
	/// </summary>
	[System.Serializable]
	private class ViewerFSM
	: BR_FSM<ViewerState, Viewer>
	{
	};


	/// <summary>
	/// ビューの状態遷移。
	/// </summary>
	private ViewerFSM mFSM;


	/// <summary>
	/// 表示されているビュー遷移するビュー。
	/// </summary>
	private ViewController mChangeViewController;


	/// <summary>
	/// 遷移するビュー。イベント管理で切り替えるものです。パラメータを持ちません。
	/// </summary>
	private View mChangeView;



	/// <summary>
	/// Returns the base.getID().
	/// </summary>
	public ViewerState getState()
	{
		return mFSM.GetID();
	}


	/// <summary>
	/// Determines whether this instance is state the specified iState.
	/// </summary>
	/// <returns><c>true</c> if this instance is state the specified iState; otherwise, <c>false</c>.</returns>
	/// <param name="iState">If set to <c>true</c> i state.</param>
	public bool isState(ViewerState iState)
	{
		return mFSM.GetID() == iState;
	}


														// 現在表示されているビューの取得。
														// @note 参照取得。
	/// <summary>
	/// Returns the current view.
	/// </summary>
	/// <returns>The current view.</returns>
	public ViewController getCurrentView()
	{
		return mCurrentViewController;
	}





	/// <summary>
	/// Determines whether this instance is changing.
	/// </summary>
	/// <returns><c>true</c> if this instance is changing; otherwise, <c>false</c>.</returns>
	public bool isChanging()
	{
		if (isState(ViewerState.OPENING) ||
			isState(ViewerState.CLOSING) ||
			isState(ViewerState.TRANSITION)) {
			return true;
		}

		return false;
	}


	/// <summary>
	/// Determines whether this instance is changeable.
	/// </summary>
	/// <returns><c>true</c> if this instance is changeable; otherwise, <c>false</c>.</returns>
	public bool isChangeable()
	{

		if (isChanging())
			return false;

		return true;

	}




								// 左をフリックしてビュー遷移。
	/// <summary>
	/// Flick_left this instance.
	/// </summary>
	public virtual void flick_left()
	{
	}


											// 右をフリックしてビュー遷移。
	/// <summary>
	/// Flick_right this instance.
	/// </summary>
	public virtual void flick_right()
	{
	}

							// 下をフリックしてビュー遷移。
	/// <summary>
	/// Flick_down this instance.
	/// </summary>
	public virtual void flick_down()
	{

	}

									// ビュー遷移が終了したら呼ばれます。
	/// <summary>
	/// Raises the transition end event.
	/// </summary>
	/// <param name="iTransitionController">遷移したコントローラです。</param>
	public virtual void onTransitionEnd(ViewController iTransitionController)
	{
	}


												// 閉じる！
	/// <summary>
	/// Close this instance.
	/// </summary>
	public virtual void close()
	{
		// 閉じるエフェクトを使って、下にあるビューを隠します。
		close(TransitionType.BLACK_FADE);
	}

	/// <summary>
	/// Close the specified iType.
	/// </summary>
	/// <param name="iType">I type.</param>
	public virtual void close(TransitionType iType)
	{

		if (!isChangeable())
			return;


		// 閉じるステートになります。
		mFSM.ChangeState(ViewerState.CLOSING);

		if (iType == TransitionType.FADE_OUT) {
			// フェードアウト。
			fadeOut();
		} else if (iType == TransitionType.BLACK_FADE) {
			SingletonMonoBehaviour<TransitionManager>.GetInstance().blackFadeIN();
		}

	}





												// ビュー変更。
	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewID">I change view I.</param>
	public virtual void changeView(int iChangeViewID)
	{
		changeView(mViews.GetView(iChangeViewID), TransitionType.NONE);
	}

													// ビュー変更。
	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewStringID">I change view string I.</param>
	public virtual void changeView(string iChangeViewStringID)
	{
		changeView(mViews.GetView(iChangeViewStringID), TransitionType.NONE);
	}

										// ビュー変更。
	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">I change view.</param>
	public virtual void changeView(View iChangeView)
	{
		changeView(iChangeView, TransitionType.NONE);
	}

																// ビュー変更。
	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewID">I change view I.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public virtual void changeView(int iChangeViewID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewID), iTransitionType);
	}

																		// ビュー変更。
	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeViewStringID">I change view string I.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public virtual void changeView(string iChangeViewStringID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iChangeViewStringID), iTransitionType);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">I change view.</param>
	/// <param name="iTransitionType">I transition type.</param>
	public virtual void changeView(View iChangeView, TransitionType iTransitionType)
	{

		// ビュー未設定なら処理しない。
		if (iChangeView == null)
			return;

		// ビュー遷移中は外部入力不可にします。
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeState(
			ViewerManagerState.TRANSITION);

		viewTransition(iChangeView, iTransitionType);

	}


	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">遷移するビュー View Change View I Cange View.</param>
	public void viewTransition(View iChangeView)
	{
		viewTransition(iChangeView, TransitionType.NONE);
	}

	/// <summary>
	/// Changes the view.
	/// </summary>
	/// <param name="iChangeView">遷移するビュー View Change View I Cange View.</param>
	/// <param name="iTransitionType">遷移タイプ TransitionType Transition Type I Transition Type.</param>
	public void viewTransition(View iChangeView, TransitionType iTransitionType)
	{

		// 遷移処理できない時。
		if (!isChangeable())
		{
			return;
		}

		// 遷移するビューをメモ。
		mChangeView = iChangeView;


		// 現在のコントローラがなければ、オープンになります。
		if (!mCurrentViewController)
			mFSM.ChangeState(ViewerState.OPENING);
		else
			mFSM.ChangeState(ViewerState.TRANSITION);


		// トランジションタイプ分け。
		switch (iTransitionType) {
		case TransitionType.NONE:
			unTransition();
			break;
		case TransitionType.FADE_IN:
			fadeIn();
			break;
		case TransitionType.FADE_OUT:
			fadeOut();
			break;
		case TransitionType.BLACK_FADE:
			blackFade();
			break;
		}

	}


												// ビューを作成。
	/// <summary>
	/// Creates the change view controller.
	/// </summary>
	public void createChangeViewController()
	{
		// メモしておいたビューで遷移するビューを作成します。
		AnalyticsWrapper.analyticsTrackView(mChangeView.getName());

		mChangeViewController = createViewController(mChangeView);

		SingletonMonoBehaviour<SoundManager>.GetInstance().PlayBGM(BGMList.MAIN1, 0.5f, 1f);
	}




	IEnumerator loadAsset(string fileName) {

		using( WWW www = new WWW(SingletonMonoBehaviour<DLManager>.GetInstance().getFilePath(fileName)) ) {

			yield return www;

			if(string.IsNullOrEmpty(www.error)) {
				AssetBundle assetBundle = www.assetBundle;
				if(GameObject.Find("BackImage")!= null){
					Debug.Log("Find BackImage");
					GameObject.Find("BackImage").GetComponent<SpriteRenderer>().sprite = (Sprite)assetBundle.Load(fileName, typeof(Sprite));
				}else{
					Debug.Log("null BackImage");
				}
				assetBundle.Unload(false);
			}

			www.Dispose();
		}
	}
															// パラメータを全て初期化。
	/// <summary>
	/// Resets the parameters.
	/// </summary>
	public void resetParameters()
	{

		if (!mCurrentViewController) {
			Debug.Log("Current View is NULL");
			return;
		}

		// 現在のビューを破棄。
		Destroy(mCurrentViewController.gameObject);
		mCurrentViewController = null;
	}








	/// <summary>
	/// 目が覚めた時に呼ばれます。
	/// </summary>
	protected virtual void Awake()
	{
		mFSM = new ViewerFSM().Init(this) as ViewerFSM;
		mFSM.AddState(ViewerState.OPEN, new Viewer_OPEN());
		mFSM.AddState(ViewerState.CLOSE, new Viewer_CLOSE());
		mFSM.AddState(ViewerState.TRANSITION, new Viewer_TRANSITION());
		mFSM.AddState(ViewerState.OPENING, new Viewer_OPENING());
		mFSM.AddState(ViewerState.CLOSING, new Viewer_CLOSING());

		mViews = SingletonMonoBehaviour<Views>.GetInstance();

		// クローズにしておきます。
		mFSM.ChangeState(ViewerState.CLOSE);

	}


	/// <summary>
	/// トランジションを使いません。
	/// </summary>
	private void unTransition()
	{
		// ビューを作成する。
		createChangeViewController();

		// 遷移が終わった、合図です。
		transitionEnd();
	}



												// 遷移するビューをフェードインさせます。
	/// <summary>
	/// Fades the in.
	/// </summary>
	private void fadeIn()
	{

		// ビューを作成する。
		createChangeViewController();

		// 真後ろに持っていく。
		mChangeViewController.transform.Translate(
			0,
			0,
			-100
		);

		fade(0.0f, 1.0f, 0.2f);
	}

															// 表示しているビューをフェードアウトさせます。
															// ビューはその後、破棄されます。
	/// <summary>
	/// Fades the out.
	/// </summary>
	private void fadeOut()
	{

		// ビューを作成する。閉じる時は表示しているビューだけをフェードアウトさせます。
		if (!isState(ViewerState.CLOSING))
			createChangeViewController();

		if (mChangeViewController) {
			// 真後ろに持っていく。
			mChangeViewController.transform.Translate(
				0,
				0,
				-100
			);
		}

		fade(1.0f, 0.0f, 0.2f);

	}
						// すりガラスとして表示。
	/// <summary>
	/// Fade the specified iFrom, iTo and iTime.
	/// </summary>
	/// <param name="iFrom">I from.</param>
	/// <param name="iTo">I to.</param>
	/// <param name="iTime">I time.</param>
	private void fade(float iFrom, float iTo, float iTime)
	{

		// 途中で遷移（コントローラが作成されていない）してきた時。
		if (isState(ViewerState.CLOSING)
			&& !mChangeViewController
			&& !mCurrentViewController)
		{
			// 破棄したので閉じ状態。
			mFSM.ChangeState(ViewerState.CLOSE);
			return;
		}

		// 閉じる時。
		if (isState(ViewerState.CLOSING)) {

			// スプライトをレンダーキューにそろえる。
			mCurrentViewController.resetSpriteList();
			mCurrentViewController.changeAlpha(iFrom);

		} else { // それ以外。
				 // 新しく作成したビューコントロールを処理させます。
			mChangeViewController.resetSpriteList();
			mChangeViewController.changeAlpha(iFrom);

		}
		// 白くしていく。
		Hashtable aiTweenArg = new Hashtable();
		aiTweenArg.Add("from", iFrom);
		aiTweenArg.Add("to", iTo);
		aiTweenArg.Add("time", iTime);
		aiTweenArg.Add("onupdate", "setViewControllerAlpha");
		aiTweenArg.Add("oncomplete", "transitionEnd");
		aiTweenArg.Add("oncompletetarget", gameObject);
		iTween.ValueTo(gameObject, aiTweenArg);
	}

	private void setViewControllerAlpha(float iAlpha)
	{

		if (isState(ViewerState.CLOSING)) {
			mCurrentViewController.changeAlpha(iAlpha);
		} else { // それ以外。
				 // 新しく作成したビューコントロールを処理させます。
			mChangeViewController.changeAlpha(iAlpha);
		}


	}

														// 全体を真っ暗にした後戻していきます。
	/// <summary>
	/// Black fade.
	/// </summary>
	private void blackFade()
	{
        SingletonMonoBehaviour<TransitionManager>.GetInstance().blackFadeIN();
	}




	/// <summary>
	/// ビュー情報から、ビューのコントローラを作成します。
	/// </summary>
	/// <returns>The view controller.</returns>
	/// <param name="iView">I view.</param>
	private ViewController createViewController(View iView)
	{
		// ビューコントロールを作成。
		ViewController lViewController =
			Instantiate(iView.GetResource<ViewController>()) as ViewController;

		// 親に登録する。
		lViewController.transform.parent =
			viewRoot;

		lViewController.transform.localPosition = Vector3.zero;

		if (SingletonMonoBehaviour<ViewerManager>.GetInstance().flickMainDirection != 0)
		{
			lViewController.transform.localPosition = new Vector3(30 * SingletonMonoBehaviour<ViewerManager>.GetInstance().flickMainDirection,
				lViewController.transform.localPosition.y,
				lViewController.transform.localPosition.z);
			iTween.EaseType easeType = iTween.EaseType.linear;
			Hashtable aiTweenArg = new Hashtable();
			aiTweenArg.Add("x", 0);
			aiTweenArg.Add("time", 0.5f);
			aiTweenArg.Add("isLocal", true);
			aiTweenArg.Add("easetype", easeType);
			iTween.MoveTo(lViewController.gameObject, aiTweenArg);

		}

		if (SingletonMonoBehaviour<ViewerManager>.GetInstance().mainZoomOut)
		{
			Debug.Log("mainViewMoveEnd");
			lViewController.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			iTween.EaseType easeType = iTween.EaseType.linear;
			Hashtable aiTweenArg = new Hashtable();
			aiTweenArg.Add("x", 1.0f);
			aiTweenArg.Add("y", 1.0f);
			aiTweenArg.Add("z", 1.0f);
			aiTweenArg.Add("time", 0.5f);
			aiTweenArg.Add("isLocal", true);
			aiTweenArg.Add("easetype", easeType);
			iTween.ScaleTo(lViewController.gameObject, aiTweenArg);
		}

		// ビューをセットします。
		lViewController.setView(iView);

		// ビューを返します。
		return lViewController;
	}


										// 遷移が終了。
	/// <summary>
	/// Transitions the end.
	/// </summary>
	public void transitionEnd()
	{

		// 閉じる場合でした。
		if (isState(ViewerState.CLOSING)) {

			// 閉じた状態に。
			mFSM.ChangeState(ViewerState.CLOSE);

		} else {

			// オープンになりました。
			mFSM.ChangeState(ViewerState.OPEN);

			// 前のビューが残っていたら破棄します。
			if (mCurrentViewController) {
				mChangeViewController.setPrevViewID(mCurrentViewController.getID());
				Destroy(mCurrentViewController.gameObject);
			}

			// 遷移するビューが新しいビューになります。
			mCurrentViewController = mChangeViewController;


		}

		// ビュー遷移が終了したら呼ばれます。
		// 終了するコントローラを知らせます。
		onTransitionEnd(mChangeViewController);

		// 遷移ビューを破棄。
		mChangeViewController = null;

		// ビュー遷移が終了したから再度外部入力を有効に。
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeState(
			ViewerManagerState.INPUT);
		SingletonMonoBehaviour<ViewerManager>.GetInstance().isFlick = true;
		SingletonMonoBehaviour<ViewerManager>.GetInstance().changeViewWall.SetActive(false);
		SingletonMonoBehaviour<ViewerManager>.GetInstance().mainZoomOut = false;

		SingletonMonoBehaviour<SaveData>.GetInstance().save();
	}


	/// <summary>
	/// 行動物更新を行います。
	/// </summary>
	private void Update()
	{
		mFSM.Update();
	}


	// EOC
};
