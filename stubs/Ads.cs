// Stand-ins for the ad services: Chartboost (an interstitial is ready once cached, and used up when
// shown) and the ad layer the scripts call but the project does not hold. They print what was asked.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		string name;
		CBLocation (string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation ("Default"), HomeScreen = new CBLocation ("Home Screen");
		public override string ToString () { return name; }
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> ready = new HashSet<CBLocation> ();
		public static void cacheInterstitial (CBLocation location) { lock (ready) ready.Add (location); }
		public static bool hasInterstitial (CBLocation location) { lock (ready) return ready.Contains (location); }
		public static void showInterstitial (CBLocation location) {
			lock (ready) if (ready.Remove (location)) Console.WriteLine ("Chartboost interstitial shown: " + location);
		}
	}
}

namespace SelteMex
{
	public static class MelrovikAds
	{
		public static bool canCallAdFail;
		public static void showUnityVideo () { Console.WriteLine ("Ads: video shown"); }
		public static void logScreen (string screen) { Console.WriteLine ("Ads: screen " + screen); }
		public static void destroyBanners () { Console.WriteLine ("Ads: banners removed"); }
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd (string place) { Console.WriteLine ("Ads: interstitial asked at " + place); }
}
