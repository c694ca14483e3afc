/*
 * A panel button that passes itself to HaneGimmickManager on each press, then shows the button
 * highlight for 0.1 seconds and plays the tap sound. The result of isCorrectAnswer is not used, so
 * right and wrong presses look and sound the same.
 */
using UnityEngine;

public class HanePanelSwitch : BRMenu
{
	public	SEList			tapButtonSE;
	public	string			correctCharacter;
	public	HaneGimmickManager	mHaneGimmickManager;
	public GameObject			button;

public	string	getCorrectCharacter()
	{
		return	correctCharacter;
	}
	
	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		Debug.Log("PanelSwitch on");
		
		base.OnButtonActionHandler(iButton);
		
		mHaneGimmickManager.isCorrectAnswer( this );


		button.SetActive( true );
		SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( tapButtonSE );
		// Invoke calls buttonOff by name to hide the highlight.
		Invoke("buttonOff", 0.1f);
	}

	void buttonOff()
	{
		button.SetActive( false );
	}

	void Awake()
	{
		button.SetActive( false );
	}
	
}
