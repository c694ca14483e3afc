/*
 * Runs the main view sequence. It tracks the current view, moves left, right or back on flicks
 * with a black fade, and saves the current view ID so a later session starts there. Awake
 * registers and loads its save entry before changing to startView, which lets a saved view replace
 * the default.
 */
using UnityEngine;

/// <summary>
/// ゲーム開始時に毎回入るViewSequence
/// </summary>
public class MainViewer : Viewer, ISaveLoad
{
	public const string SAVE_KEY = "SCENE_MAIN";
	public const string KEY_CURRENT_VIEW = "CurrentView";
	private ViewerManager mViewersManager;

	/// <summary>
	/// The first view ID used when nothing is saved; load overwrites it with the saved ID.
	/// </summary>
	public int startView = 1;

	void ISaveLoad.save(SaveData iSaveData)
	{
		// Stores the ID of the view on screen at save time.
		iSaveData.set(SAVE_KEY, KEY_CURRENT_VIEW, mCurrentViewController.getID());
	}

	void ISaveLoad.load(SaveData iSaveData)
	{
		startView = iSaveData.get(SAVE_KEY, KEY_CURRENT_VIEW, startView);
	}

	#region フリック

	public override void flick_left()
	{
		changeView(mCurrentViewController.getLeftViewID(), TransitionType.BLACK_FADE);
	}
	
	public override void flick_right()
	{
		changeView(mCurrentViewController.getRightViewID(), TransitionType.BLACK_FADE);
	}

	public override void flick_down()
	{
		changePrevView();
	}

	#endregion

	#region 

	public override void onTransitionEnd(ViewController iNextViewController)
	{

	}

	/// <summary>
	/// 前のビューへフリックしてみる
	/// </summary>
	public void changePrevView()
	{
		// Flicking down does nothing on a view that doesn't allow going back.
		if (!mCurrentViewController.isFlickPrev())
		{
			return;
		}
		changeView(mCurrentViewController.getPrevViewID(true), TransitionType.BLACK_FADE);
	}

	#endregion

	#region private

	protected override void Awake()
	{
		base.Awake();
		mViewersManager = SingletonMonoBehaviour<ViewerManager>.GetInstance();
		mViewersManager.changeState(ViewerManagerState.INPUT);

		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(SAVE_KEY, this);
		SingletonMonoBehaviour<SaveData>.GetInstance().load(SAVE_KEY);

		// Must follow the load above; otherwise the game would always open at the default view.
		changeView(startView);
	}

	private void OnDestroy()
	{
		if (SingletonMonoBehaviour<SaveData>.GetInstance())
		{
			SingletonMonoBehaviour<SaveData>.GetInstance().removeRegister(SAVE_KEY);
		}
	}

	#endregion
}
