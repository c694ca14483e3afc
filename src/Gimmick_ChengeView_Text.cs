/*
 * Shows a one-time text window, either when textWindow is called or awakeTime seconds after Awake
 * when awakeText is set. Once the window is shown, the gimmick is marked finished and the object
 * is destroyed, and Awake destroys an already finished one before base.Awake runs.
 */
using UnityEngine;

public class Gimmick_ChengeView_Text : GimmickController_Base
{
	private Gimmick mGimmick;

	public string text;
	public string textEnglish;
	
	public bool vibration;
	
	public bool awakeText;
	public float awakeTime = 0.5f;
	
	protected override void Awake ()
	{
		mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
		if(mGimmick.isFinish())
		{
			Destroy(this.gameObject);
			return;
		}
		
		base.Awake ();
		
		if(awakeText)
		{
			Invoke("textWindow",awakeTime);
		}
	}
	
	public void textWindow()
	{
		if(vibration)
		{
			Handheld.Vibrate();
		}
		
		SingletonMonoBehaviour<UIWindowManager>.GetInstance().openTextWindow(this.gameObject, text);

		mGimmick.setFinish(true);
		Destroy(this.gameObject);
	}
}
