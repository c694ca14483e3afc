/*
 * Stand-in for the platform share plug-in (own code, written from its callers): the Twitter share
 * opens the web share page with the text, through Application.OpenURL.
 */
using System;
using UnityEngine;

public static class SnsPlugin
{
	private const string TWITTER_SHARE_URL = "https://twitter.com/intent/tweet?text=";

	public static void openTwitter(string iText)
	{
		Application.OpenURL(TWITTER_SHARE_URL + Uri.EscapeDataString(iText));
	}
}
