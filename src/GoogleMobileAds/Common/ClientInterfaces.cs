/*
 * Interfaces that ad client implementations satisfy: an ad loader that raises load-failed or
 * custom-native-loaded events, a custom native template that returns text, image bytes and asset
 * names and records clicks and impressions, an interstitial with load, show and lifecycle events,
 * and an initializer that takes an app id.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(AdRequest request);
	}

	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}

	public interface IInterstitialClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<EventArgs> OnAdOpening;
		event EventHandler<EventArgs> OnAdClosed;
		event EventHandler<EventArgs> OnAdLeavingApplication;
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}

	public interface IMobileAdsClient
	{
		void Initialize(string appId);
	}
}
