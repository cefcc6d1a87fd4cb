// Stand-in for the Chartboost SDK (ChartboostSDK), not its code: ads are ready once created with an
// app id; shown ads report on the next frame (a rewarded video displayed, completed and closed; an
// interstitial closed).
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }
	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost
	{
		static bool ready;
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo,
			didCacheRewardedVideo, didDisplayRewardedVideo, didCloseInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void Create() { }
		public static void CreateWithAppId(string appId, string appSignature)
		{
			ready = true;
			Debug.Log("Chartboost: started with app id " + appId);
			Engine.Answer(() => { if (didInitialize != null) didInitialize(true); });
		}
		public static void setAutoCacheAds(bool autoCache) { }
		public static void cacheInterstitial(CBLocation location) { }
		/// <summary>
		/// Both this and hasRewardedVideo give true as soon as the SDK was created, with nothing
		/// cached, unlike Chartboost, where they are true only once an ad for that location has
		/// been cached.
		/// </summary>
		public static bool hasInterstitial(CBLocation location) { return ready; }
		public static bool hasRewardedVideo(CBLocation location) { return ready; }
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: showing an interstitial");
			Engine.Answer(() => { if (didCloseInterstitial != null) didCloseInterstitial(location); });
		}
		public static void showRewardedVideo(CBLocation location)
		{
			if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location)) return;
			Debug.Log("Chartboost: showing a rewarded video");
			Engine.Answer(() =>
			{
				if (didDisplayRewardedVideo != null) didDisplayRewardedVideo(location);
				if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 0);
				if (didCloseRewardedVideo != null) didCloseRewardedVideo(location);
			});
		}
		public static void showMoreApps(CBLocation location) { Debug.Log("Chartboost: showing more apps"); }
	}
}
