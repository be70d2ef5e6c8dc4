/*
 * Implements ILoadingScreen with no visible screen: Progress stays at zero, the show and hide
 * calls do nothing, and loading a scene goes straight to the scene loader.
 */
using UnityEngine;
using WelbeVel.Ads.Api;
using System;
using WelbeVel.Analytics.Api;

namespace WelbeVel.LoadingScreen.Api
{
	public class NullLoadingScreen: ILoadingScreen
	{
		private ISceneLoader _sceneLoader;
		private IAdHandler _adHandler;
		private IAnalyticsHandler _analyticsHandler;
		
		public float Progress{
			get{
				return 0f;
			}
		}
		public void HideLoadingScreen(){
		}
		
		/// <summary>
		/// Must be called before either load method, because that path uses all three handlers.
		/// </summary>
		public void Init(ISceneLoader sceneLoader, IAdHandler adHandler, IAnalyticsHandler analyticsHandler){
			_sceneLoader = sceneLoader;
			_adHandler = adHandler;
			_analyticsHandler = analyticsHandler;
		}
		public void LoadSceneAndShowLoadingScreen(string name, bool showAd){
			LoadSceneWithoutLoadingScreen(name);
		}
		
		public void LoadSceneWithoutLoadingScreen(string name){
			// Requests an interstitial on every load, whatever showAd was, with no-op callbacks,
			// so the scene load below never waits on the ad.
			_adHandler.ShowInterstitialAd(()=>{}, ()=>{});
			_analyticsHandler.LogScreen(name);
			_sceneLoader.LoadScene(name, LoadMode.Single);
		}
		
		public void ShowFakeLoadingScreen (float duration, bool showAd)
		{
		}
		
		public void ShowLoadingScreen ()
		{
		}
	}
}
