/*
 * Starts the main scene: fades out from white, shows the banner ad, stops the current music and
 * starts the main BGM two seconds later, and starts the TimerManager timer, which OnDestroy stops.
 */
using UnityEngine;

public class Scene_Main : SingletonMonoBehaviour<Scene_Main>
{
    private TransitionManager mTransitionManager;
	private TimerManager mTimerManager;
	
	#region Scene_Protocol
	protected override void Initialize()
	{
        mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
        mTransitionManager.whiteFadeOut();
		
		SingletonMonoBehaviour<AdmobSettings>.GetInstance().BannerViewShow();
		SingletonMonoBehaviour<SoundManager>.GetInstance().StopBGM(2);
		// Invoke finds the method by its name, so renaming playMainBGM would break the delayed
		// start.
		Invoke("playMainBGM", 2.0f);
		
		mTimerManager = SingletonMonoBehaviour<TimerManager>.GetInstance();
		mTimerManager.start();
		AnalyticsWrapper.analyticsTrackView("MAIN");
	}
	
	private void OnDestroy()
	{
		mTimerManager.stop();
	}
    #endregion
	
	private void playMainBGM()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlayBGM(BGMList.MAIN, 0.5f, 0.0f);
	}
}
