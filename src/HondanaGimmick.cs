/*
 * On Start, shows or hides each book object to match the flags HondanaGimmickManager read from
 * PlayerPrefs.
 */
using UnityEngine;

public class HondanaGimmick : MonoBehaviour {

	HondanaGimmickManager mHondanaGimmickManager;

	public GameObject[] book;

	// Use this for initialization
	void Start () {
		mHondanaGimmickManager = SingletonMonoBehaviour<HondanaGimmickManager>.GetInstance();

		// The loop runs to bookSet's length, so book needs at least as many entries.
		for(int i = 0; i < mHondanaGimmickManager.bookSet.Length; i++)
		{
			book[i].SetActive(mHondanaGimmickManager.bookSet[i]);
		}
	}

}
