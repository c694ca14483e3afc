/*
 * Tracks which shelf books are placed as flags in bookSet, stored in PlayerPrefs as 1 or 0 under
 * the bookNumber keys. Awake reads them back; setBook and returnBook write them using the
 * PanelSwitch's num as the index.
 */
using UnityEngine;

public class HondanaGimmickManager : SingletonMonoBehaviour<HondanaGimmickManager> {

	public bool[] bookSet;
	public string[] bookNumber = new string[]{"BOOK1","BOOK2","BOOK3"};

	void Awake()
	{
		for(int i = 0; i < bookSet.Length; i++)
		{
			// A missing key defaults to 0, so that book starts unplaced; any nonzero value counts
			// as placed.
			if(PlayerPrefs.GetInt(bookNumber[i],0) == 0)
			{
				bookSet[i] = false;
			}else{
				bookSet[i] = true;
			}
		}
	}

	public void setBook(PanelSwitch iPanelSwitch)
	{
		// num indexes both bookSet and bookNumber, and the value is written to PlayerPrefs
		// straight away.
		bookSet[iPanelSwitch.num] = true;
		PlayerPrefs.SetInt(bookNumber[iPanelSwitch.num],1);
	}

	public void returnBook(PanelSwitch iPanelSwitch)
	{
		bookSet[iPanelSwitch.num] = false;
		PlayerPrefs.SetInt(bookNumber[iPanelSwitch.num],0);
	}

}
