/*
 * Events raised with a string when a banner loads or fails.
 */
using System;

namespace WelbeVel.Ads.Api
{
	public interface IBannerAdEvents
	{
		event Action<string> OnBannerAdLoaded;
		event Action<string> OnBannerAdError;
	}
}
