/*
 * Runs the title screen. Start goes to the main scene when save data exists and to the opening
 * otherwise, and reset asks for confirmation only when there is save data. Panel buttons arrive
 * through onTappedHandler, which confirms a reset, closes panels and keeps the BGM and SE markers
 * in step with SoundManager. Awake hides the panels, greys the continue graphic when there is no
 * save, and restores the markers from PlayerPrefs.
 */
using UnityEngine;

public class Menu_Title : BRMenu
{
	public GameObject resetMenu;
	public GameObject helpMenu;
	public GameObject downloadMenu;
	public GameObject optionMenu;
	
	public GameObject bgmSelectOn;
	public GameObject bgmSelectOff;
	public GameObject seSelectOn;
	public GameObject seSelectOff;
	
	public GameObject top_continue;
	
	private SceneManager mSceneManager;
	private SoundManager mSoundManager;
	
	private bool mInputed;

	// -------------------------
	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		if( mInputed ) return;
		
		if( iButton.name == "btn_start" )
		{
			if( SaveData.GetInstance().getSaveData() )
			{
				changeMainScene();
			}
			else
			{
				changeOpeningScene();
			}
		}
		else if( iButton.name == "btn_reset" )
		{
			// With no save data there is nothing to reset, so this goes straight to the opening.
			if( SaveData.GetInstance().getSaveData() )
			{
				resetMenu.SetActive(true);
				SoundManager.GetInstance().PlaySE( SEList.SE_text_window_B );
			}
			else
			{
				changeOpeningScene();
			}
		}
		else if( iButton.name == "btn_help" )
		{
			helpMenu.SetActive(true);
			SoundManager.GetInstance().PlaySE( SEList.SE_text_window_B );
		}
		else if( iButton.name == "btn_option" )
		{
			optionMenu.SetActive(true);
			SoundManager.GetInstance().PlaySE( SEList.SE_text_window_B );
		}
	}

	// -------------------------
	private void onTappedHandler( BR_Button iButton )
	{
		if( iButton.name == "reset_ok" )
		{
			// Clears the save and then starts over from the opening scene.
			SaveData.GetInstance().reset();
			changeOpeningScene();
		}
		else if( iButton.name == "reset_no" )
		{
			resetMenu.SetActive(false);
			SoundManager.GetInstance().PlaySE( SEList.SE_modoru_b );
		}
		else if( iButton.name == "help_close" )
		{
			helpMenu.SetActive(false);
			SoundManager.GetInstance().PlaySE( SEList.SE_modoru_b );
		}
		else if( iButton.name == "option_close" )
		{
			optionMenu.SetActive(false);
			SoundManager.GetInstance().PlaySE( SEList.SE_modoru_b );
		}
		else if( iButton.name == "bgm_on" )
		{
			mSoundManager.setBGMVolume(true);

			bgmSelectOn.SetActive(true);
			bgmSelectOff.SetActive(false);
		}
		else if( iButton.name == "bgm_off" )
		{
			mSoundManager.setBGMVolume(false);

			bgmSelectOff.SetActive(true);
			bgmSelectOn.SetActive(false);
		}
		else if( iButton.name == "se_on" )
		{
			mSoundManager.setSEVolume(true);

			seSelectOn.SetActive(true);
			seSelectOff.SetActive(false);
			// Plays a sample sound right after SE is turned on.
			SoundManager.GetInstance().PlaySE( SEList.item_get );
		}
		else if( iButton.name == "se_off" )
		{
			mSoundManager.setSEVolume(false);

			seSelectOff.SetActive(true);
			seSelectOn.SetActive(false);
		}
	}

	// -------------------------
	private void changeMainScene()
	{
		mSceneManager.changeScene( Scene.MAIN );
		mInputed = true;
	}

	private void changeOpeningScene()
	{
		mSceneManager.changeScene( Scene.OPENING );
		mInputed = true;
	}
	
	// Core Method

	private void Awake()
	{
		mSceneManager = SceneManager.GetInstance();
		mSoundManager = SoundManager.GetInstance();
		
		mInputed = false;
		
		resetMenu.SetActive(false);
		helpMenu.SetActive(false);
		optionMenu.SetActive(false);
		// The download panel shows until FinishDownloading stores ISDOWNLOAD as 1; a missing key
		// reads as 0.
		downloadMenu.SetActive(PlayerPrefs.GetInt("ISDOWNLOAD", 0) == 0);
		
		if( SaveData.GetInstance().getSaveData() )
		{
			// Full colour with child 0 hidden when save data exists; otherwise the graphic is
			// greyed to 0.5 and child 0 is shown.
			top_continue.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
			top_continue.transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			top_continue.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
			top_continue.transform.GetChild(0).gameObject.SetActive(true);
		}
		
		//BGM ON/OFF
		int bgmFlag = PlayerPrefs.GetInt("ISBGM", 1);
		// A missing key reads as 1, so BGM shows as on by default, and any stored value other than
		// 1 shows as off.
		if(bgmFlag == 1)
		{
			bgmSelectOn.SetActive(true);
			bgmSelectOff.SetActive(false);
		}
		else
		{
			bgmSelectOff.SetActive(true);
			bgmSelectOn.SetActive(false);
		}
		//SE ON/OFF
		int seFlag = PlayerPrefs.GetInt("ISSE", 1);
		if(seFlag == 1)
		{
			seSelectOn.SetActive(true);
			seSelectOff.SetActive(false);
		}
		else
		{
			seSelectOff.SetActive(true);
			seSelectOn.SetActive(false);
		}
	}
	
	private void FinishDownloading()
	{
		PlayerPrefs.SetInt( "ISDOWNLOAD", 1 );
		
		// Waits 1.5 seconds, then reloads the title scene and hides the download panel.
		Invoke("downloadEnd",1.5f);
	}
	
	private void downloadEnd()
	{
		mSceneManager.changeScene( Scene.TITLE );
		downloadMenu.SetActive(false);
	}
}
