/*
 * Shows, hides and destroys a banner ad, and reports whether one is ready.
 */
namespace WelbeVel.Ads.Api
{
	public interface IBannerAd
	{
		void ShowBannerAd ();

		void HideBannerAd ();

		void DestroyBannerAd ();

		bool IsBannerAdAvailable ();
	}
}
