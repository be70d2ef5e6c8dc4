namespace WelbeVel.Ads.Api
{
	/// <summary>
	/// The overloads without a tag act on the untagged ad.
	/// </summary>
	public interface IRewardedVideoAd
	{
		bool IsRewardedVideoAvailable ();

		bool IsRewardedVideoAvailable (string tag);

		void PreloadRewardedVideoAd ();

		void PreloadRewardedVideoAd (string tag);

		void ShowRewardedVideoAds ();

		void ShowRewardedVideoAds (string tag);
	}
}
