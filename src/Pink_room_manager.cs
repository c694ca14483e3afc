/*
 * Counts the feathers collected in the pink room, keeps that count in PlayerPrefs, and shows one
 * icon per feather. windAdd raises and saves the count at once but plays the icon update, sounds
 * and frame animation only after the given delay; collecting the last icon also triggers a short
 * black fade in and out.
 */
using UnityEngine;
using System.Collections;

public class Pink_room_manager : SingletonMonoBehaviour<Pink_room_manager> {

	public GameObject[] windIcons;
	private int windValue;
	bool isIconView = true;

	public GameObject hane_get;
	public GameObject hane_waku;

	void Start () {
		// The stored count survives restarts; a fresh install starts at zero icons shown.
		windValue = PlayerPrefs.GetInt("PINKWINDVALUE", 0);
		windIconUpdate();
	}

	public void windAdd(float delayTime)
	{
		windValue++;
		PlayerPrefs.SetInt("PINKWINDVALUE", windValue);
		Invoke ("windAddMotion", delayTime);
	}

	void windAddMotion()
	{
		windIconUpdate();
		isIconView = true;
		
		// Completion is an exact match, so with five icons only the fifth feather plays the
		// full-set sound and fade.
		if(windValue == windIcons.Length)
		{
			SoundManager.GetInstance().PlaySE(SEList.hane_get);
			Invoke("hane_all_get",0.7f);
		}else
		{
			SoundManager.GetInstance().PlaySE(SEList.item_get);
		}
		hane_get.SetActive(true);
		Invoke("hane_get_finish",1f);
		
		// Scales the frame up to 1.2 over 0.5 seconds, then scrollEnd scales it back to 1, giving
		// one pulse.
		Hashtable args = new Hashtable();
		args.Add("Scale", new Vector3(1.2f,1.2f,1f));
		args.Add("time", 0.5f);
		args.Add("oncomplete", "scrollEnd");
		args.Add("oncompletetarget", gameObject);
		iTween.ScaleTo(hane_waku, args);
	}
	
	void scrollEnd()
	{
		iTween.ScaleTo(hane_waku, new Vector3(1f, 1f, 1f), 0.5f);
	}

	void hane_get_finish()
	{
		hane_get.SetActive(false);
	}

	void hane_all_get()
	{
		TransitionManager.GetInstance().blackFadeIN();
		Invoke("hane_all_get2",0.5f);
	}

	void hane_all_get2()
	{
		TransitionManager.GetInstance().blackFadeOut();
	}

	void windIconUpdate()
	{
		// Hides all icons, then shows the first windValue of them; for example a count of 3 with 5
		// icons shows icons 0 to 2.
		foreach (GameObject icon in windIcons)
		{
			icon.SetActive(false);
		}
		
		for (int i = 0; i < windValue; i++)
		{
			windIcons[i].SetActive(true);
		}
	}
}
