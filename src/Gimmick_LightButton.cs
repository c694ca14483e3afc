/*
 * Links this toggle to the shared light state. After the base tap handling, each tap pushes the
 * open state to BrightnessManager and refreshes it. Awake copies the manager's current light state
 * into this toggle.
 */
using UnityEngine;

public class Gimmick_LightButton : Gimmick_TappedOpenClose
{
	private BrightnessManager mBrightnessManager;
	
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		mBrightnessManager.setLight(isOpen());
		mBrightnessManager.updateState();
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		mBrightnessManager = SingletonMonoBehaviour<BrightnessManager>.GetInstance();
		if(mBrightnessManager.isLight())
		{
			open();
		}
		else
		{
			close();
		}
	}

}
