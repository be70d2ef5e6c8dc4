/*
 * Implements IAdHandler with no ad network behind it: none of its events is ever raised, banner
 * calls do nothing, and each show call completes at once by running the caller's callbacks.
 * Overloads without a tag forward with string.Empty, so both forms behave the same.
 */
using System;

namespace WelbeVel.Ads.Api
{
	public class NullAdHandler : IAdHandler
	{
		#region IBannerAdEvents implementation

		/// <summary>
		/// None of the events below is raised anywhere in this class. Handlers attached to them are
		/// kept but never called.
		/// </summary>
		public event Action<string> OnBannerAdLoaded;
		public event Action<string> OnBannerAdError;

		#endregion
		#region IInterstitialAdEvents implementation

		public event Action<string> OnInterstitialAdAvailable;
		public event Action<string> OnInterstitialAdShow;
		public event Action<string> OnInterstitialAdHide;
		public event Action<string>	OnInterstitialAdShowFailed;
		public event Action<string> OnInterstitialAdFetchFailed;

		#endregion
		#region IRewardedVideoAdEvents implementation

		public event Action<string> OnRewardedVideoAdAvailable;
		public event Action<string> OnRewardedVideoAdShow;
		public event Action<string> OnRewardedVideoAdHide;
		public event Action<string>	OnRewardedVideoAdShowFailed;
		public event Action<string> OnRewardedVideoAdFetchFailed;
		public event Action<string> OnRewardedVideoAdResultComplete;

		#endregion


		/// <summary>
		/// Constant "Null", the same value NullAdNetwork reports.
		/// </summary>
		public string Identifier { get { return "Null"; }}



		#region IInterstitialAd implementation

		public void ShowInterstitialAd (Action onClosed, Action onFailed)
		{
			ShowInterstitialAd (string.Empty, onClosed, onFailed);
		}
		public void ShowInterstitialAd (string tag, Action onClosed, Action onFailed)
		{
			// Runs synchronously: onClosed first, then onFailed, both on the same call, each
			// skipped when null.
			if (onClosed != null) {
				onClosed ();	
			}

			if (onFailed != null) {
				onFailed ();	
			}			
		}

		#endregion

		#region IRewardedVideoAd implementation

		public void ShowRewardedVideoAd (Action onSucces, Action onClosed, Action onFailed)
		{
			ShowRewardedVideoAd (string.Empty, onSucces, onClosed, onFailed);
		}
		public void ShowRewardedVideoAd (string tag, Action onSucces, Action onClosed, Action onFailed)
		{
			// onSucces is never invoked here. Only onClosed and then onFailed run, each skipped
			// when null.
			if (onClosed != null) {
				onClosed ();	
			}

			if (onFailed != null) {
				onFailed ();	
			}
		}

		#endregion

		#region IBannerAd implementation

		/// <summary>
		/// Banner calls have no effect, and OnBannerAdLoaded or OnBannerAdError never follow them.
		/// </summary>
		public void ShowBannerAd ()
		{			
		}

		public void HideBannerAd ()
		{			
		}

		#endregion
	}
}
