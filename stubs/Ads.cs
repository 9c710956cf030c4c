// Plain stand-ins for the ad services the game calls: the Chartboost SDK's interstitials (a cache
// of its own: cacheInterstitial fills it, showInterstitial shows and empties it),
// GoogleMobileAdsDemoScript (Starrt records that an ad was asked for), and the Google Mobile Ads
// types that the plug-in interfaces in src/GoogleMobileAds name. No ad is fetched or shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		public static CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }
		public static void showInterstitial(CBLocation location) { cached.Remove(location); }
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>How many ads were asked for.</summary>
	public int adsAsked;
	public void Starrt() { adsAsked++; }
}
