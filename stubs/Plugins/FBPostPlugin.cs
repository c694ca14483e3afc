/*
 * Stand-in for the Facebook posting plug-in (own code, written from its callers): no sign-in and
 * no network. The post is written to the log and the caller hears BR_FBResult(false): nothing was
 * posted.
 */
using UnityEngine;

public class FBPostPlugin
{
	private static FBPostPlugin sInstance;

	public static FBPostPlugin GetInstance()
	{
		if (sInstance == null)
		{
			sInstance = new FBPostPlugin();
		}
		return sInstance;
	}

	public void BR_FacebookPost_(string iImagePath, string iText, string iLink, GameObject iCallbackObject)
	{
		Debug.Log("Facebook post: " + iText + " " + iLink);
		iCallbackObject.SendMessage("BR_FBResult", false, SendMessageOptions.DontRequireReceiver);
	}
}
