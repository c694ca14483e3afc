/*
 * Opening-scene menu in which the Skip button moves to the main scene and the SkipButtonOn button
 * reveals the skip button, which Awake hides. After the scene change is requested, mInputed blocks
 * every later tap.
 */
using UnityEngine;

public class Menu_Opening : BRMenu
{
	public GameObject skipButton;
	
	private SceneManager mSceneManager;
	private SoundManager mSoundManager;
	
	private bool mInputed;

	// -------------------------
	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		if( mInputed ) return;
		
		switch( iButton.name )
		{
			case "Skip":
				changeMainScene();
				break;
			case "SkipButtonOn":
				skipButton.SetActive(true);
				break;
		}
	}

	// -------------------------
	private void changeMainScene()
	{
		mSceneManager.changeScene( Scene.MAIN );
		mInputed = true;
	}

	private void Awake()
	{
		mSceneManager = SceneManager.GetInstance();
		mSoundManager = SoundManager.GetInstance();
		
		mInputed = false;
		
		skipButton.SetActive(false);
	}

}
