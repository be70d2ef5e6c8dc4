/*
 * Implements IAdNetwork as a network with no ads. Every availability check returns false, and Init
 * and the banner methods do nothing. Each preload or show call fails immediately by raising the
 * matching fetch-failed or show-failed event with the text "NullAdNetwork". Overloads without a
 * tag forward with string.Empty. All raising happens synchronously inside the calling method, so
 * failure handlers have run before the call returns.
 */
using System;

namespace WelbeVel.Ads.Api
{
	public class NullAdNetwork : IAdNetwork
	{
		#region IBannerAdEvents implementation		

		/// <summary>
		/// Only the interstitial and rewarded-video fetch-failed and show-failed events are raised
		/// in this class. The rest keep their subscribers but never fire.
		/// </summary>
		public event Action<string> OnBannerAdError;
		public event Action<string> OnBannerAdLoaded;
		public event Action<string> OnInterstitialAdAvailable;
		public event Action<string> OnInterstitialAdFetchFailed;
		public event Action<string> OnInterstitialAdHide;
		public event Action<string> OnInterstitialAdShow;
		public event Action<string> OnInterstitialAdShowFailed;
		public event Action<string> OnRewardedVideoAdAvailable;
		public event Action<string> OnRewardedVideoAdFetchFailed;
		public event Action<string> OnRewardedVideoAdHide;
		public event Action<string> OnRewardedVideoAdResultComplete;
		public event Action<string> OnRewardedVideoAdShow;
		public event Action<string> OnRewardedVideoAdShowFailed;

		#endregion

		#region IAdNetworkInit implementation

		/// <summary>
		/// All parameters are ignored, so no setup is required before calling other members.
		/// </summary>
		public void Init (params object[] parameters)
		{
		}

		#endregion
		#region IAdNetworkIdentification implementation

		public string Identifier {
			get {
				return "Null";
			}
		}

		#endregion
		#region IInterstitialAd implementation
		/// <summary>
		/// Returns false for any tag, even after a preload call.
		/// </summary>
		public bool IsInterstitialAdAvailable ()
		{
			return false;
		}

		public bool IsInterstitialAdAvailable (string tag)
		{
			return false;
		}

		public void PreloadInterstitialAd ()
		{
			PreloadInterstitialAd (string.Empty);
		}

		public void PreloadInterstitialAd (string tag)
		{
			// The null check skips raising when no handler is attached. In that case the call has
			// no visible effect at all.
			if (OnInterstitialAdFetchFailed != null) {
				OnInterstitialAdFetchFailed ("NullAdNetwork");
			}
		}

		public void ShowInterstitialAd ()
		{
			ShowInterstitialAd (string.Empty);
		}

		public void ShowInterstitialAd (string tag)
		{
			if (OnInterstitialAdShowFailed != null) {
				OnInterstitialAdShowFailed ("NullAdNetwork");
			}
		}

		#endregion
		#region IRewardedVideoAd implementation

		public bool IsRewardedVideoAvailable ()
		{
			return false;
		}

		public bool IsRewardedVideoAvailable (string tag)
		{
			return false;
		}

		public void PreloadRewardedVideoAd ()
		{
			PreloadRewardedVideoAd (string.Empty);
		}

		public void PreloadRewardedVideoAd (string tag)
		{
			if (OnRewardedVideoAdFetchFailed != null) {
				OnRewardedVideoAdFetchFailed ("NullAdNetwork");
			}
		}

		public void ShowRewardedVideoAds ()
		{
			ShowRewardedVideoAds (string.Empty);
		}

		public void ShowRewardedVideoAds (string tag)
		{
			// Failure is reported only through this event. NullAdHandler's show methods report
			// through the callbacks passed in instead.
			if (OnRewardedVideoAdShowFailed != null) {
				OnRewardedVideoAdShowFailed ("NullAdNetwork");
			}
		}

		#endregion
		#region IBannerAd implementation

		public void DestroyBannerAd ()
		{
		}

		public void HideBannerAd ()
		{
		}

		/// <summary>
		/// Stays false regardless of ShowBannerAd calls.
		/// </summary>
		public bool IsBannerAdAvailable ()
		{
			return false;
		}

		public void ShowBannerAd ()
		{
		}

		#endregion
	}
}
