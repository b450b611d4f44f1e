/*
 * On initialization, starts the title BGM, fades the white blind out to reveal the screen, shows
 * the banner ad and records a TITLE view in analytics.
 */
using UnityEngine;

public class Scene_Title : SingletonMonoBehaviour<Scene_Title>
{
	private TransitionManager mTransitionManager;
	
	#region Scene_Protocol
	protected override void Initialize()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlayBGM(BGMList.TITLE, 0.1f);
		mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
		mTransitionManager.whiteFadeOut();
		SingletonMonoBehaviour<AdmobSettings>.GetInstance().BannerViewShow();
		AnalyticsWrapper.analyticsTrackView("TITLE");
	}
	#endregion
}
