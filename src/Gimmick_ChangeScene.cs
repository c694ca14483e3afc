/*
 * Switches to the configured changeScene through the SceneManager singleton after the base tap
 * handling.
 */
using UnityEngine;


/// <summary>
/// ギミックとして使われるシーンの変更
/// </summary>
public class Gimmick_ChangeScene : GimmickController_Base
{
	public Scene changeScene;
	
	//! Tag' handler.
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(changeScene);
	}
	
}
