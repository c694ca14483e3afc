/*
 * Checks the title flow: splash and logo screens timing out into the title, and the start and
 * reset buttons choosing between the opening and the main scene by whether a save exists. It also
 * checks the help and option panels with their sounds, and the music and effect switches kept in
 * PlayerPrefs. PlayOnce gives the tests that need one an existing save, and Restart reloads a
 * scene to show that settings outlive it.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void J01_SplashFadesToTheTitleAfterFiveSeconds()
	{
		Host.Start("Splash");
		// The splash fades in and sits idle until about 5 s. It then starts a fade that reaches
		// the title within another second.
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IN));
		Host.Wait(4.9f);
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IDLE));
		Host.Wait(0.2f);
		Assert.True(TransitionManager.GetInstance().isState(TransitionState.IN));
		Assert.False(Shows("Scene_Title"));
		Host.Wait(1f);
		Assert.True(Shows("Scene_Title"));
	}

	[Fact]
	public void J01_ProjectLogoMenuGoesToTheTitleAfterTwoSeconds()
	{
		// The logo menu stays up for about 2 s before the title appears.
		Host.Start("ProjectLogo");
		Assert.True(Shows("Menu_ProjectLogo(Clone)"));
		Host.Wait(1.9f);
		Assert.False(Shows("Scene_Title"));
		Host.Wait(0.2f);
		Assert.True(Shows("Scene_Title"));
	}

	[Fact]
	public void J02_StartWithoutASaveShowsTheOpening()
	{
		Host.Start("TITLE");
		// Without a save, the continue label is drawn at red 0.5 with a no-data mark, and start
		// opens the opening. With a save it is drawn at 1.0 and start goes to the main scene.
		Assert.Equal(0.5f, Find<SpriteRenderer>("top_continue").color.r);
		Assert.True(Shows("top_continue_nodata"));
		Host.Tap("btn_start");
		Assert.True(WaitFor("Scene_Opening", 2f));
	}

	[Fact]
	public void J02_StartWithASaveContinuesInTheMainScene()
	{
		PlayOnce();
		Host.Start("TITLE");
		Assert.Equal(1f, Find<SpriteRenderer>("top_continue").color.r);
		Assert.False(Shows("top_continue_nodata"));
		Host.Tap("btn_start");
		Assert.True(WaitFor("Scene_Main", 2f));
	}

	[Fact]
	public void J03_ResetAsksFirstThenClearsProgressAndShowsTheOpening()
	{
		PlayOnce();
		Host.Start("TITLE");
		Host.Tap("btn_reset");
		Assert.True(Shows("resetMenu"));
		// The confirm panel plays one window sound on opening and one back sound on no. Only
		// reset_ok clears the save and opens the opening.
		Assert.Equal(1, Logged("PlaySE Sounds/SE_text_window_B"));
		Host.Tap("reset_no");
		Assert.False(Shows("resetMenu"));
		Assert.Equal(1, Logged("PlaySE Sounds/SE_modoru_b"));

		Host.Tap("btn_reset");
		Host.Tap("reset_ok");
		Assert.True(WaitFor("Scene_Opening", 2f));
		Assert.False(SaveData.GetInstance().getSaveData());
	}

	[Fact]
	public void ResetWithoutASaveGoesStraightToTheOpening()
	{
		Host.Start("TITLE");
		// With no save there is nothing to confirm, so reset goes on without the panel.
		Host.Tap("btn_reset");
		Assert.False(Shows("resetMenu"));
		Assert.True(WaitFor("Scene_Opening", 2f));
	}

	[Fact]
	public void ResetKeepsTheSoundDownloadAndReviewFlagsOnly()
	{
		Host.Start("TITLE");
		PlayerPrefs.SetInt("ISBGM", 0);
		PlayerPrefs.SetInt("ISSE", 0);
		PlayerPrefs.SetInt("ISDOWNLOAD", 1);
		PlayerPrefs.SetInt("ISREVIEW", 1);
		PlayerPrefs.SetInt("PINKWINDVALUE", 2);
		PlayerPrefs.SetInt("SCENE_MAIN_CurrentView", 3);

		// The reset keeps ISBGM, ISSE, ISDOWNLOAD and ISREVIEW as they were, resets PINKWINDVALUE
		// to 0 and drops the save.
		SaveData.GetInstance().reset();

		Assert.Equal(0, PlayerPrefs.GetInt("ISBGM", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("ISSE", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("ISDOWNLOAD", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("ISREVIEW", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("PINKWINDVALUE", 0));
		Assert.False(SaveData.GetInstance().getSaveData());
	}

	[Fact]
	public void J04_HelpAndOptionPanelsOpenAndCloseWithTheirSounds()
	{
		Host.Start("TITLE");
		Host.Tap("btn_help");
		Assert.True(Shows("helpMenu"));
		Host.Tap("help_close");
		Assert.False(Shows("helpMenu"));
		Host.Tap("btn_option");
		Assert.True(Shows("optionMenu"));
		Host.Tap("option_close");
		Assert.False(Shows("optionMenu"));
		// Each panel plays one window sound when it opens and one back sound when it closes, so
		// there are two of each.
		Assert.Equal(2, Logged("PlaySE Sounds/SE_text_window_B"));
		Assert.Equal(2, Logged("PlaySE Sounds/SE_modoru_b"));
	}

	[Fact]
	public void J05_SoundSettingsAreSavedShownAndFollowed()
	{
		Host.Start("TITLE");
		Host.Wait(0.5f);
		AudioSource tTitleBgm = Find<AudioSource>("BGM_001(Clone)");
		Assert.True(tTitleBgm.isPlaying);
		Host.Tap("btn_option");
		// Turning music off mutes the playing title music at once. With effects off, closing the
		// panel logs no back sound.
		Host.Tap("bgm_off");
		Host.Tap("se_off");
		Assert.Equal(0f, tTitleBgm.volume);
		Host.Tap("option_close");
		Assert.Equal(0, Logged("PlaySE Sounds/SE_modoru_b"));

		// After the restart the title music object is not created at all and both off markers
		// show. Switching both on starts the music and plays item_get once.
		Restart("TITLE");
		Assert.False(Shows("BGM_001(Clone)"));
		Host.Tap("btn_option");
		Assert.True(Shows("bgmSelectOff") && Shows("seSelectOff"));
		Assert.False(Shows("bgmSelectOn") || Shows("seSelectOn"));
		Host.Tap("bgm_on");
		Host.Tap("se_on");
		Assert.True(Find<AudioSource>("BGM_001(Clone)").isPlaying);
		Assert.Equal(1, Logged("PlaySE Sounds/item_get"));
	}

	[Fact]
	public void BgmOfTheNextSceneFadesInWhileTheOldOneFadesOut()
	{
		PlayOnce();
		Host.Start("TITLE");
		Host.Wait(0.5f);
		AudioSource tTitleBgm = Find<AudioSource>("BGM_001(Clone)");
		Host.Tap("btn_start");
		Assert.True(WaitFor("BGM_002(Clone)", 2f));
		AudioSource tMainBgm = Find<AudioSource>("BGM_002(Clone)");
		Host.Wait(0.5f);
		// Half a second into the scene change, the main music is between 0.1 and 0.4 and the title
		// music between 0.1 and 0.9. By 0.6 s later the main music has reached 0.5 and the title
		// music has stopped.
		Assert.InRange(tMainBgm.volume, 0.1f, 0.4f);
		Assert.InRange(tTitleBgm.volume, 0.1f, 0.9f);
		Host.Wait(0.6f);
		Assert.Equal(0.5f, tMainBgm.volume);
		Assert.False(tTitleBgm.isPlaying);
	}
}
