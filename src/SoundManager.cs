/*
 * Plays sound effects and background music loaded from Resources, honouring the ISBGM and ISSE
 * PlayerPrefs flags. Each BGM track gets a BGMPlayer that wraps an instantiated AudioSource prefab
 * with a small state machine. Switching tracks moves the current player into the fade-out slot
 * while a new one starts, so two players can run at once. The manager forwards play, pause, stop
 * and Update to both, and fades advance only through Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	/// <summary>
	/// Every public method returns early without a source, so a player built with the empty
	/// constructor does nothing.
	/// </summary>
	[System.Serializable] class BGMPlayer {
		private AudioSource		mSource;
		private State			mState;
		private float			mFadeInTime;
		private float			mFadeOutTime;
		private bool			mEndFadeOut;
		private float			mVolume;


		/// <summary>
		/// A state ignores the calls it does not override; for example, PlayBGM while Playing does
		/// nothing.
		/// </summary>
		private class State {
			protected BGMPlayer	mBGMPlayer;
			public State(BGMPlayer iBGMPlayer) {
				mBGMPlayer = iBGMPlayer;
			}
			public virtual void PlayBGM() {}
			public virtual void PauseBGM() {}
			public virtual void StopBGM() {}
			public virtual void Update() {}
		}
		
		private class Wait : State {
			public Wait(BGMPlayer iBgmPlayer) : base(iBgmPlayer) {
			}
			/// <summary>
			/// A positive fade-in time goes through FadeIn. Zero or less starts directly at the
			/// target volume.
			/// </summary>
			public override void PlayBGM () {
				if(mBGMPlayer.mFadeInTime > 0f) {
					mBGMPlayer.mState = new FadeIn(mBGMPlayer);
				} else {
					mBGMPlayer.mState = new Playing(mBGMPlayer);
				}
			}
		}
		
		private class FadeIn : State {
			private float		mTime;
			public FadeIn(BGMPlayer iBGMPlayer) : base(iBGMPlayer) {
				mBGMPlayer.mSource.Play();
				mBGMPlayer.mSource.volume = 0;
			}
			public override void PauseBGM () {
				mBGMPlayer.mState = new Pause(mBGMPlayer, this);
			}
			public override void StopBGM () {
				mBGMPlayer.mState = new FadeOut(mBGMPlayer);
			}
			public override void Update () {
				mTime += Time.deltaTime;
				// Volume rises linearly from 0. For example, with a 2s fade-in and a target of
				// 0.8, after 0.5s the volume is 0.25*0.8=0.2.
				mBGMPlayer.mSource.volume = (mTime / mBGMPlayer.mFadeInTime) * mBGMPlayer.getVolume();
				if(mTime >= mBGMPlayer.mFadeInTime) {
					// Snaps to the exact target, since the last frame's ratio can pass 1. Playing
					// then skips Play because the source is already running.
					mBGMPlayer.setVolume(mBGMPlayer.getVolume());
					mBGMPlayer.mState = new Playing(mBGMPlayer);
				}
			}
		}
		
		private class Playing : State {
			public Playing(BGMPlayer iBGMPlayer) : base(iBGMPlayer) {
				if(!mBGMPlayer.mSource.isPlaying) {
					mBGMPlayer.mSource.volume = mBGMPlayer.getVolume();
					mBGMPlayer.mSource.Play();
				}
			}
			public override void PauseBGM () {
				mBGMPlayer.mState = new Pause(mBGMPlayer, this);
			}
			public override void StopBGM () {
				mBGMPlayer.mState = new FadeOut(mBGMPlayer);
			}
		}
		
		private class Pause : State {
			
			/// <summary>
			/// State to return to on resume, so a paused fade keeps its elapsed time.
			/// </summary>
			private State	mPreState;
			
			public Pause(BGMPlayer iBGMPlayer, State iPreState) : base(iBGMPlayer) {
				mPreState = iPreState;
				mBGMPlayer.mSource.Pause();
			}
			
			/// <summary>
			/// Stopping while paused skips any fade and goes straight back to Wait.
			/// </summary>
			public override void StopBGM () {
				mBGMPlayer.mSource.Stop();
				mBGMPlayer.mState = new Wait(mBGMPlayer);
			}
			
			public override void PlayBGM () {
				mBGMPlayer.mState = mPreState;
				mBGMPlayer.mSource.Play();
			}
		}
		
		private class FadeOut : State {
			
			private float		mInitVolume;
			private float		mTime;
			
			public FadeOut(BGMPlayer iBGMPlayer) : base(iBGMPlayer) {
				// Starts from the current volume, which may be partway through a fade-in.
				mInitVolume = mBGMPlayer.mSource.volume;
			}
			
			public override void PauseBGM () {
				mBGMPlayer.mState = new Pause(mBGMPlayer, this);
			}
			
			public override void Update () {
				mTime += Time.deltaTime;
				// For example, with a start volume of 1, a target volume of 1 and a 2s fade-out,
				// after 1s the volume is 1*(1-0.5)=0.5.
				mBGMPlayer.mSource.volume = mInitVolume * (mBGMPlayer.getVolume() - (mTime / mBGMPlayer.mFadeOutTime));
				if(mTime >= mBGMPlayer.mFadeOutTime) {
					mBGMPlayer.mSource.volume = 0;
					mBGMPlayer.mSource.Stop ();
					mBGMPlayer.mState = new Wait(mBGMPlayer);
					mBGMPlayer.SetFadeOut (true);
				}
			}
		}
		
		public BGMPlayer() {
		}
		
		public BGMPlayer(AudioSource iBGMSource) {
			mSource = iBGMSource;
			// With no source or clip, mState is left unset. The manager instead uses the empty
			// constructor for failed loads.
			if (!mSource || mSource.clip == null) {
				UnityEngine.Debug.LogWarning ("BGM ID:" + iBGMSource + " is not found.");
				return;
			}
			mState = new Wait(this);
		}
		
		public bool HadFadeOut() {
			return mEndFadeOut;
		}
		
		public void SetFadeOut(bool iIs) {
			mEndFadeOut = iIs;
		}

		public float getVolume() {
			return mVolume; 
		}
		
		public void Destroy() {
			if(mSource == null) {
				return;
			}
			DestroyObject (mSource.gameObject);
		}
		
		public void PlayBGM() {
			if(mSource == null) {
				return;
			}
			mState.PlayBGM();
		}
		
		public void PlayBGM(float iFadeTime, float iVolume) {
			if(mSource == null) {
				return;
			}

			mVolume = iVolume;
			mFadeInTime = iFadeTime;
			mState.PlayBGM();
		}
		
		public void PauseBGM() {
			if(mSource == null) {
				return;
			}
			mState.PauseBGM();
		}
		/// <summary>
		/// FadeOut reads mFadeOutTime on every Update, so it is stored before the state call.
		/// </summary>
		public void StopBGM(float iFadeTime) {
			if(mSource == null) {
				return;
			}
			mFadeOutTime = iFadeTime;
			mState.StopBGM();
		}
		
		public void Update() {
			if(mSource == null) {
				return;
			}
			mState.Update();
	    }

		public void setVolume(float iVolume){
			if(mSource == null) {
				return;
			}
			mSource.volume = iVolume;
		}
	}

	private AudioSource			mAudioSource;
	private BGMPlayer			mCurrentBGMPlayer;
	/// <summary>
	/// The previous track while it fades out. It is destroyed at the next track switch.
	/// </summary>
	private BGMPlayer			mFadeOutBGMPlayer;

	/// <summary>
	/// Last requested track. A repeat request is ignored even after StopBGM, which never clears
	/// this value.
	/// </summary>
	private BGMList 			nowBGM;

	//------------------------------------------------------------
	//		BGMの音量を変更
	//		引数：iIsBGM→true:on, false:off
	//------------------------------------------------------------
	public void setBGMVolume(bool iIsBGM){
		
		// Turning BGM on requests TITLE with no fade, which returns early if TITLE was the last
		// request. Turning it off mutes the current player without stopping it.
		if (iIsBGM) {
			if(mCurrentBGMPlayer != null) mCurrentBGMPlayer.setVolume(1f);
			PlayerPrefs.SetInt("ISBGM", 1);
			PlayBGM(BGMList.TITLE, 0f);
		}else{
			if(mCurrentBGMPlayer != null) mCurrentBGMPlayer.setVolume(0);
			PlayerPrefs.SetInt("ISBGM", 0);
		}
		
		
	}
	
	//------------------------------------------------------------
	//		SEの音量を変更
	//		引数：iIsSE→true:on, false:off
	//------------------------------------------------------------
	public void setSEVolume(bool iIsSE){
		
		if (iIsSE) {
			PlayerPrefs.SetInt("ISSE", 1);
		}else{
			PlayerPrefs.SetInt("ISSE", 0);
		}
		
		
	}
	
	public bool PlaySE(SEList iSEName) {

		// With SE off, nothing plays but the method still returns true. False means only that the
		// clip failed to load.
		int isSE = PlayerPrefs.GetInt("ISSE", 1);
		if (isSE == 1) {
			string aResourcePath = "Sounds/" + iSEName.ToString ();
			AudioClip aClip = Resources.Load<AudioClip> (aResourcePath);
			if (!aClip) {
				return false;
			}

			// While the instantiated BGM_002 copy exists (Unity adds "(Clone)" to its name), the
			// music drops to 0.1 for the clip's length, and then fadeInBGM raises it.
			if (iSEName == SEList.se_jingle || iSEName == SEList.hane_get) {
				//ミニゲーム開始直後のジングル音ならBGMを一瞬垂れ流してジングルを鳴らす
				if (mCurrentBGMPlayer != null && PlayerPrefs.GetInt("ISBGM", 1) == 1 && GameObject.Find ("BGM_002(Clone)") != null) {
					mCurrentBGMPlayer.setVolume (0.1f);
					Invoke ("fadeInBGM", aClip.length);
				}
				mAudioSource.PlayOneShot (aClip);

			} else {
				mAudioSource.PlayOneShot (aClip);
			}
			Debug.Log ("PlaySE " + aResourcePath);
		}

		return true;
	}

	private void fadeInBGM () {
		// iTween moves the value from 0.1 to 0.5 over one second, calling BgmVolume on each
		// update.
		Hashtable args = new Hashtable ();
		args.Add ("from", 0.1f);
		args.Add ("to", 0.5f);
		args.Add ("time", 1f);
		args.Add ("onupdate", "BgmVolume");
		iTween.ValueTo(gameObject, args);
	}

	private void BgmVolume(float volume)
	{
		mCurrentBGMPlayer.setVolume (volume);
	}

	public void PlayBGM(BGMList iBGMName, float iFadeTime) {
		PlayBGM (iBGMName, 1f, iFadeTime);
	}

	public void PlayBGM(BGMList iBGMName, float iVolume, float iFadeTime) {

		int isBGM = PlayerPrefs.GetInt("ISBGM", 1);
		if(isBGM == 0 ) {
			return;
		}


		// Checked after the ISBGM flag, so while BGM is off, nowBGM keeps its old value.
		if (nowBGM == iBGMName) {
			return;
		}
		nowBGM = iBGMName;

		//前回のフェードアウトを停止	
		if(mFadeOutBGMPlayer != null){
			mFadeOutBGMPlayer.Destroy();
		}
		//フェードアウトを始める
		if (mCurrentBGMPlayer != null) {
			mCurrentBGMPlayer.StopBGM (iFadeTime);
			mFadeOutBGMPlayer = mCurrentBGMPlayer;
		}
		
		// For example, enum value 2 gives Sounds/BGM_002.
		string aResourcePath = string.Format ("Sounds/BGM_{0:000}", (int)iBGMName);
		Debug.Log (aResourcePath);
		AudioSource aSource = Object.Instantiate (Resources.Load<AudioSource> (aResourcePath)) as AudioSource;
		if (!aSource || aSource.clip == null) {
			// An inert player keeps mCurrentBGMPlayer non-null after a failed load.
			mCurrentBGMPlayer = new BGMPlayer ();
		} else {
			mCurrentBGMPlayer = new BGMPlayer (aSource);
			mCurrentBGMPlayer.PlayBGM (iFadeTime, iVolume);
			// Parented to the manager, so the source persists across scenes along with it.
			aSource.transform.parent = transform;
		}
	}

	private IEnumerator loadAsset(BGMList iBGMName, float iVolume, float iFadeTime) {
		string aResourcePath = string.Format ("BGM_{0:000}", (int)iBGMName);
		// Same setup as PlayBGM, but the prefab comes from an asset bundle at a path given by
		// DLManager. On a download error, no player is created.
		using (WWW www = new WWW (DLManager.GetInstance ().getFilePath (aResourcePath))) {
			yield return www;
			if (string.IsNullOrEmpty (www.error)) {
				AssetBundle assetBundle = www.assetBundle;
				AudioSource aSource = Object.Instantiate (assetBundle.Load (aResourcePath, typeof(AudioSource))) as AudioSource;
				if (!aSource || aSource.clip == null) {
					mCurrentBGMPlayer = new BGMPlayer ();
				} else {
					mCurrentBGMPlayer = new BGMPlayer (aSource);
					mCurrentBGMPlayer.PlayBGM (iFadeTime, iVolume);
					aSource.transform.parent = transform;
				}
				// Unload(false) frees the bundle but keeps the instantiated source.
				assetBundle.Unload (false);
			}
			www.Dispose ();
		}
	}
	
	public void PlayBGM() {
		if(mCurrentBGMPlayer != null) {
			mCurrentBGMPlayer.PlayBGM();
		}

		if(mFadeOutBGMPlayer != null) {
			mFadeOutBGMPlayer.PlayBGM();
		}
	}
	
	public void PauseBGM() {
		if(mCurrentBGMPlayer != null) {
			mCurrentBGMPlayer.PauseBGM();
		}
		if(mFadeOutBGMPlayer != null) {
			mFadeOutBGMPlayer.PauseBGM();
		}
	}
	
	public void StopBGM(float iFadeTime) {
		if(mCurrentBGMPlayer != null) {
			mCurrentBGMPlayer.StopBGM(iFadeTime);
		}
		if(mFadeOutBGMPlayer != null) {
			mFadeOutBGMPlayer.StopBGM(iFadeTime);
		}
	}

	public void Update() {
		if(mCurrentBGMPlayer != null) {
			mCurrentBGMPlayer.Update ();
		}
		if(mFadeOutBGMPlayer != null) {
			mFadeOutBGMPlayer.Update ();
		}
	}

	protected override void Initialize () {
		// Reuses this object's AudioSource for one-shot effects, adding one if absent.
		mAudioSource = GetComponent<AudioSource>();
		if(!mAudioSource) {
			mAudioSource = gameObject.AddComponent<AudioSource>();
		}
		// Keeps the manager and its BGM children across scene loads. A copy in a later scene
		// destroys itself in the base Awake.
		DontDestroyOnLoad(gameObject);
	}

}
