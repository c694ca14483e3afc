/*
 * Two-state switch that keeps an on or off flag and shows switch_On or switch_Off to match; either
 * object may be left unset. Awake sets the start state from startOFF, and the ON and OFF context
 * menu entries let it be flipped in the editor.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
	public bool startOFF = true;

	public GameObject switch_On;
	public GameObject switch_Off;
	
	#region Instance
	/*--------------------------------------
	 * インスタンス変数
	 *--------------------------------------*/

	#region 非公開
	
	// スイッチが押された？
	private bool		mIsSwitch;
	
	private SoundManager mSoundManager;
	#endregion
	#endregion

	#region BR_Switch
	public bool isSwitch ()
	{
		return mIsSwitch;
	}
	
	public void reverseSwitch ()
	{
		setSwitch (!mIsSwitch);
	}
	
	public void setSwitch (bool iIsSwitchOn)
	{
		// The visuals change before the flag; a missing object is skipped and the flag is still
		// updated.
		if (switch_On != null) {
			switch_On.SetActive (iIsSwitchOn);
		}
				
		if (switch_Off != null) {
			switch_Off.SetActive (!iIsSwitchOn);
		}

		mIsSwitch = iIsSwitchOn;
	}

	[ContextMenu("ON")]
	public void setON()
	{
		setSwitch(true);
	}

	[ContextMenu("OFF")]
	public void setOFF()
	{
		setSwitch(false);
	}
	#endregion
	
	#region MonoBehaviour
	private void Awake()
	{
		mSoundManager = SoundManager.GetInstance();
		// startOFF true gives setSwitch(false), so the switch starts off with switch_Off shown.
		setSwitch(!startOFF);
	}
	#endregion
}
