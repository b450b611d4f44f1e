// Stand-in for the AdMob banner: no ads here, it only keeps and logs whether the banner shows.
using UnityEngine;

public class AdmobSettings : SingletonMonoBehaviour<AdmobSettings>
{
	private bool mIsShow = false;

	public void BannerViewShow()
	{
		mIsShow = true;
		Debug.Log("AdmobSettings: banner shown");
	}

	public void BannerViewHide()
	{
		mIsShow = false;
		Debug.Log("AdmobSettings: banner hidden");
	}

	public bool isBannerShow()
	{
		return mIsShow;
	}
}
