/*
 * Hides the assigned button object at start and shows it again, with a log line, when
 * onTappedHandler is called.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour {

	public GameObject button;

	// Use this for initialization
	void Start () 
	{
		button.SetActive (false);
	}

	void onTappedHandler (BR_Button iButton)
	{
		Debug.Log ("DebugButton");
		button.SetActive (true);
	}
}
