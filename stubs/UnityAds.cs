// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt. Once
// initialized in test mode it has one test ad ready; Show prints it and uses it up. No real ad is
// ever asked for or shown.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool testAdReady;

		public static void Initialize (string gameId, bool testMode) => testAdReady = testMode;

		public static bool isReady () => testAdReady;

		public static void Show ()
		{
			if (testAdReady)
				Console.WriteLine ("Unity Ads: test ad shown");
			testAdReady = false;
		}
	}
}
