// Stand-ins for the AdColony, AppLovin and StartApp ad SDKs: no ads are served here,
// each show writes one line naming the network, so that a run shows when the game asked for an ad.
using System;

public static class AdColony {
	public static void Configure(string version, string appId, string[] zoneIds) { }
	public static void ShowVideoAd(string zoneId) { Console.WriteLine("AdColony video ad: " + zoneId); }
}

public static class AppLovin {
	public static void InitializeSdk() { }
	public static void ShowInterstitial() { Console.WriteLine("AppLovin interstitial ad"); }
}

namespace StartApp {
	public static class StartAppWrapper {
		public static void loadAd() { }
		public static void showAd() { Console.WriteLine("StartApp ad"); }
	}
}
