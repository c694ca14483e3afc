/*
 * Singleton that runs screen-wide fades with a white and a black sprite overlay, each loaded from
 * Resources on first use. Starting any fade puts the FSM into IN; Transition_IN then polls
 * isTransitioning each frame and calls transitionEnd to return to IDLE once neither overlay is
 * running, so isState(TransitionState.IDLE) reports when a fade has finished. The out and in
 * methods set an overlay's alpha to 0 or 1 at once without touching the FSM. It also keeps an
 * ending flag in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;

public class TransitionManager : SingletonMonoBehaviour< TransitionManager > {
    
    public const string WHITE_FADE_IN_NAME = "WhiteBlind_FadeIn";
    public const string WHITE_FADE_OUT_NAME = "WhiteBlind_FadeOut";
    public const string BLACK_BLIND = "BlackBlind";

    Animation mWhiteBlind = null;
    Animation mBlackBlind = null;

    /// <summary>
    /// FSM keyed by TransitionState; Init( this ) in setupFSM makes this manager the owner its
    /// states reach.
    /// </summary>
    [Serializable ]
    class TransitionFSM : BR_FSM< TransitionState, TransitionManager > {}

    TransitionFSM mFSM;

    public void changeState( TransitionState iState )
    { this.mFSM.ChangeState( iState ); }

    public TransitionState getState()
    { return this.mFSM.GetID(); }

    public bool isState( TransitionState iState )
    { return this.mFSM.GetID() == iState; }

    /// <summary>
    /// Reads ISBADEND with a default of 1, so an unset key counts as a bad end; only a stored value
    /// other than 1 gives false.
    /// </summary>
    public bool isBadEnd() {
        
        int type = PlayerPrefs.GetInt( "ISBADEND", 1 );
        if ( type == 1 ) { return true; }

        return false;
    }
    public void setGoodEnd() {

        // 遷移が終わる前に変えると、アニメがおかしい
        if ( isBadEnd() ) {

            Debug.Log( "setGoodEnd" );

            // Writing 2 makes isBadEnd false from now on, so this block and the delayed sound run
            // only once until the key holds 1 again.
            PlayerPrefs.SetInt( "ISBADEND", 2 );
            // goodEndSE is invoked by name 1.5 seconds later, so renaming that method breaks this
            // without a compile error.
            Invoke( "goodEndSE", 1.5f );
        }


    }
    void goodEndSE() {
        SingletonMonoBehaviour< SoundManager >.GetInstance().PlaySE( SEList.SE_good_end );
    }
    /// <summary>
    /// Makes the white overlay fully transparent at once; the FSM state is left as it is.
    /// </summary>
    public void whiteOut() {

        if ( !mWhiteBlind ) { this.loadWhiteBlind(); }

        mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, 0 );
    }
    public void whiteIn() {

        if ( !mWhiteBlind ) { this.loadWhiteBlind(); }
        
        mWhiteBlind.GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, 1 );

    }
    /// <summary>
    /// Plays the white fade-in clip by name; the IN state then waits until the white overlay's
    /// Animation stops playing.
    /// </summary>
    public void whiteFadeIN() {

        if ( !mWhiteBlind ) { this.loadWhiteBlind(); }
        this.changeState( TransitionState.IN );
        mWhiteBlind.Play( TransitionManager.WHITE_FADE_IN_NAME );
    }
    /// <summary>
    /// Uses the same IN state as the fade-in; only the clip differs.
    /// </summary>
    public void whiteFadeOut() {

        if ( !mWhiteBlind ) { this.loadWhiteBlind(); }
        this.changeState( TransitionState.IN );
        mWhiteBlind.Play( TransitionManager.WHITE_FADE_OUT_NAME );
    }

    public void blackOut() {

        if ( ! mBlackBlind ) { loadBlackBlind(); }
        mBlackBlind.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
    }
    public void blackIn() {

        if ( ! mBlackBlind ) { loadBlackBlind(); }
        mBlackBlind.GetComponent<SpriteRenderer>().color = new Color( 1, 1, 1, 1 );
    }
    /// <summary>
    /// Runs the single BlackBlind clip forward at 1.2x speed, the mirror of delayFadeOut.
    /// </summary>
    public void blackFadeIN() {

        if ( !mBlackBlind ) { this.loadBlackBlind(); }
        this.changeState( TransitionState.IN );
        var state = this.mBlackBlind[ TransitionManager.BLACK_BLIND ];
        // Clamping a negative time to 0 makes a fade that has run back below zero restart from the
        // beginning of the clip.
        state.time = Mathf.Max( state.time, 0.0f );
        state.speed = 1.2f;
        // Skipping Play while the clip is running lets a running fade-out turn around from its
        // current point instead of jumping.
        if ( !this.mBlackBlind.isPlaying ) {
        
            this.mBlackBlind.Play();
        }
    }

    /// <summary>
    /// Forwards to delayFadeOut, which plays the same BlackBlind clip backwards.
    /// </summary>
    public void blackFadeOut() {

        delayFadeOut();
    }
    void delayFadeOut() {

        if ( !mBlackBlind ) { this.loadBlackBlind(); }
        this.changeState( TransitionState.IN );
        var state = this.mBlackBlind[ TransitionManager.BLACK_BLIND ];
        // Clamping to the clip length starts the reverse from the end if forward play overran it;
        // the negative speed then makes time count down toward 0.
        state.time = Mathf.Min( state.time, state.length );
        state.speed = -1.2f;
        if ( !this.mBlackBlind.isPlaying ) {
        
            this.mBlackBlind.Play();
        }


    }

    public void transitionEnd() { 

        this.changeState( TransitionState.IDLE );
    }

    /// <summary>
    /// True while either overlay is running; Transition_IN ends the transition only when this turns
    /// false.
    /// </summary>
    public bool isTransitioning() { return this.isPlayingBlackBlind() || this.isPlayingWhiteBlind(); }

    /// <summary>
    /// Builds the FSM and starts it in IDLE; Update dereferences mFSM, so this has to run first.
    /// </summary>
    protected override void Initialize() {

        this.setupFSM();

        this.mFSM.ChangeState( TransitionState.IDLE );
    }
    bool isPlayingWhiteBlind() { return this.mWhiteBlind && this.mWhiteBlind.isPlaying; }
    /// <summary>
    /// Judged by clip time, not by Animation.isPlaying: the result is true for any time from 0 to
    /// length inclusive and false once time leaves that range.
    /// </summary>
    bool isPlayingBlackBlind() {

        if ( !this.mBlackBlind ) { return false; }

        var state = this.mBlackBlind[ TransitionManager.BLACK_BLIND ];
        if ( state.time > state.length || state.time < 0 ) { return false; }

        return true;
    }

    void Update() { this.mFSM.Update(); }

    void setupFSM() {

        this.mFSM = new TransitionFSM().Init( this ) as TransitionFSM;

        this.mFSM.AddState( TransitionState.IDLE, new Transition_IDLE() );
        this.mFSM.AddState( TransitionState.IN, new Transition_IN() );
    }
    /// <summary>
    /// Instantiates the WhiteBlind prefab, parents it under this manager and places it at local z
    /// -800; callers check mWhiteBlind first, so only one copy is made.
    /// </summary>
    void loadWhiteBlind() {
        
        var loadAsset = Resources.Load< Animation >( "UIs/WhiteBlind" );

        this.mWhiteBlind = Instantiate( loadAsset ) as Animation;

        this.mWhiteBlind.transform.parent = this.transform;
        this.mWhiteBlind.transform.localPosition = Vector3.back * 800;

        loadAsset = null;
        Resources.UnloadAsset( loadAsset );
    }
    /// <summary>
    /// Same steps as loadWhiteBlind, for the black overlay.
    /// </summary>
    void loadBlackBlind() {
        
        var loadAsset = Resources.Load< Animation >( "UIs/BlackBlind" );

        this.mBlackBlind = Instantiate( loadAsset ) as Animation;

        this.mBlackBlind.transform.parent = this.transform;
        this.mBlackBlind.transform.localPosition = Vector3.back * 800;

        loadAsset = null;
        Resources.UnloadAsset( loadAsset );
    }
    void fade( float iFrom, float iTo, float iTime ) {
        
        Hashtable ht = new Hashtable();
        
        ht.Add( "from", iFrom );
        ht.Add( "to",   iTo );
        ht.Add( "time", iTime );
        ht.Add( "onupdate", string.Empty  );
        ht.Add( "oncomplete", "transitionEnd");
        ht.Add( "oncompletetarget", this.gameObject );
        
        iTween.ValueTo( this.gameObject, ht );
    }
}
