// Stand-in for the Heyzap ad SDK: no network and no ads; Show prints which ad it would show.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static bool started;

		public static void Start(string publisherId, int options) => started = true;
	}

	// A rewarded ad is available once fetched, until shown.
	public static class HZIncentivizedAd
	{
		private static bool fetched;

		public static void Fetch() => fetched = true;

		public static bool IsAvailable() => fetched;

		public static void Show()
		{
			if (fetched)
			{
				Console.WriteLine("ad: rewarded");
			}
			fetched = false;
		}
	}

	// An interstitial is available once the SDK has started.
	public static class HZInterstitialAd
	{
		public static bool IsAvailable() => HeyzapAds.started;

		public static void Show()
		{
			if (HeyzapAds.started)
			{
				Console.WriteLine("ad: interstitial");
			}
		}
	}
}
