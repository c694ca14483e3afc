/*
 * Splash screen: fades in from black, then after 5 seconds asks SceneManager to switch to the
 * title scene.
 */
using UnityEngine;

/*
 * スプラッシュ画面
 */
public class Scene_Splash : SingletonMonoBehaviour<Scene_Splash>
{
	private TransitionManager mTransitionManager;
	private SceneManager mSceneManager;

	protected override void	Initialize()
	{
		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.blackFadeOut();
		
		Invoke("startTitle", 5.0f);
	}
	
	private void startTitle()
	{
		mSceneManager = SceneManager.GetInstance();
		mSceneManager.changeScene(Scene.TITLE);
		mTransitionManager.blackFadeIN();
	}
}
