// Stand-in for the Google Mobile Ads API types: empty, only named by the copied Google client interfaces.
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Empty, unlike the plugin's AdSize, which holds a width and height.
	/// </summary>
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
