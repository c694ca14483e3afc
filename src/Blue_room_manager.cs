/*
 * Counts the blue room's collected wind pieces, saved under BLUEWINDVALUE, and shows that many
 * icons from the start of the array. windAdd saves the new count at once but refreshes the icons
 * only after the delay. Reaching the icon count (3, as Scenes builds it) plays hane_get; any other
 * count plays item_get.
 */
using UnityEngine;

/// <summary>
/// ブルールームの鍵羽の数を管理する。
/// </summary>
public class Blue_room_manager : SingletonMonoBehaviour<Blue_room_manager>
{
	public GameObject[] windIcons;
	private int windValue;

	void Start()
	{
		windValue = PlayerPrefs.GetInt("BLUEWINDVALUE", 0);
		windIconUpdate();
	}

	public void windAdd(float delayTime)
	{
		windValue++;
		PlayerPrefs.SetInt("BLUEWINDVALUE", windValue);
		Invoke("windAddMotion", delayTime);
	}

	void windAddMotion()
	{
		windIconUpdate();

		if (windValue == windIcons.Length)
		{
			SoundManager.GetInstance().PlaySE(SEList.hane_get);
		}
		else
		{
			SoundManager.GetInstance().PlaySE(SEList.item_get);
		}
	}

	void windIconUpdate()
	{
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
