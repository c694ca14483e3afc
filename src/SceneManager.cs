/*
 * Changes scenes: changeScene saves data, starts a black fade-in and records the target scene, and
 * Update loads that scene once the transition manager reports IDLE.
 */
using UnityEngine;

public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
	private TransitionManager mTransitionManager;
	private bool mIsSettedNextScene;
	private Scene mNextScene;

	public void changeScene(Scene iScene)
	{
		SaveData.GetInstance().save();
		mTransitionManager.blackFadeIN();
		
		mNextScene = iScene;
		mIsSettedNextScene = true;
        AnalyticsWrapper.analyticsTrackView(iScene.ToString());
	}


	protected override void Initialize()
	{
		mTransitionManager = TransitionManager.GetInstance();
		
		mIsSettedNextScene = false;
	}
	
	void Update()
	{
		// The flag stops Update from loading again until another changeScene call sets it.
		if (!mIsSettedNextScene) { return; }
		
		if (mTransitionManager.isState(TransitionState.IDLE)) {
			Application.LoadLevel(mNextScene.ToString());
			mIsSettedNextScene = false;
		}
	}

    public void OnApplicationQuit()
    {
        AnalyticsWrapper.stop();
    }
}
