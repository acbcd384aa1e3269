// Stand-in for the ad service the game calls (ads are not rebuilt): it prints what it would show.
using System;

public static class AdsManager
{
	public static void ShowBanner () => Console.WriteLine ("AdsManager: banner");

	public static void ShowAdmobInterstitial () => Console.WriteLine ("AdsManager: interstitial");
}
