/*
 * On initialization, hides the banner ad, creates the Menu_ProjectLogo UI and records a view of
 * the project logo screen in analytics.
 */
using UnityEngine;

public class Scene_ProjectLogo : SingletonMonoBehaviour<Scene_ProjectLogo>
{
	protected override void Initialize ()
	{
		SingletonMonoBehaviour<AdmobSettings>.GetInstance().BannerViewHide();
		SingletonMonoBehaviour<UI_Manager>.GetInstance().create<Menu_ProjectLogo>("Menu_ProjectLogo");
		AnalyticsWrapper.analyticsTrackView("Project Logo");
	}
}
