// Stand-in for the Prime31 plugins for Android (AdMob, Etcetera, Play Game Services): no ads, dialogs or
// games service, only a line printed for what a player would see.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool ready;
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) => Console.WriteLine($"[ad] banner at {placement}");
		public static void requestInterstitial(string adUnitId) => ready = true;
		public static bool isInterstitialReady() => ready;
		public static void displayInterstitial()
		{
			if (ready) Console.WriteLine("[ad] interstitial");
			ready = false;
		}
	}
}

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton, string negativeButton) => Console.WriteLine($"[alert] {title} [{positiveButton}] [{negativeButton}]");
}

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
	public static bool signedIn; // a test may clear it, to play signed out
	static Dictionary<string, long> best = new();
	public static void authenticate()
	{
		signedIn = true;
		Console.WriteLine("[games] signed in");
	}
	public static bool isSignedIn() => signedIn;
	public static void submitScore(string leaderboardId, long score)
	{
		best[leaderboardId] = Math.Max(score, best.GetValueOrDefault(leaderboardId));
		Console.WriteLine($"[games] score {score} sent");
	}
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) => Console.WriteLine($"[games] leaderboard, best {best.GetValueOrDefault(leaderboardId)}");
}
