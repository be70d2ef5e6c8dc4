/*
 * Runs the WelbeVel framework the way a game would and prints what each part does. Two scenes are
 * registered with Engine and Start is loaded first, because it builds the WelbeVelManager whose
 * static Advertisement and NotificationHandler the later sections read. Logging, ads, the loading
 * screen and notifications then run in turn. Engine.Frame is called wherever a new component must
 * start, or a requested scene load must happen, before the next step.
 */
using System;
using UnityEngine;
using VoxelBusters.NativePlugins;
using WelbeVel;
using WelbeVel.Analytics.Api;
using WelbeVel.LoadingScreen.Api;
using WelbeVel.Logging.Api;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;

/// <summary>
/// Makes the framework's classes as a game would, and prints what they do.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.AddScene("Start", () => new GameObject("WelbeVel").AddComponent<WelbeVelManager>());
		Engine.AddScene("Room", () => new GameObject("Room"));
		Application.LoadLevel("Start");
		// The frames let the requested load happen and the new manager start before its static
		// members are read below.
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);

		Console.WriteLine("== Logging");
		ILogHandler log = new LogHandlerFactory().Create("defaultloghandler");
		log.LogEnabled = true;
		Console.WriteLine("LogHandlerFactory made " + log.GetType().Name);
		log.Log("a message that the mask lets through");
		// This warning prints nothing, since the default handler's mask lets Log through but not
		// Warning.
		log.LogWarning("a warning that the mask filters");

		Console.WriteLine("== Ads");
		// HeyzapAdNetwork calls do nothing until a HeyzapHandler exists and has started, hence
		// this object and the frame after it.
		new GameObject("Heyzap").AddComponent<HeyzapHandler>();
		Engine.Frame(0.1f);
		HeyzapAdNetwork ads = new HeyzapAdNetwork();
		ads.OnInterstitialAdFetchFailed += tag => Console.WriteLine("interstitial fetch failed: " + tag);
		ads.OnInterstitialAdAvailable += tag => Console.WriteLine("interstitial available: " + tag);
		ads.OnInterstitialAdShow += tag => Console.WriteLine("interstitial shown: " + tag);
		ads.OnInterstitialAdHide += tag => Console.WriteLine("interstitial hidden: " + tag);
		ads.OnRewardedVideoAdAvailable += tag => Console.WriteLine("rewarded video available: " + tag);
		ads.OnRewardedVideoAdShow += tag => Console.WriteLine("rewarded video shown: " + tag);
		ads.OnRewardedVideoAdResultComplete += tag => Console.WriteLine("rewarded video watched to the end: " + tag);
		ads.OnRewardedVideoAdHide += tag => Console.WriteLine("rewarded video hidden: " + tag);
		// The preload is made once before Init and once after; in the tests a rewarded preload
		// made before Init gives a fetch failure instead of an available ad.
		ads.PreloadInterstitialAd("level-end");
		ads.Init();
		ads.PreloadInterstitialAd("level-end");
		ads.ShowInterstitialAd("level-end");
		ads.PreloadRewardedVideoAd();
		ads.ShowRewardedVideoAds();

		Console.WriteLine("== Loading screen");
		ILoadingScreen loadingScreen = new NullLoadingScreen();
		// Init hands the screen its scene loader and the manager's ad handler, and the load below
		// goes through that loader.
		loadingScreen.Init(new SceneLoader(), WelbeVelManager.Advertisement.AdHandler, new NullAnalyticsHandler());
		loadingScreen.LoadSceneWithoutLoadingScreen("Room");
		Engine.Frame(0.1f);
		Console.WriteLine("scene loaded: " + Application.loadedLevelName);

		Console.WriteLine("== Notifications");
		INotificationHandler notifications = WelbeVelManager.NotificationHandler;
		notifications.SetEnabledState(false);
		Console.WriteLine("notifications on: " + notifications.GetEnabledState());
		notifications.SetEnabledState(true);
		Console.WriteLine("notifications on: " + notifications.GetEnabledState());
		Notification notification = notifications.CreateNotification().SetTitle("Room").SetText("Time to tidy up!").Build();
		notifications.PostLocalNotification(notification);
		Console.WriteLine("posted: " + notification.Title + " - " + notification.Text);
		BasicNotifications bridge = new GameObject("Notifications").AddComponent<BasicNotifications>();
		bridge.OnLaunchedWithLocalNotification = () => Console.WriteLine("the game was launched from a local notification");
		Engine.Frame(0.1f);
		// false marks a local launch, so the local-notification callback set above fires.
		NotificationService.Launch(new CrossPlatformNotification(), false);
	}
}
