/*
 * Builds a fixed promotional message and posts it to Twitter or Facebook depending on which button
 * was tapped. The Twitter text joins the message, hash tag and store link into one string. The
 * Facebook call passes the link as a separate argument along with this game object.
 */
using UnityEngine;

public class Menu_Sns : BRMenu
{
	private const string POST_MESSAGE_MAIN
	= "脱出ゲームPetitAnge！みんなもやってみて！";

	private const string STORE_LINK = "http://store.example/escape";
	private const string HASH_TAG   = "#脱出ゲーム";

	// --

	private SoundManager  mSoundManager;
	private FBPostPlugin  mFbPostPlugin;

	// Core Method

	private void Awake()
	{
		mSoundManager = SoundManager.GetInstance();
		mFbPostPlugin = FBPostPlugin.GetInstance();
	}

	override public void OnButtonActionHandler( BRMenuButton iButton )
	{
		// This combined text is only logged; each contribute method builds its own text.
		string textT = 
			  POST_MESSAGE_MAIN + " \n"
			+ STORE_LINK + "\n"
			+ HASH_TAG;

		Debug.Log( textT );

		if( iButton.name == "FaceBook" )
		{
			contributeFacebook();
		}
		else
		if( iButton.name == "Twitter" )
		{
			contributeTwitter();
		}
	}

	public void contributeTwitter()
	{
		string textT
		= POST_MESSAGE_MAIN + " \n" + HASH_TAG;

		SnsPlugin.openTwitter( textT + "\n" + STORE_LINK );
	}

	public void contributeFacebook()
	{
		string textT = POST_MESSAGE_MAIN + " \n" + HASH_TAG;

		// The message and the link go as separate arguments here, unlike the single Twitter
		// string.
		mFbPostPlugin.BR_FacebookPost_( string.Empty, textT, STORE_LINK, this.gameObject );
	}

	private void BR_FBResult( bool iFlg )
	{
	}
}
