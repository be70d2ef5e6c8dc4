/*
 * Events over a rewarded video's life; in the tests one watched video raises available, show,
 * result complete, then hide.
 */
using System;

namespace WelbeVel.Ads.Api
{
	public interface IRewardedVideoAdEvents
	{
		event Action<string> OnRewardedVideoAdAvailable;
		event Action<string> OnRewardedVideoAdShow;
		event Action<string> OnRewardedVideoAdHide;
		event Action<string> OnRewardedVideoAdShowFailed;
		event Action<string> OnRewardedVideoAdFetchFailed;
		event Action<string> OnRewardedVideoAdResultComplete;
	}
}
