/*
 * A number-lock confirm button that also animates a switch. After the base check and sound, a
 * "Button" tap drops moveSwitch to local y -10, and 0.1 seconds later buttonOff raises it to y
 * 7.5, keeping x and z.
 */
using UnityEngine;

public class InputNumberSetButtonMove : InputNumberSetButton
{
	
	public GameObject moveSwitch;

	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		// The base call runs the lock check and sound first, so the press animation comes after
		// them.
		base.OnButtonActionHandler(iTapBehaviour);
		
		if( iTapBehaviour.name == "Button" )
		{
			moveSwitch.transform.localPosition = new Vector3(moveSwitch.transform.localPosition.x, -10, moveSwitch.transform.localPosition.z);
			// Invoke calls buttonOff by name, so the string and the method name must match.
			Invoke("buttonOff", 0.1f);
		}
	}

	void buttonOff()
	{
		moveSwitch.transform.localPosition = new Vector3(moveSwitch.transform.localPosition.x, 7.5f, moveSwitch.transform.localPosition.z);
	}
	
}
