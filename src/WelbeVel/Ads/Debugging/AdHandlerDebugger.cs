/*
 * Writes each ad event from the active ad handler to the Unity console, prefixed with the event's
 * name. On Start it reads the handler from WelbeVelManager.Advertisement and attaches one logging
 * lambda to every banner, interstitial and rewarded-video event it subscribes to.
 */
using UnityEngine;
using WelbeVel.Ads.Api;

namespace WelbeVel.Ads.Debugging
{
	public class AdHandlerDebugger : MonoBehaviour
	{
		private void Start ()
		{
			// Both WelbeVelManager.Advertisement and its AdHandler must be non-null by Start, or
			// this throws.
			IAdvertisement advertisement = WelbeVelManager.Advertisement;
			IAdHandler adHandler = advertisement.AdHandler;
			// Subscription happens in Start, so events raised before this component starts are not
			// logged.
			SubscribeBannerEvents (adHandler);
			SubscribeInterstitialEvents (adHandler);
			SubscribeRewardedVideoEvents (adHandler);	
		}



		private void SubscribeBannerEvents (IAdHandler adHandler)
		{
			// Anonymous lambdas are not stored, so they cannot later be removed with -=.
			adHandler.OnBannerAdError += (string mssg) => {
				Debug.Log ("OnBannerAdError " + mssg);
			};
			adHandler.OnBannerAdLoaded += (string mssg) => {
				Debug.Log ("OnBannerAdLoaded " + mssg);
			};
		}

		/// <summary>
		/// With NullAdHandler as the handler, none of these five events fires, so nothing is
		/// printed.
		/// </summary>
		private void SubscribeInterstitialEvents (IAdHandler adHandler)
		{
			adHandler.OnInterstitialAdAvailable += (string mssg) => {
				Debug.Log ("OnInterstitialAdAvailable " + mssg);
			};
			adHandler.OnInterstitialAdFetchFailed += (string mssg) => {
				Debug.Log ("OnInterstitialAdFetchFailed " + mssg);
			};
			adHandler.OnInterstitialAdHide += (string mssg) => {
				Debug.Log ("OnInterstitialAdHide " + mssg);
			};
			adHandler.OnInterstitialAdShow += (string mssg) => {
				Debug.Log ("OnInterstitialAdShow " + mssg);
			};
			adHandler.OnInterstitialAdShowFailed += (string mssg) => {
				Debug.Log ("OnInterstitialAdShowFailed " + mssg);
			};
		}

		/// <summary>
		/// Includes OnRewardedVideoAdResultComplete alongside the availability, fetch, show and
		/// hide events, six handlers in all.
		/// </summary>
		private void SubscribeRewardedVideoEvents (IAdHandler adHandler)
		{			
			adHandler.OnRewardedVideoAdAvailable += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdAvailable " + mssg);
			};

			adHandler.OnRewardedVideoAdFetchFailed += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdFetchFailed " + mssg);
			};
			adHandler.OnRewardedVideoAdHide += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdHide " + mssg);
			};
			adHandler.OnRewardedVideoAdResultComplete += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdResultComplete " + mssg);
			};
			adHandler.OnRewardedVideoAdShow += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdShow " + mssg);
			};
			adHandler.OnRewardedVideoAdShowFailed += (string mssg) => {
				Debug.Log ("OnRewardedVideoAdShowFailed " + mssg);
			};
		}
	}
}
