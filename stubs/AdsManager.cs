// Stand-in for the game's ad plug-in (AdMob interstitial and banner, Heyzap interstitial): no ad service is
// reached; each call writes one line saying what would be shown.
using System;

public static class AdsManager
{
	public static void LoadAdmobInterstitial()
	{
		Console.WriteLine("ads: an AdMob interstitial would be loaded");
	}

	public static void ShowAdmobInterstitial()
	{
		Console.WriteLine("ads: an AdMob interstitial would be shown");
	}

	public static void ShowBanner()
	{
		Console.WriteLine("ads: an AdMob banner would be shown");
	}

	public static void ShowHeyzapInterstitial()
	{
		Console.WriteLine("ads: a Heyzap interstitial would be shown");
	}
}
