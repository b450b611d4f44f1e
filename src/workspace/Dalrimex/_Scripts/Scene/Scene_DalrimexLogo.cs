/*
 * On initialization, hides the banner ad, creates the Menu_DalrimexLogo UI and records a view of
 * the logo screen in analytics.
 */
using UnityEngine;

public class Scene_DalrimexLogo : SingletonMonoBehaviour<Scene_DalrimexLogo>
{
	protected override void Initialize ()
	{
		SingletonMonoBehaviour<AdmobSettings>.GetInstance().BannerViewHide();
		SingletonMonoBehaviour<UI_Manager>.GetInstance().create<Menu_DalrimexLogo>("Menu_DalrimexLogo");
		AnalyticsWrapper.analyticsTrackView("Dalrimex Logo");
	}
}
