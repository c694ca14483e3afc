/*
 * Starts the main scene by fading in from black.
 */
using UnityEngine;

public class Scene_Main : SingletonMonoBehaviour<Scene_Main>
{
	private TransitionManager mTransitionManager;
	
	protected override void	Initialize()
	{
		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.blackFadeOut();
	}
	
	private void	playMainSE()
	{
	}
}
