namespace WelbeVel.Ads.Api
{
	/// <summary>
	/// One ad network: its set-up, its banner, interstitial and rewarded video ads and their events.
	/// </summary>
	public interface IAdNetwork : IAdNetworkInit, IBannerAd, IBannerAdEvents, IInterstitialAd, IInterstitialAdEvents, IRewardedVideoAd, IRewardedVideoAdEvents
	{
		string Identifier { get; }
	}
}
