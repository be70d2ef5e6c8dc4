// Stand-in for HeyzapHandler, the Heyzap ads SDK's scene object. No ad is fetched or shown;
// plain rules stand for the network: before Init a preload fails; after it, a preload makes
// that tag's ad ready; showing a ready ad raises show then hide (a rewarded one show,
// result-complete, hide) and uses it up; showing one that is not ready fails; showing a banner
// loads it, and there is no banner to hide. Each event passes the tag.
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeyzapHandler : MonoBehaviour
{
	public enum BannerPosition
	{
		Top
	}

	/// <summary>
	/// The tag of the ads that the calls without a tag act on.
	/// </summary>
	private const string Untagged = "default";

	private readonly HashSet<string> _interstitials = new HashSet<string>();
	private readonly HashSet<string> _rewardedVideos = new HashSet<string>();
	private bool _initialised;

	/// <summary>
	/// The enabled handler in the scene, or null while there is none.
	/// </summary>
	public static HeyzapHandler Instance { get; private set; }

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

	private void OnEnable()
	{
		Instance = this;
	}

	private void OnDisable()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void Init()
	{
		_initialised = true;
	}

	public void ShowBannerAd(BannerPosition position, string tag)
	{
		Raise(OnBannerAdLoaded, tag ?? Untagged);
	}

	public void HideBannerAd()
	{
	}

	public void DestroyBannerAd()
	{
	}

	public bool IsInterstitialAvailable()
	{
		return IsInterstitialAvailable(Untagged);
	}

	public bool IsInterstitialAvailable(string tag)
	{
		return _interstitials.Contains(tag);
	}

	public void PreloadInterstitialAd()
	{
		PreloadInterstitialAd(Untagged);
	}

	public void PreloadInterstitialAd(string tag)
	{
		Preload(_interstitials, tag, OnInterstitialAdAvailable, OnInterstitialAdFetchFailed);
	}

	public void ShowInterstitialAd()
	{
		ShowInterstitialAd(Untagged);
	}

	public void ShowInterstitialAd(string tag)
	{
		if (!_interstitials.Remove(tag))
		{
			Raise(OnInterstitialAdShowFailed, tag);
			return;
		}
		Raise(OnInterstitialAdShow, tag);
		Raise(OnInterstitialAdHide, tag);
	}

	public bool IsRewardedVideoAvailable()
	{
		return IsRewardedVideoAvailable(Untagged);
	}

	public bool IsRewardedVideoAvailable(string tag)
	{
		return _rewardedVideos.Contains(tag);
	}

	public void PreloadRewardedVideoAd()
	{
		PreloadRewardedVideoAd(Untagged);
	}

	public void PreloadRewardedVideoAd(string tag)
	{
		Preload(_rewardedVideos, tag, OnRewardedVideoAdAvailable, OnRewardedVideoAdFetchFailed);
	}

	public void ShowRewardedVideoAds()
	{
		ShowRewardedVideoAds(Untagged);
	}

	public void ShowRewardedVideoAds(string tag)
	{
		if (!_rewardedVideos.Remove(tag))
		{
			Raise(OnRewardedVideoAdShowFailed, tag);
			return;
		}
		Raise(OnRewardedVideoAdShow, tag);
		Raise(OnRewardedVideoAdResultComplete, tag);
		Raise(OnRewardedVideoAdHide, tag);
	}

	private void Preload(HashSet<string> ready, string tag, Action<string> onAvailable, Action<string> onFetchFailed)
	{
		if (!_initialised)
		{
			Raise(onFetchFailed, tag);
			return;
		}
		ready.Add(tag);
		Raise(onAvailable, tag);
	}

	private static void Raise(Action<string> handler, string tag)
	{
		if (handler != null)
		{
			handler(tag);
		}
	}
}
