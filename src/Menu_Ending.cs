/*
 * Ending-scene menu that reacts only to the button named Skip, changing to the title scene at most
 * once.
 */
using UnityEngine;

/// <summary>
/// エンディングシーンのメニュー
/// </summary>
public class Menu_Ending : BRMenu 
{
	#region private

	private SceneManager mSceneManager;
	private SoundManager mSoundManager;
	private bool mInputed;
	#endregion

	#region ButtonEvent

	/// <summary>
	/// ボタンイベント受付
	/// </summary>
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		// After the first Skip, every later button event is ignored, so the scene change is
		// requested only once.
		if (mInputed)
		{
			return;
		}

		if (iButton.name == "Skip")
		{
			changeTitleScene();
		}
	}

	/// <summary>
	/// タイトルシーンに移行
	/// </summary>
	private void changeTitleScene()
	{
		mSceneManager.changeScene(Scene.TITLE);
		mInputed = true;
	}

	#endregion

	#region MonoBehaviour

	private void Awake()
	{
		mSceneManager = SingletonMonoBehaviour<SceneManager>.GetInstance();
		mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
		// Each new instance starts out accepting input.
		mInputed = false;
	}

	#endregion
}
