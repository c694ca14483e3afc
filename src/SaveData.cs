/*
 * Keeps ISaveLoad participants under string keys and stores values in PlayerPrefs. save() asks
 * each participant to write itself through this object's set overloads and then flushes
 * PlayerPrefs. load(key) asks one participant to read through the get overloads. Every value is
 * stored under prefix_key. Saving also runs when the app pauses or quits.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

//共通セーブデータ
[System.Serializable]
public class SaveData : SingletonMonoBehaviour<SaveData> {

	[System.Serializable]
	private class SaveDataDictionary : Dictionary<string, ISaveLoad>
	{
	}
	/// <summary>
	/// Created in Initialize, which the singleton base runs from Awake on the surviving instance.
	/// </summary>
	private SaveDataDictionary mSaveDatas;
	
	/// <summary>
	/// A duplicate key is logged and ignored, so the first registration for a key stays.
	/// </summary>
	public void addRegister(string iKey, ISaveLoad iSaveLoad) {
		if(mSaveDatas.ContainsKey (iKey)) {
			Debug.Log ("Add Resigiter Key["+iKey+"] is already exists.");
			return;
		}
		mSaveDatas.Add (iKey, iSaveLoad);
	}
	
	public void removeRegister(string iKey) {
		if(!mSaveDatas.ContainsKey (iKey)) {
			Debug.Log ("Remove Register Key["+iKey+"] is not found.");
			return;
		}
		mSaveDatas.Remove (iKey);
	}

	public bool getSaveData(){
		// Reads SCENE_MAIN_CurrentView, where a missing key reads as 0, so any nonzero view counts
		// as existing save data.
		int aInt = get ("SCENE_MAIN", "CurrentView", 0);
		if(aInt != 0) return true;
		return false;
	}
	
	//データをリセット
	public void reset(){

		// The four global flags are read before DeleteAll and written back after it, so they
		// survive a reset. Any nonzero value is restored as 1; for example, a stored 2 for ISBGM
		// comes back as 1.
		int aDownload = PlayerPrefs.GetInt("ISDOWNLOAD", 0);
		int aBGM = PlayerPrefs.GetInt("ISBGM", 1);
		int aSE = PlayerPrefs.GetInt("ISSE", 1);
		int aReView = PlayerPrefs.GetInt ("ISREVIEW", 0);

		if(mSaveDatas != null){
			mSaveDatas.Clear();
		}
		PlayerPrefs.DeleteAll();
		if(aReView == 0){
			PlayerPrefs.SetInt("ISREVIEW", 0);
		}else{
			PlayerPrefs.SetInt("ISREVIEW", 1);
		}
		if(aDownload == 0){
			PlayerPrefs.SetInt("ISDOWNLOAD", 0);
		}else{
			PlayerPrefs.SetInt("ISDOWNLOAD", 1);
		}
		if(aBGM == 0){
			PlayerPrefs.SetInt("ISBGM", 0);
		}else{
			PlayerPrefs.SetInt("ISBGM", 1);
		}
		if(aSE == 0){
			PlayerPrefs.SetInt("ISSE", 0);
		}else{
			PlayerPrefs.SetInt("ISSE", 1);
		}
	}
	
	//オプション情報を保存
	public void save(){
		// Participants write during their save calls, and PlayerPrefs.Save then flushes everything
		// at once.
		foreach(ISaveLoad iSaveLoad in mSaveDatas.Values) {
			iSaveLoad.save(this);
		}
		PlayerPrefs.Save ();
	}
	
	public void load(string iKey){
		if (!mSaveDatas.ContainsKey (iKey)) {
			return;
		}
		mSaveDatas [iKey].load (this);
	}

	
	//オプション情報を読み込む
	void load() {
		foreach(ISaveLoad iSaveLoad in mSaveDatas.Values) {
			iSaveLoad.load(this);
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			save();
		}
	}

	void OnApplicationQuit() {	
		save ();
	}

	public void set(string iPrefix, string iKey, int iValue){
		PlayerPrefs.SetInt(Combine (iPrefix, iKey), iValue);
	}
	
	public void set(string iPrefix, string iKey, float iValue){
		PlayerPrefs.SetFloat(Combine (iPrefix, iKey), iValue);
	}
	
	public void set(string iPrefix, string iKey, string iValue){
		PlayerPrefs.SetString(Combine (iPrefix, iKey), iValue);
	}
	
	public void set(string iPrefix, string iKey, bool iValue){
		set (iPrefix, iKey, iValue?1:0);
	}
	
	public int get(string iPrefix, string iKey, int iDefault){
		return PlayerPrefs.GetInt (Combine (iPrefix, iKey), iDefault);
	}
	
	public float get(string iPrefix, string iKey, float iDefault){
		return PlayerPrefs.GetFloat (Combine (iPrefix, iKey), iDefault);
	}
	
	public string get(string iPrefix, string iKey, string iDefault){
		return PlayerPrefs.GetString (Combine (iPrefix, iKey), iDefault);
	}
	
	public bool get(string iPrefix, string iKey, bool iDefault){
		// Only a stored 1 reads as true, so a stored 5 reads as false.
		return get (iPrefix, iKey, iDefault?1:0) == 1;
	}

	protected override void Initialize () {
		mSaveDatas = new SaveDataDictionary ();
		mSaveDatas.Clear ();
	}

	//文字列を結合する
	private string Combine(string iPrefix, string iKey) {
		// For example, SCENE_MAIN and CurrentView give SCENE_MAIN_CurrentView.
		return iPrefix+"_"+iKey;
	}
	
}
