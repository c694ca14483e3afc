/*
 * Runs the opening as a chain of Invoke calls timed from Initialize. Text windows 0 to 7 appear at
 * 2, 6, 10, 15, 26, 32, 37 and 42 s, with thunder on 5 to 7 and a shake of "Back2" at 47 s; the
 * two backgrounds fade at 27 and 53 s. At 55 s all children are destroyed and texts 8 to 10 follow
 * at 55, 61 and 67 s, and the main scene loads at 81 s. text needs at least 11 entries.
 */
using UnityEngine;
using System.Collections;

public class Scene_Opening : SingletonMonoBehaviour<Scene_Opening>
{
	private TransitionManager mTransitionManager;

	public Sprite[] demo;
	public GameObject[] demoBack;
	public GameObject effectSmog;
	public GameObject effectFlash;

	public TextWindow mTextWindow;
	public string[] text;

	protected override void	Initialize()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SoundManager.GetInstance().PlayBGM(BGMList.OPENING1,0f);
		
		mTransitionManager = TransitionManager.GetInstance();
		float time = 27f;
		Invoke("op1",time);
		
		Invoke("startFadeOut",1f);
		Invoke("text0",2f);
	}

	IEnumerator loadAsset(string fileName, GameObject back){
		using(WWW www = new WWW(DLManager.GetInstance().getFilePath(fileName))){
			yield return www;
			if(string.IsNullOrEmpty(www.error)){
				AssetBundle assetBundle = www.assetBundle;
				back.GetComponent<SpriteRenderer>().sprite = assetBundle.Load(fileName,typeof(Sprite)) as Sprite;
				assetBundle.Unload(false);
			}
			www.Dispose();
		}
		yield break;
	}

	void startFadeOut()
	{
		mTransitionManager.blackFadeOut();
	}

	void op1()
	{
		iTween.FadeTo(demoBack[0],iTween.Hash("alpha",0f,"time",1f));
		Invoke("op2",27f-1f);
	}

	void op2()
	{
		mTransitionManager.blackFadeIN();
		iTween.FadeTo(demoBack[1],iTween.Hash("alpha",0f,"time",1f));
		Invoke("blackText",2f);
	}

	void blackText()
	{
		// Removes every text window made so far, since each textWindowLoad adds a new child rather
		// than reusing one.
		foreach (Transform child in transform) {
			GameObject.Destroy(child.gameObject);
		}
		Invoke("FadeIn",0f);
	}

	void FadeIn()
	{
		text8();
		Invoke("FadeOut",6f);
	}

	void FadeOut()
	{
		mTransitionManager.blackFadeOut();
		Invoke("changeMain",20f);
	}

	void changeMain()
	{
		SceneManager.GetInstance().changeScene(Scene.MAIN);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	void kaminari()
	{
		SoundManager.GetInstance().PlaySE(SEList.yuureisen_opening_temp_part02_kaminari);
		// Turning the flash off then on within one call re-enables it, so it replays even if still
		// active.
		effectFlash.SetActive(false);
		effectFlash.SetActive(true);
	}

	void text0()
	{
		textWindowLoad(0);
		Invoke("text1",4f);
	}

	void text1()
	{
		textWindowLoad(1);
		Invoke("text2",4f);
	}

	void text2()
	{
		textWindowLoad(2);
		Invoke("text3",5f);
	}

	void text3()
	{
		textWindowLoad(3);
		Invoke("text4",11f);
	}

	void text4()
	{
		textWindowLoad(4);
		Invoke("text5",6f);
	}

	void text5()
	{
		textWindowLoad(5);
		Invoke("text6",5f);
		kaminari();
	}

	void text6()
	{
		textWindowLoad(6);
		Invoke("text7",5f);
		kaminari();
	}

	void text7()
	{
		kaminari();
		textWindowLoad(7);
		Invoke("shake",5f);
	}

	void shake()
	{
		iTween.ShakePosition(GameObject.Find ("Back2").gameObject, iTween.Hash("z",1,"amount",Vector3.one*10f,"time",11f));
	}

	void text8()
	{
		textWindowLoad(8);
		// Sets z to -900 so this and later windows sit in front of other objects.
		mTextWindow.transform.position = new Vector3(mTextWindow.transform.position.x, mTextWindow.transform.position.y, -900f);
		Invoke("text9",6f);
	}

	void text9()
	{
		textWindowLoad(9);
		Invoke("text10",6f);
	}

	void text10()
	{
		textWindowLoad(10);
	}

	void textWindowLoad(int textNum)
	{
		// Each call loads the prefab, makes a new copy parented to this object, and draws
		// text[textNum] in it; mTextWindow then refers to the newest copy.
		TextWindow tempAsset = Resources.Load<TextWindow>("UIs/OpeningTextWindow");
		mTextWindow = Instantiate(tempAsset) as TextWindow;
		tempAsset = null;
		mTextWindow.gameObject.SetActive(true);
		mTextWindow.transform.parent = transform;
		mTextWindow.testDraw(text[textNum]);
	}
}
