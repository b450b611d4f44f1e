// Stand-in for the phone's share sheet: opens nothing, logs the message.
using UnityEngine;

public static class SnsPlugin
{
	public static void openTwitter(string iMessage)
	{
		Debug.Log("SnsPlugin: share to Twitter: " + iMessage);
	}
}
