/*
 * Events an ad network raises over an interstitial's life, each with a string; NullAdNetwork
 * passes the text "NullAdNetwork".
 */
using System;

namespace WelbeVel.Ads.Api
{
	public interface IInterstitialAdEvents
	{
		event Action<string> OnInterstitialAdAvailable;
		event Action<string> OnInterstitialAdShow;
		event Action<string> OnInterstitialAdHide;
		event Action<string> OnInterstitialAdShowFailed;
		event Action<string> OnInterstitialAdFetchFailed;
	}
}
