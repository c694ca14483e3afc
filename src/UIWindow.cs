/*
 * Base dialog window run by a four-state FSM: CLOSE, OPENING, OPEN and CLOSING. open shows the
 * buttons for the ResponseType, records the object to notify, enters OPENING, activates the window
 * and starts iTween move and scale tweens. When the move completes, moveEnd turns OPENING into
 * OPEN or finishes CLOSING. While the window is OPEN, UIWindow_OPEN reads button taps, stores a
 * Reaction through setReaction and calls close. Finishing a close sends OnDialogFinish with that
 * Reaction to the resume object and deactivates the window.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIWindow : MonoBehaviour {

    /// <summary>
    /// Message name sent to the resume object, which needs a method with exactly this name to
    /// receive it.
    /// </summary>
    const string ON_DIALOG_FINISH = "OnDialogFinish";

    public Transform Button_Close = null;
	public Transform Button_Yes = null;
	public Transform Button_No = null;
	public Transform Button_OK = null;

    [Serializable]
    class UIWindowFSM : BR_FSM< UIWindowState, UIWindow > {}
    UIWindowFSM mFSM = null;

    Transform mTransform = null;

    GameObject mResumeObject = null;

    /// <summary>
    /// The Reaction delivered on close; open does not reset it, so a window closed without a button
    /// press reports the last value set.
    /// </summary>
    Reaction mResponse = Reaction.NONE;
    ResponseType mResponseType = ResponseType.NONE;

    GameObject mGameObject;

	public UIWindowState getState()
	{ return this.mFSM.GetID(); }

	public bool isState( UIWindowState iState )
	{ return this.mFSM.GetID() == iState; }

    public void setReaction( Reaction iResponse ) { this.mResponse = iResponse; }

    public ResponseType getResponseType() { return this.mResponseType; }

    void changeState( UIWindowState iState )
    { this.mFSM.ChangeState( iState ); }

    /// <summary>
    /// A window may be opened again while CLOSE or OPEN, but not in the middle of a tween in
    /// OPENING or CLOSING.
    /// </summary>
    public virtual bool isOpenable() {

        if ( isState( UIWindowState.CLOSE ) ) { return true ; }
        if ( isState( UIWindowState.OPEN ) )  { return true ; }

        return false;
    }

    public virtual void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, string iText = "" ) {

        this.open( iResumeObject, iReactionType, iPosition, iPosition, 0, iText );
    }

    public virtual void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, float iTime, string iText = "" ) {

        this.open( iResumeObject, iReactionType, iPosition, iPosition, iTime, iText );        
    }

    /// <summary>
    /// Order matters: the state becomes OPENING before the tweens start, because moveEnd advances
    /// only from OPENING, and the object is activated before iTween components are added to it.
    /// </summary>
    public virtual void open( GameObject iResumeObject, ResponseType iReactionType, Vector3 iFrom, Vector3 iTo, float iTime, string iText = "" ) {

        this.setupReactionSetting( iReactionType );

        this.mResumeObject = iResumeObject;

        this.changeState( UIWindowState.OPENING );

        this.gameObject.SetActive( true );

        this.setupOpeningTransition( iFrom, iTo, iTime );
    }

    public virtual void close() {

        // Closes in place, with zero time.
        this.close( this.mTransform.position, this.mTransform.position, 0 );
    }
    /// <summary>
    /// Does nothing while already CLOSE or CLOSING, so a repeated close cannot send OnDialogFinish
    /// twice.
    /// </summary>
    public virtual void close( Vector3 iMoveFrom, Vector3 iMoveTo, float iTime ) {

        if ( this.isState( UIWindowState.CLOSE ) ) { return; }
        if ( this.isState( UIWindowState.CLOSING ) ) { return; }

        // The requested time is replaced by 0, so the move and the shrink to 0.2 scale get zero
        // duration, and the close finishes through moveEnd.
        iTime = 0;

        this.changeState( UIWindowState.CLOSING );

        this.mTransform.position = iMoveFrom;

        this.move ( iMoveTo, iTime );
        this.scale( 0.2f, iTime );
    }
    /// <summary>
    /// The state becomes CLOSE before the resume object is told, and the window is deactivated
    /// after the message returns.
    /// </summary>
    void closeUpdateState() {

        this.changeState( UIWindowState.CLOSE );

        if ( this.mResumeObject ) { this.mResumeObject.SendMessage( UIWindow.ON_DIALOG_FINISH, this.mResponse, SendMessageOptions.DontRequireReceiver ); }
        
        this.gameObject.SetActive( false );
    }
    /// <summary>
    /// Caches the transform, hides the window and builds the FSM in CLOSE, so a window stays closed
    /// until open is called.
    /// </summary>
    protected virtual void Awake() {

        this.mTransform = this.transform;
        this.gameObject.SetActive( false );
        
        // 冗長
        this.mGameObject = this.gameObject;

        this.setupFSM();
    }

    void setupFSM() {

        this.mFSM = new UIWindowFSM().Init( this ) as UIWindowFSM;

        this.mFSM.AddState( UIWindowState.OPEN,     new UIWindow_OPEN() );
        this.mFSM.AddState( UIWindowState.OPENING,  new UIWindow_OPENING() );
        this.mFSM.AddState( UIWindowState.CLOSE,    new UIWindow_CLOSE() );
        this.mFSM.AddState( UIWindowState.CLOSING,  new UIWindow_CLOSING() );

        this.mFSM.ChangeState( UIWindowState.CLOSE );

    }
    /// <summary>
    /// With iTime forced to 0, both scale checks fail: the window is placed straight at iTo at
    /// scale one, the tweens get zero duration, and moveEnd then switches OPENING to OPEN.
    /// </summary>
    void setupOpeningTransition( Vector3 iFrom, Vector3 iTo, float iTime ) {
        
        // 移動なしでサイズ変更
        iTime = 0;

        this.mTransform.position = iFrom;

        if ( iTime >= 0.05f ) {

            this.mTransform.localScale = Vector3.one * 0.3f;
        }
        else {
            
            this.mTransform.position = iTo;
        }

        this.move( iTo, iTime );

        if ( iTime >= 0.05f ) {

            this.mTransform.localScale = Vector3.one * 0.3f;
        }
        else {

            this.mTransform.localScale = Vector3.one;
        }

        this.scale( 1.0f, iTime );
    }
    /// <summary>
    /// Shows only the buttons for the response type: none for NONE, Close for CLOSE, Yes and No for
    /// YES_OR_NO, OK for OK. Each of these cases touches all four button fields, so all four must
    /// be assigned.
    /// </summary>
    void setupReactionSetting( ResponseType iReactionType ) {

        switch ( iReactionType ) {

        case ResponseType.NONE :

            this.Button_Close.gameObject.SetActive( false );
            this.Button_No.gameObject.SetActive( false );
            this.Button_Yes.gameObject.SetActive( false );
			this.Button_OK.gameObject.SetActive( false );

            break;

        case ResponseType.CLOSE :

            this.Button_Close.gameObject.SetActive( true );
            this.Button_No.gameObject.SetActive( false );
            this.Button_Yes.gameObject.SetActive( false );
			this.Button_OK.gameObject.SetActive( false );
            
            break;

        case ResponseType.YES_OR_NO :

            this.Button_Close.gameObject.SetActive( false );
            this.Button_No.gameObject.SetActive( true );
            this.Button_Yes.gameObject.SetActive( true );
			this.Button_OK.gameObject.SetActive( false );
            break;

        case ResponseType.OK :

            this.Button_Close.gameObject.SetActive( false );
            this.Button_No.gameObject.SetActive( false );
            this.Button_Yes.gameObject.SetActive( false );
            this.Button_OK.gameObject.SetActive( true );

            break;
        }

        this.mResponseType = iReactionType;
    }
    void Update() {

        this.mFSM.Update();
    }

    /// <summary>
    /// Linear iTween move to iTo; iTween sends moveEnd to this object when the move completes, and
    /// that callback is what advances the FSM.
    /// </summary>
    void move( Vector3 iTo, float iTime ) {

        // 冗長
        var easeType = iTween.EaseType.linear;

        var ht = new Hashtable();
        ht.Add( "x",    iTo.x );
        ht.Add( "y",    iTo.y );
        ht.Add( "z",    iTo.z );
        ht.Add( "time", iTime );
        ht.Add( "easetype",     easeType );
        ht.Add( "oncomplete",   "moveEnd" );

        iTween.MoveTo( this.mGameObject, ht );
    }
    /// <summary>
    /// Called only when the move tween completes: OPENING becomes OPEN, CLOSING finishes through
    /// closeUpdateState, and other states are ignored.
    /// </summary>
    void moveEnd() {

        if ( this.isState( UIWindowState.OPENING ) ) { this.changeState( UIWindowState.OPEN ); }
        else if ( this.isState( UIWindowState.CLOSING ) ) { this.closeUpdateState(); }
    }

    /// <summary>
    /// Uniform scale tween to iTo on all three axes, with the same duration and easing as move.
    /// </summary>
    void scale( float iTo, float iTime ) {

        // 冗長
        var easeType = iTween.EaseType.linear;

        Hashtable ht = new Hashtable();
        ht.Add( "x",            iTo );
        ht.Add( "y",            iTo );
        ht.Add( "z",            iTo );
        ht.Add( "time",         iTime );
        ht.Add( "easetype",     easeType );
        ht.Add( "oncomplete",   "scaleEnd" );

        iTween.ScaleTo( this.gameObject, ht );
    }
    void scaleEnd() {


    }
}
