// Stand-in for the analytics service: nothing is sent, each call logs what it is given.
using UnityEngine;

public static class AnalyticsWrapper
{
	public static void init()
	{
		Debug.Log("AnalyticsWrapper: init");
	}

	public static void stop()
	{
		Debug.Log("AnalyticsWrapper: stop");
	}

	public static void analyticsTrackEvent(string iEvent, string iCategory)
	{
		Debug.Log("AnalyticsWrapper: event " + iEvent + " (" + iCategory + ")");
	}

	public static void analyticsTrackView(string iView)
	{
		Debug.Log("AnalyticsWrapper: view " + iView);
	}
}
