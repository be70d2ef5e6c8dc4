/*
 * Tests each framework part on its own against Engine: log handler choice and filtering, the null
 * and Heyzap ad networks, the ad handler debugger, the loading screen and scene loader,
 * notification state and launch relays, and menu level loading. Each test builds only the
 * GameObjects it needs, and runs Engine.Frame so that new components have started before they are
 * used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.WelbeVel.Logging.Impl;
using UnityEngine;
using VoxelBusters.NativePlugins;
using WelbeVel;
using WelbeVel.Ads.Api;
using WelbeVel.Ads.Debugging;
using WelbeVel.Analytics.Api;
using WelbeVel.LoadingScreen.Api;
using WelbeVel.Logging.Api;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;
using Xunit;

public class FrameworkTests : EngineTest
{
	[Fact]
	public void DefaultLogHandlerLogsOnlyWhenOnAndWhenItsMaskPassesTheType()
	{
		ILogHandler log = new LogHandlerFactory().Create("defaultloghandler");
		Assert.IsType<DefaultLogHandler>(log);
		// Nothing reaches the console while LogEnabled is still false.
		Assert.Equal("", Console(() => log.Log("off")));
		log.LogEnabled = true;
		// Only the first line comes out, since LogWarning is dropped by the mask.
		Assert.Equal("passes" + Environment.NewLine, Console(() =>
		{
			log.Log("passes");
			log.LogWarning("filtered");
		}));
		// A type that includes Warning is refused, which matches the dropped warning above.
		Assert.False(log.IsLogTypeAllowed(LogType.Log | LogType.Warning));
	}

	[Fact]
	public void LogHandlerFactoryFallsBackToTheNullHandler()
	{
		// An unknown name yields a NullLogHandler, not null and not an exception.
		Assert.IsType<NullLogHandler>(new LogHandlerFactory().Create("nosuchloghandler"));
	}

	[Fact]
	public void NullAdHandlerCallsClosedThenFailed()
	{
		List<string> calls = new List<string>();
		NullAdHandler ads = new NullAdHandler();
		ads.ShowInterstitialAd(() => calls.Add("closed"), () => calls.Add("failed"));
		ads.ShowRewardedVideoAd(() => calls.Add("reward"), () => calls.Add("closed"), () => calls.Add("failed"));
		// Each show on NullAdHandler calls its closed callback and then its failed one; the reward
		// callback is not called.
		Assert.Equal(new[] { "closed", "failed", "closed", "failed" }, calls);
	}

	[Fact]
	public void NullAdNetworkFailsEveryPreloadAndShow()
	{
		List<string> events = new List<string>();
		NullAdNetwork ads = new NullAdNetwork();
		ads.OnInterstitialAdFetchFailed += message => events.Add("interstitial fetch " + message);
		ads.OnInterstitialAdShowFailed += message => events.Add("interstitial show " + message);
		ads.OnRewardedVideoAdFetchFailed += message => events.Add("video fetch " + message);
		ads.OnRewardedVideoAdShowFailed += message => events.Add("video show " + message);
		ads.PreloadInterstitialAd();
		ads.ShowInterstitialAd("tag");
		ads.PreloadRewardedVideoAd("tag");
		ads.ShowRewardedVideoAds();
		// Every preload and show fails at once, and each event carries NullAdNetwork whatever tag
		// was passed.
		Assert.Equal(new[] { "interstitial fetch NullAdNetwork", "interstitial show NullAdNetwork", "video fetch NullAdNetwork", "video show NullAdNetwork" }, events);
		Assert.False(ads.IsInterstitialAdAvailable() || ads.IsRewardedVideoAvailable("tag"));
	}

	[Fact]
	public void HeyzapAdNetworkDoesNothingBeforeAHandlerExists()
	{
		HeyzapAdNetwork ads = new HeyzapAdNetwork();
		List<string> events = Record(ads);
		// With no HeyzapHandler in the scene, Init, preloads and shows raise no events and nothing
		// reports available.
		ads.Init();
		ads.PreloadInterstitialAd();
		ads.ShowInterstitialAd();
		ads.PreloadRewardedVideoAd("tag");
		ads.ShowRewardedVideoAds("tag");
		Assert.Empty(events);
		Assert.False(ads.IsInterstitialAdAvailable() || ads.IsRewardedVideoAvailable());
	}

	[Fact]
	public void HeyzapAdNetworkSendsNullOrEmptyTagsUntaggedAndOthersOn()
	{
		HeyzapHandler handler = Heyzap();
		HeyzapAdNetwork ads = new HeyzapAdNetwork();
		ads.Init();
		// A null tag and an empty tag both reach the handler untagged, so its checks without a tag
		// report both ads.
		ads.PreloadInterstitialAd(null);
		ads.PreloadRewardedVideoAd("");
		ads.PreloadInterstitialAd("level-end");
		Assert.True(handler.IsInterstitialAvailable());
		Assert.True(handler.IsRewardedVideoAvailable());
		Assert.True(handler.IsInterstitialAvailable("level-end"));
		Assert.True(ads.IsInterstitialAdAvailable("level-end"));
		// Availability is kept per kind and tag: only an untagged rewarded video was preloaded, so
		// level-end has none.
		Assert.False(ads.IsRewardedVideoAvailable("level-end"));
	}

	[Fact]
	public void HeyzapAdNetworkForwardsEveryEventToTheGame()
	{
		Heyzap();
		HeyzapAdNetwork ads = new HeyzapAdNetwork();
		List<string> events = Record(ads);
		// This preload comes before Init, so it raises only a rewarded fetch failure, which heads
		// the expected list.
		ads.PreloadRewardedVideoAd();
		ads.Init();
		for (int i = 0; i < 2; i++)
		{
			ads.PreloadRewardedVideoAd();
			ads.ShowRewardedVideoAds();
			ads.PreloadInterstitialAd();
			ads.ShowInterstitialAd();
		}
		// One round: the video becomes available, shows, completes and hides, then the
		// interstitial becomes available, shows and hides.
		string[] round = { "video available", "video show", "video complete", "video hide", "interstitial available", "interstitial show", "interstitial hide" };
		Assert.Equal(new[] { "video fetch failed" }.Concat(round).Concat(round), events);
	}

	/// <summary>
	/// Adds a HeyzapHandler and runs one frame so that it has started; HeyzapAdNetwork ignores
	/// calls made before then.
	/// </summary>
	private static HeyzapHandler Heyzap()
	{
		HeyzapHandler handler = new GameObject("Heyzap").AddComponent<HeyzapHandler>();
		Engine.Frame(0.1f);
		return handler;
	}

	/// <summary>
	/// Appends a fixed label for each checked event and ignores the tag, so tests compare only the
	/// order of events.
	/// </summary>
	private static List<string> Record(HeyzapAdNetwork ads)
	{
		List<string> events = new List<string>();
		ads.OnInterstitialAdAvailable += tag => events.Add("interstitial available");
		ads.OnInterstitialAdShow += tag => events.Add("interstitial show");
		ads.OnInterstitialAdHide += tag => events.Add("interstitial hide");
		ads.OnInterstitialAdShowFailed += tag => events.Add("interstitial show failed");
		ads.OnRewardedVideoAdFetchFailed += tag => events.Add("video fetch failed");
		ads.OnRewardedVideoAdAvailable += tag => events.Add("video available");
		ads.OnRewardedVideoAdShow += tag => events.Add("video show");
		ads.OnRewardedVideoAdResultComplete += tag => events.Add("video complete");
		ads.OnRewardedVideoAdHide += tag => events.Add("video hide");
		return events;
	}

	[Fact]
	public void AdHandlerDebuggerStartsAgainstWelbeVelManagersHandler()
	{
		// The debugger is added before the manager, and one frame starts both of them.
		new GameObject("Debugger").AddComponent<AdHandlerDebugger>();
		new GameObject("WelbeVel").AddComponent<WelbeVelManager>();
		Engine.Frame(0.1f);
		IAdHandler ads = WelbeVelManager.Advertisement.AdHandler;
		Assert.IsType<NullAdHandler>(ads);
		// A non-null private event field means something subscribed to the rewarded-show event of
		// the manager's handler during start-up.
		Assert.NotNull(typeof(NullAdHandler).GetField("OnRewardedVideoAdShow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ads));
	}

	[Fact]
	public void NullLoadingScreenLoadsTheSceneThroughSceneLoader()
	{
		// A is registered before B, so B has index 1 and there are 2 levels.
		AddScenes();
		SceneLoader loader = new SceneLoader();
		ILoadingScreen screen = new NullLoadingScreen();
		screen.Init(loader, new NullAdHandler(), new NullAnalyticsHandler());
		// Even with showAd true, NullLoadingScreen loads B through the given SceneLoader once a
		// frame has run.
		screen.LoadSceneAndShowLoadingScreen("B", true);
		Engine.Frame(0.1f);
		Assert.Equal("B", loader.LoadedLevelName());
		Assert.Equal(1, loader.LoadedLevelIndex());
		Assert.Equal(2, loader.LevelCount());
	}

	[Fact]
	public void SceneLoaderAddsOnlyOnAdditiveAndLoadsNothingOnAnUnknownMode()
	{
		AddScenes();
		SceneLoader loader = new SceneLoader();
		loader.LoadScene(1, LoadMode.Single);
		Engine.Frame(0.1f);
		// With an undefined mode the synchronous load does nothing, so no A object appears.
		loader.LoadScene("A", (LoadMode) 2);
		Engine.Frame(0.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("A"));
		loader.LoadScene(0, LoadMode.Additive);
		Engine.Frame(0.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("A"));

		// The async load takes any mode but Single as additive.
		AsyncOperation load = loader.LoadSceneAsync("A", (LoadMode) 2);
		Engine.Frame(0.1f);
		Assert.True(load.isDone);
		// A second A object and a single B show that the async load added A instead of replacing
		// B, and the loaded name stays B.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("A").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("B"));
		Assert.Equal("B", loader.LoadedLevelName());
	}

	private static void AddScenes()
	{
		// Each scene's builder makes one object tagged with the scene's name, so counting a tag
		// counts the loads of that scene.
		Engine.AddScene("A", () => new GameObject("a") { tag = "A" });
		Engine.AddScene("B", () => new GameObject("b") { tag = "B" });
	}

	[Fact]
	public void NotificationHandlerKeepsTheChoiceInPlayerPrefsAndPassesItToBothServices()
	{
		// PlayerPrefs writes to a fresh temp file, so that a second handler can read the saved
		// choice; the file is deleted at the end.
		PlayerPrefs.path = Path.GetTempFileName();
		Service local = new Service();
		Service remote = new Service();
		NotificationHandler notifications = new NotificationHandler(local, remote);
		// A new handler starts enabled and pushes that state to both services when it is
		// constructed; otherwise enabled would still be null.
		Assert.Equal(new bool?[] { true, true, true }, new bool?[] { notifications.GetEnabledState(), local.enabled, remote.enabled });
		notifications.SetEnabledState(false);
		Assert.Equal(new bool?[] { false, false }, new bool?[] { local.enabled, remote.enabled });

		// After a restart the saved choice holds.
		Service restarted = new Service();
		// The second handler reads false back from PlayerPrefs and passes it to its service when
		// it is constructed.
		Assert.False(new NotificationHandler(restarted, new Service()).GetEnabledState());
		Assert.False(restarted.enabled);
		File.Delete(PlayerPrefs.path);
	}

	[Fact]
	public void BasicNotificationsTellOfLaunchesAndBuildTheNotificationFromASetup()
	{
		new GameObject("WelbeVel").AddComponent<WelbeVelManager>();
		Probe bridge = new GameObject("Notifications").AddComponent<Probe>();
		List<string> launches = new List<string>();
		bridge.OnLaunchedWithLocalNotification = () => launches.Add("local");
		bridge.OnLaunchedWithRemoteNotification = () => launches.Add("remote");
		// After the frame the bridge has started, and NotificationService.Launch reaches its
		// callbacks.
		Engine.Frame(0.1f);
		// true is a remote launch and false a local one, so the recorded order is remote, then
		// local.
		NotificationService.Launch(new CrossPlatformNotification(), true);
		NotificationService.Launch(new CrossPlatformNotification(), false);
		Assert.Equal(new[] { "remote", "local" }, launches);

		NotificationSetup setup = new NotificationSetup { Title = "Room", Text = "Tidy up", AndroidTickerText = "Tidy" };
		// CreateNotification copies Title, Text and AndroidTickerText from the setup, and returns
		// null for a null setup.
		Notification notification = bridge.Create(setup);
		Assert.Equal(new[] { "Room", "Tidy up", "Tidy" }, new[] { notification.Title, notification.Text, notification.AndroidTickerText });
		Assert.Null(bridge.Create(null));

		// Once the bridge is gone, launches reach nobody.
		UnityEngine.Object.Destroy(bridge);
		Engine.Frame(0.1f);
		NotificationService.Launch(new CrossPlatformNotification(), false);
		Assert.Equal(2, launches.Count);
	}

	[Fact]
	public void MenuManagerLoadsTheLevelIdThatWasSet()
	{
		// Begin starts at Level1. SetLevelID on Scenes.home sets the target, LoadLevel loads it,
		// and WaitFor waits until that load is seen.
		Program.Begin("Level1");
		Scenes.home.SetLevelID("Level3");
		Scenes.home.LoadLevel();
		Program.WaitFor(() => Application.loadedLevelName == "Level3");
	}

	/// <summary>
	/// Sends Console.Out to a StringWriter while write runs, puts the previous writer back, and
	/// returns the captured text.
	/// </summary>
	private static string Console(Action write)
	{
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		write();
		System.Console.SetOut(console);
		return output.ToString();
	}

	/// <summary>
	/// Both services at once, keeping the state that the handler passes them.
	/// </summary>
	private class Service : ILocalNotification, IRemoteNotification
	{
		/// <summary>
		/// Stays null until a handler sets it, so the test can tell that the handler pushed a
		/// state; GetEnabledState reads null as off.
		/// </summary>
		public bool? enabled;

		public event Action<Notification> OnNotificationClickedEvent;
		public event Action<Notification> OnNotificationReceivedEvent;
		public event Action<string, string> OnFinishedRegister;

		public void SetEnabledState(bool isEnabled)
		{
			enabled = isEnabled;
		}

		public bool GetEnabledState()
		{
			return enabled == true;
		}

		public void CancelAllNotifications()
		{
		}

		public void CancelNotification(string notificationID)
		{
		}

		public void PostLocalNotification(Notification notification)
		{
		}

		public void ScheduleNotification(DateTime dateTime, Notification notification)
		{
		}

		public void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
		{
		}

		public void RegisterForRemoteNotifications()
		{
		}

		public void UnRegisterForRemoteNotifiations()
		{
		}
	}

	/// <summary>
	/// Makes the CreateNotification of BasicNotifications callable from the test through a public
	/// method.
	/// </summary>
	private class Probe : BasicNotifications
	{
		public Notification Create(NotificationSetup setup)
		{
			return CreateNotification(setup);
		}
	}
}
