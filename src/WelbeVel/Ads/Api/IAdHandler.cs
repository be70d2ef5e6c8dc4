using System;

namespace WelbeVel.Ads.Api
{
	/// <summary>
	/// What the game asks of ads: show one and hear back through the callbacks and events.
	/// </summary>
	public interface IAdHandler : IBannerAdEvents, IInterstitialAdEvents, IRewardedVideoAdEvents
	{
		string Identifier { get; }

		void ShowInterstitialAd (Action onClosed, Action onFailed);

		void ShowInterstitialAd (string tag, Action onClosed, Action onFailed);

		void ShowRewardedVideoAd (Action onSucces, Action onClosed, Action onFailed);

		void ShowRewardedVideoAd (string tag, Action onSucces, Action onClosed, Action onFailed);

		void ShowBannerAd ();

		void HideBannerAd ();
	}
}
