/*
 * Posts a fixed game message to Twitter or Facebook when the matching button is tapped, after
 * playing a select sound and sending an analytics event. Both messages share the POST_MESSEGE_MAIN
 * prefix and hashtag. The Twitter text also carries the current time and the store link inline,
 * while Facebook gets the link as a separate argument.
 */
using UnityEngine;

public class Menu_Sns : BRMenu {

	const string	POST_MESSEGE_MAIN = "Escape Game";
	
	SoundManager	mSoundManager;
	FBPostPlugin	mFbPostPlugin;

	//
	//	Unity function
	//
	private void Awake () {
		mSoundManager 			= SingletonMonoBehaviour<SoundManager>.GetInstance();
		mFbPostPlugin			= GetComponent<FBPostPlugin>();
	}

	public override void OnButtonActionHandler(BRMenuButton iButton)
	{
		if(iButton.name == "FaceBook"){
			mSoundManager.PlaySE(SEList.BUTTON_SELECT);
			AnalyticsWrapper.analyticsTrackEvent("BTN FaceBook", "SNS MENU");
			contributeFacebook();
		}else if(iButton.name == "Twitter"){
			mSoundManager.PlaySE(SEList.BUTTON_SELECT);
			AnalyticsWrapper.analyticsTrackEvent("BTN Twitter", "SNS MENU");
			contributeTwitter();
		}
	}


	public void contributeTwitter()
	{
		// HH is the 24-hour format, so a post made at 2:05 pm ends with 14:05.
		var nowTime	 = System.DateTime.Now.ToString( "HH:mm" );
		var message	 = POST_MESSEGE_MAIN + " - Hidden Doors" + "\n#hidden_doors" + "\n" + nowTime;		
		SnsPlugin.openTwitter(message + "\nhttps://play.google.com/store/apps/details?id=com.example.hiddendoors");
	}

	public void contributeFacebook()
	{
		var message	 = POST_MESSEGE_MAIN + " - Hidden Doors" + "\n#hidden_doors";

		mFbPostPlugin.BR_FacebookPost_("Hidden Doors", message, "https://play.google.com/store/apps/details?id=com.example.hiddendoors", gameObject);

	}

	//レスポンス
	private void BR_FBResult(bool iFlg){
		if(iFlg){
			Debug.Log("SUCESSEDE");
			
		}else{	Debug.Log("FAILDE");}
	}
}
