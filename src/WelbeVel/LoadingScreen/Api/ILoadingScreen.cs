/*
 * Loads scenes, either with or without a loading screen and an optional ad. Init supplies the
 * scene loader, ad handler and analytics handler that the other calls use, so it is called first.
 */
using WelbeVel.Ads.Api;
using WelbeVel.Analytics.Api;

namespace WelbeVel.LoadingScreen.Api
{
	public interface ILoadingScreen
	{
		float Progress { get; }

		void Init(ISceneLoader sceneLoader, IAdHandler adHandler, IAnalyticsHandler analyticsHandler);

		void HideLoadingScreen();

		void LoadSceneAndShowLoadingScreen(string name, bool showAd);

		void LoadSceneWithoutLoadingScreen(string name);

		void ShowFakeLoadingScreen(float duration, bool showAd);

		void ShowLoadingScreen();
	}
}
