// Stand-in for the Facebook posting plugin: posts nothing, as no account is signed in here.
using UnityEngine;

public class FBPostPlugin : MonoBehaviour
{
	// answers iTarget with BR_FBResult(false)
	public void BR_FacebookPost_(string iTitle, string iMessage, string iUrl, GameObject iTarget)
	{
		Debug.Log("FBPostPlugin: not posted (no account signed in): " + iTitle + " / " + iMessage + " / " + iUrl);
		iTarget.SendMessage("BR_FBResult", false);
	}
}
