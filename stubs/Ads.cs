// Stand-ins for the ad services, not rebuilt: Google Mobile Ads (GoogleMobileAds.Api), Unity Ads
// (UnityEngine.Advertisements) and Chartboost (ChartboostSDK). No ad network answers here; each
// prints a line for what it loads and for each ad it shows.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly string id;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			id = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner " + id + " loaded at the " + position); }
		public void Show() { Console.WriteLine("AdMob banner shown"); }
		public void Hide() { Console.WriteLine("AdMob banner hidden"); }
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;

		public InterstitialAd(string adUnitId) { id = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("AdMob interstitial " + id + " loaded");
		}

		/// <summary>Shows a loaded ad, once.</summary>
		public void Show()
		{
			if (loaded)
				Console.WriteLine("AdMob interstitial " + id + " shown");
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId) { Console.WriteLine("Unity Ads initialised for game " + gameId); }
		public static bool IsReady() { return false; }
		public static void Show() { Console.WriteLine("Unity ad shown"); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static bool cached;

		public static void cacheInterstitial(CBLocation location)
		{
			cached = true;
			Console.WriteLine("Chartboost interstitial cached");
		}

		/// <summary>Shows the cached interstitial.</summary>
		public static void showInterstitial(CBLocation location)
		{
			if (cached)
				Console.WriteLine("Chartboost interstitial shown");
		}
	}
}
