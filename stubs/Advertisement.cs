// Stand-in for the Unity Ads service: no ad is fetched or shown; each call writes one line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("ads: Unity Ads started for " + appId);
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show()
		{
			Console.WriteLine("ads: a Unity Ads video would be shown");
		}
	}
}
