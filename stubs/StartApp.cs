// A stand-in for the StartApp ad SDK, not the SDK: no ad network is reached, it prints what an ad
// would show. A rewarded video is watched to its end unless no ad is ready, which only a test sets.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { TOP }

		// Only a test sets it false: then init fails and no rewarded video is ready.
		public static bool adsReady = true;

		public static void init(string accountId, string appId, bool enableReturnAds)
		{
			if (!adsReady)
				throw new InvalidOperationException("no ad network");
			Console.WriteLine("ad SDK ready for " + appId);
		}

		public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine("ad banner " + type + " at " + position);
		public static void showAd() => Console.WriteLine("ad interstitial");

		// True once the video has been watched to its end; false when none is ready.
		public static bool showRewardedVideo()
		{
			Console.WriteLine(adsReady ? "ad rewarded video watched" : "ad no rewarded video ready");
			return adsReady;
		}
	}
}
