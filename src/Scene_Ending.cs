/*
 * Plays the ending as a chain of timed Invoke calls. Starting from Initialize: BGM and fade-out at
 * 2 s, the ange image fades in at 4 s, the moji image at 8 s, a black fade-in at 14 s with the
 * images hidden just before the fade-out at 15 s. Ten seconds later the title scene loads; the
 * review dialog opens 0.2 s earlier unless ISREVIEW is set.
 */
using UnityEngine;
using System.Collections;

public class Scene_Ending : SingletonMonoBehaviour<Scene_Ending>
{
	private TransitionManager mTransitionManager;

	public GameObject ange;
	public GameObject moji;
	public GameObject haikei;

	public GameObject credit;

	protected override void	Initialize()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Invoke("sceneAwake",2f);
		
		mTransitionManager = TransitionManager.GetInstance();
		// Makes both images invisible at once so they can fade in later.
		iTween.FadeTo(ange,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(moji,iTween.Hash("alpha",0,"time",0));
	}

	/// <summary>
	/// Coroutine that downloads the asset bundle at the path given by DLManager, assigns the sprite
	/// named fileName to back's SpriteRenderer, and unloads the bundle while keeping the loaded
	/// sprite; on a download error back is left unchanged.
	/// </summary>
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

	void sceneAwake()
	{
		SoundManager.GetInstance().PlayBGM(BGMList.ENDING,0f);
		mTransitionManager.blackFadeOut();
		Invoke("angeOn",2f);
	}

	void angeOn()
	{
		iTween.FadeTo(ange,iTween.Hash("alpha",1,"time",2f));
		Invoke("mojiOn",2f+2f);
	}

	void mojiOn()
	{
		iTween.FadeTo(moji,iTween.Hash("alpha",1,"time",2f));
		Invoke("FadeIn",2f+2f+2f);
	}

	void FadeIn()
	{
		mTransitionManager.blackFadeIN();
		Invoke("FadeOut",1f);
		Invoke("angelFadeOut",0.95f);
	}

	void angelFadeOut()
	{
		ange.SetActive(false);
		moji.SetActive(false);
		haikei.SetActive(false);
	}

	void FadeOut()
	{
		mTransitionManager.blackFadeOut();
		int flag = PlayerPrefs.GetInt("ISREVIEW",0);
		// A stored ISREVIEW of 0, including when it was never stored, schedules the review dialog.
		if(flag == 0){
			Invoke("dialogOpen",9.8f);
		}
		Invoke("changeTitle",10.0f);
	}

	void dialogOpen()
	{
		ReviewView.GetInstance().ViewReview();
	}

	void changeTitle()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		SceneManager.GetInstance().changeScene(Scene.TITLE);
	}
}
