/*
 * Cannon effect: plays its sound on Start and vibrates the device half a second later.
 */
using UnityEngine;

public class TaihouEffect : MonoBehaviour {

	void Start()
	{
		SoundManager.GetInstance().PlaySE(SEList.SE_33);
		Invoke("flush",0.5f);
	}

	public void flush()
	{
		Handheld.Vibrate();
	}
}
