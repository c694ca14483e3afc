/*
 * Sends the player to the title scene when the home button is tapped, and ignores later taps once
 * the change has started.
 */
using UnityEngine;

public class Menu_Main : BRMenu
{
	private bool mInputed;

	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		if( mInputed ) return; //すでに画面を切り替えていたら何もしない
		if( iButton.name == "Btn_Home" )
		{
			SceneManager.GetInstance().changeScene( Scene.TITLE );
			mInputed = true;
		}
	}

	private void Awake()
	{
		mInputed = false;
	}
}
