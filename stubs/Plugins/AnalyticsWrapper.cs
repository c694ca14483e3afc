/*
 * Stand-in for the analytics plug-in (own code, written from its callers): no analytics service
 * is reached; each tracked view and the stop are written to the log.
 */
using UnityEngine;

public static class AnalyticsWrapper
{
	public static void analyticsTrackView(string iViewName)
	{
		Debug.Log("Analytics: track view " + iViewName);
	}

	public static void stop()
	{
		Debug.Log("Analytics: stop");
	}
}
