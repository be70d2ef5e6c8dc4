namespace WelbeVel.Ads.Api
{
	/// <summary>
	/// The overloads without a tag act on the untagged ad.
	/// </summary>
	public interface IInterstitialAd
	{
		bool IsInterstitialAdAvailable ();

		bool IsInterstitialAdAvailable (string tag);

		void PreloadInterstitialAd ();

		void PreloadInterstitialAd (string tag);

		void ShowInterstitialAd ();

		void ShowInterstitialAd (string tag);
	}
}
