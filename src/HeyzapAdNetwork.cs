/*
 * Adapts the HeyzapHandler singleton to the ad-network interfaces, so the game can drive banner,
 * interstitial and rewarded video ads through one object and one set of events. Every public call
 * first goes through Check, which binds the handler lazily on the first call that finds
 * HeyzapHandler.Instance set. At that moment it also attaches forwarding lambdas to the handler's
 * events. Until binding succeeds, commands do nothing and availability queries return false.
 * Tagged overloads send a null or empty tag to the handler's untagged method and any other tag to
 * its tagged one.
 */
using System;
using UnityEngine;
using WelbeVel.Ads.Api;

/// <summary>
/// Heyzap API implementation for unifying with ZenmerexAds.
/// </summary>
public class HeyzapAdNetwork : IAdNetwork, IAdNetworkInit, IBannerAd, IBannerAdEvents, IInterstitialAd, IInterstitialAdEvents, IRewardedVideoAd, IRewardedVideoAdEvents
{
    #region IBannerAdEvents

    public event Action<string> OnBannerAdError;
    public event Action<string> OnBannerAdLoaded;

    #endregion

    #region IInterstitialAdEvents

    public event Action<string> OnInterstitialAdAvailable;
    public event Action<string> OnInterstitialAdFetchFailed;
    public event Action<string> OnInterstitialAdHide;
    public event Action<string> OnInterstitialAdShow;
    public event Action<string> OnInterstitialAdShowFailed;

    #endregion

    #region IRewardedVideoAdEvents

    public event Action<string> OnRewardedVideoAdAvailable;
    public event Action<string> OnRewardedVideoAdFetchFailed;
    public event Action<string> OnRewardedVideoAdHide;
    public event Action<string> OnRewardedVideoAdResultComplete;
    public event Action<string> OnRewardedVideoAdShow;
    public event Action<string> OnRewardedVideoAdShowFailed;

    #endregion

    /// <summary>
    /// Null until Check finds a live HeyzapHandler.Instance; nothing in this class sets it back to
    /// null, so binding and event subscription happen at most once per instance.
    /// </summary>
    private HeyzapHandler _handler;

    #region IAdNetwork implementation

    /// <summary>
    /// Constant, so it can be read before any handler exists.
    /// </summary>
    public string Identifier { get { return "Heyzap"; } }

    #endregion

    #region IAdNetworkInit implementation

    /// <summary>
    /// Runs on the finalizer thread. It clears only this object's outward events; the lambdas
    /// attached to _handler stay attached.
    /// </summary>
    ~HeyzapAdNetwork()
    {
        UnSubscribeBannerEvents();
        UnSubscribeInterstitialEvents();
        UnSubscribeRewardedVideoEvents();
    }

    /// <summary>
    /// Binds through Check and then calls the handler's Init with no arguments; if no handler
    /// instance exists yet, the call has no effect.
    /// </summary>
    public void Init(params object[] parameters)
    {
        if (Check())
        {
            _handler.Init();
        }
    }

    #endregion

    #region IBannerAd implementation

    public void DestroyBannerAd()
    {
        if (Check())
        {
            _handler.DestroyBannerAd();
        }
    }

    public void HideBannerAd()
    {
        if (Check())
        {
            _handler.HideBannerAd();
        }
    }

    /// <summary>
    /// Returns false without asking the handler, even after a banner has loaded; callers learn of a
    /// loaded banner only through OnBannerAdLoaded.
    /// </summary>
    public bool IsBannerAdAvailable()
    {
        return false;
    }

    public void ShowBannerAd()
    {
        if (Check())
        {
            // The banner is always placed at the top, and null is passed as the second argument.
            _handler.ShowBannerAd(HeyzapHandler.BannerPosition.Top, null);
        }
    }

    // banner events

    private void SubscribeBannerEvents()
    {
        if (Check())
        {
            // Forwards every notice. Subscription happens only once, so each handler event
            // reaches the game once each time it is raised.
            Action<string> onBannerError = (string mssg) => {
                // The event field is read when the notice arrives, not when the lambda is built,
                // so game subscribers added after binding still receive it, and after
                // UnSubscribeBannerEvents the notice is dropped.
                if (OnBannerAdError != null)
                {
                    OnBannerAdError(mssg);
                }
            };

            Action<string> onBannerLoaded = (string mssg) => {
                if (OnBannerAdLoaded != null)
                {
                    OnBannerAdLoaded(mssg);
                }
            };

            // Each lambda reads this object's events, so it captures this; once attached, the
            // handler's event lists keep this object reachable for as long as the handler is.
            _handler.OnBannerAdError += onBannerError;
            _handler.OnBannerAdLoaded += onBannerLoaded;
        }
    }

    private void UnSubscribeBannerEvents()
    {
        // Assigning null to a field-like event inside its class drops every game subscriber at
        // once; the lambdas attached to the handler are left in place and simply find nothing to
        // call.
        OnBannerAdError = null;
        OnBannerAdLoaded = null;
    }

    #endregion

    #region IInterstitialAd implementation

    public bool IsInterstitialAdAvailable()
    {
        // Passing the empty string selects the handler's untagged query in the overload below.
        return IsInterstitialAdAvailable(string.Empty);
    }

    public bool IsInterstitialAdAvailable(string tag)
    {
        bool available = false;
        if (Check())
        {
            // For example, a null or empty tag calls the untagged IsInterstitialAvailable(), while
            // the tag "menu" calls IsInterstitialAvailable("menu").
            if (tag == null || tag.Equals(string.Empty))
            {
                available = _handler.IsInterstitialAvailable();
                return available;
            }
            available = _handler.IsInterstitialAvailable(tag);
        }
        // Reached with false when Check fails, or with the tagged result otherwise.
        return available;
    }

    public void PreloadInterstitialAd()
    {
        PreloadInterstitialAd(string.Empty);
    }

    public void PreloadInterstitialAd(string tag)
    {
        if (Check())
        {
            // Uses the same tag routing as IsInterstitialAdAvailable, so a null tag never reaches
            // the handler's tagged overload.
            if (tag == null || tag.Equals(string.Empty))
            {
                _handler.PreloadInterstitialAd();
                return;
            }
            _handler.PreloadInterstitialAd(tag);
        }
    }

    public void ShowInterstitialAd()
    {
        ShowInterstitialAd(string.Empty);
    }

    public void ShowInterstitialAd(string tag)
    {
        // Logged before Check, so the message appears even when no handler is bound; on the
        // untagged path it is logged a second time after the show call.
        Debug.Log("Show Interstitial Ad");
        if (Check())
        {
            if (tag == null || tag.Equals(string.Empty))
            {
                _handler.ShowInterstitialAd();
                Debug.Log("Show Interstitial Ad");
                return;
            }
            _handler.ShowInterstitialAd(tag);
        }
    }

    // Interstitial events

    private void SubscribeInterstitialEvents()
    {
        if (Check())
        {
            // The same forwarding applies to all five interstitial events.
            Action<string> onInterstitialAdAvailable = (string mssg) => {
                if (OnInterstitialAdAvailable != null)
                {
                    OnInterstitialAdAvailable(mssg);
                }
            };

            Action<string> onInterstitialAdFetchFailed = (string mssg) => {
                if (OnInterstitialAdFetchFailed != null)
                {
                    OnInterstitialAdFetchFailed(mssg);
                }
            };

            Action<string> onInterstitialAdHide = (string mssg) => {
                if (OnInterstitialAdHide != null)
                {
                    OnInterstitialAdHide(mssg);
                }
            };

            Action<string> onInterstitialAdShow = (string mssg) => {
                if (OnInterstitialAdShow != null)
                {
                    OnInterstitialAdShow(mssg);
                }
            };

            Action<string> onInterstitialAdShowFailed = (string mssg) => {
                if (OnInterstitialAdShowFailed != null)
                {
                    OnInterstitialAdShowFailed(mssg);
                }
            };

            // The lambdas are attached only after all five exist, and they follow the same capture
            // and late-read rules as the banner forwarders.
            _handler.OnInterstitialAdAvailable += onInterstitialAdAvailable;
            _handler.OnInterstitialAdFetchFailed += onInterstitialAdFetchFailed;
            _handler.OnInterstitialAdHide += onInterstitialAdHide;
            _handler.OnInterstitialAdShow += onInterstitialAdShow;
            _handler.OnInterstitialAdShowFailed += onInterstitialAdShowFailed;
        }
    }

    private void UnSubscribeInterstitialEvents()
    {
        // Covers all five interstitial events; a new interstitial event has to be added both here
        // and to SubscribeInterstitialEvents.
        OnInterstitialAdAvailable = null;
        OnInterstitialAdFetchFailed = null;
        OnInterstitialAdHide = null;
        OnInterstitialAdShow = null;
        OnInterstitialAdShowFailed = null;
    }

    #endregion

    #region IRewardedVideoAd implementation
    public bool IsRewardedVideoAvailable()
    {
        return IsRewardedVideoAvailable(string.Empty);
    }

    public bool IsRewardedVideoAvailable(string tag)
    {
        bool available = false;
        if (Check())
        {
            // Same routing as the interstitial overloads: a null or empty tag goes to the untagged
            // handler method.
            if (tag == null || tag.Equals(string.Empty))
            {
                available = _handler.IsRewardedVideoAvailable();
                return available;
            }
            available = _handler.IsRewardedVideoAvailable(tag);
        }
        return available;
    }

    public void PreloadRewardedVideoAd()
    {
        PreloadRewardedVideoAd(string.Empty);
    }

    public void PreloadRewardedVideoAd(string tag)
    {
        if (Check())
        {
            if (tag == null || tag.Equals(string.Empty))
            {
                _handler.PreloadRewardedVideoAd();
                return;
            }
            _handler.PreloadRewardedVideoAd(tag);
        }
    }

    public void ShowRewardedVideoAds()
    {
        ShowRewardedVideoAds(string.Empty);
    }

    public void ShowRewardedVideoAds(string tag)
    {
        // Does nothing when no handler is bound, so no show or fail event can follow.
        if (Check())
        {
            if (tag == null || tag.Equals(string.Empty))
            {
                _handler.ShowRewardedVideoAds();
                return;
            }
            _handler.ShowRewardedVideoAds(tag);
        }
    }
        
    // RewardedVideo events

    private void SubscribeRewardedVideoEvents()
    {
        if (Check())
        {
            // Forwards six events, one more than for interstitials: ResultComplete reports the
            // outcome of a rewarded view.
            Action<string> onRewardedVideoAdAvailable = (string mssg) => {
                if (OnRewardedVideoAdAvailable != null)
                {
                    OnRewardedVideoAdAvailable(mssg);
                }
            };

            Action<string> onRewardedVideoAdFetchFailed = (string mssg) => {
                if (OnRewardedVideoAdFetchFailed != null)
                {
                    OnRewardedVideoAdFetchFailed(mssg);
                }
            };

            Action<string> onRewardedVideoAdHide = (string mssg) => {
                if (OnRewardedVideoAdHide != null)
                {
                    OnRewardedVideoAdHide(mssg);
                }
            };

            Action<string> onRewardedVideoAdResultComplete = (string mssg) => {
                if (OnRewardedVideoAdResultComplete != null)
                {
                    OnRewardedVideoAdResultComplete(mssg);
                }
            };

            Action<string> onRewardedVideoAdShow = (string mssg) => {
                if (OnRewardedVideoAdShow != null)
                {
                    OnRewardedVideoAdShow(mssg);
                }
            };

            Action<string> onRewardedVideoAdShowFailed = (string mssg) => {
                if (OnRewardedVideoAdShowFailed != null)
                {
                    OnRewardedVideoAdShowFailed(mssg);
                }
            };

            _handler.OnRewardedVideoAdAvailable += onRewardedVideoAdAvailable;
            _handler.OnRewardedVideoAdFetchFailed += onRewardedVideoAdFetchFailed;
            _handler.OnRewardedVideoAdHide += onRewardedVideoAdHide;
            _handler.OnRewardedVideoAdResultComplete += onRewardedVideoAdResultComplete;
            _handler.OnRewardedVideoAdShow += onRewardedVideoAdShow;
            _handler.OnRewardedVideoAdShowFailed += onRewardedVideoAdShowFailed;

        }
    }

    private void UnSubscribeRewardedVideoEvents()
    {
        // Order does not matter here; each line only clears one game-side event.
        OnRewardedVideoAdShow = null;
        OnRewardedVideoAdAvailable = null;
        OnRewardedVideoAdFetchFailed = null;
        OnRewardedVideoAdHide = null;
        OnRewardedVideoAdResultComplete = null;
        OnRewardedVideoAdShowFailed = null;
    }

    #endregion

    /// <summary>
    /// Returns true when a handler is bound. Otherwise it tries to bind HeyzapHandler.Instance and
    /// returns whether that worked, so a failed attempt is retried on the next call.
    /// </summary>
    private bool Check()
    {
        if (_handler != null)
        {
            return true;
        }

        HeyzapHandler handler = HeyzapHandler.Instance;

        bool bound = handler != null;
        if (bound)
        {
            // This must be assigned before the Subscribe calls, because each of them calls Check
            // itself; with _handler set, that inner Check returns true at once, whereas without it
            // the inner Check would bind and subscribe again, recursing without end.
            _handler = handler;

            SubscribeBannerEvents();
            SubscribeInterstitialEvents();
            SubscribeRewardedVideoEvents();
        }

        // False leaves _handler null, so the caller skips its handler call.
        return bound;
    }
}
