/*
 * Title screen setup: starts the title BGM and fades in from black.
 */
using UnityEngine;

public class Scene_Title : SingletonMonoBehaviour<Scene_Title>
{
	private TransitionManager mTransitionManager;
	
	protected override void	Initialize()
	{
		SoundManager.GetInstance().PlayBGM(BGMList.TITLE,0.1f);

		mTransitionManager = TransitionManager.GetInstance();
		mTransitionManager.blackFadeOut();
	}
}
