/*
 * Switches scene on tap only when the item slot's selected item matches keyItemStringID. Passing
 * false asks for no deletion, so the item stays in the slot.
 */
using UnityEngine;


/// <summary>
/// ギミックとして使われるシーンの変更
/// </summary>
public class Gimmick_ChangeScene_UseItem : GimmickController_Base
{
	
	public Scene changeScene;
	public string keyItemStringID;
	
	//! Tag' handler.
	public override void Tapped(TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		
		if(mGimmickManager.isSelectedKeyItem(keyItemStringID, false))
		{
			SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(changeScene);
		}
	}
	
}
