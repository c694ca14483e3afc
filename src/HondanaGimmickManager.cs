using UnityEngine;

public class HondanaGimmickManager : SingletonMonoBehaviour<HondanaGimmickManager> {

	public bool[] bookSet;
	public string[] bookNumber = new string[]{"BOOK1","BOOK2","BOOK3"};

	void Awake()
	{
		for(int i = 0; i < bookSet.Length; i++)
		{
			if(PlayerPrefs.GetInt(bookNumber[i],0) == 0)
			{
				bookSet[i] = false;
			}else{
				bookSet[i] = true;
			}
		}
	}

	public void setBook(PanelSwitch iDrawer)
	{
		bookSet[iDrawer.num] = true;
		PlayerPrefs.SetInt(bookNumber[iDrawer.num],1);
	}

	public void returnBook(PanelSwitch iDrawer)
	{
		bookSet[iDrawer.num] = false;
		PlayerPrefs.SetInt(bookNumber[iDrawer.num],0);
	}

}
