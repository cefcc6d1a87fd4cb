// Stand-in for the Heyzap ads SDK, not its code: ads are available once the SDK has started and
// fetched them; a shown rewarded video reports its full watch to the listener on the next frame.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
			UnityEngine.Debug.Log("Heyzap: started with publisher id " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		static bool fetched;

		public static void Fetch() { fetched = HeyzapAds.started; }
		public static bool IsAvailable() { return fetched; }
		public static void Show() { UnityEngine.Debug.Log("Heyzap: showing an interstitial"); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static bool fetched;
		static AdDisplayListener listener;

		public static void Fetch() { fetched = HeyzapAds.started; }
		public static bool IsAvailable() { return fetched; }
		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
		public static void Show()
		{
			UnityEngine.Debug.Log("Heyzap: showing a rewarded video");
			AdDisplayListener shown = listener;
			if (shown != null) UnityEngine.Engine.Answer(() => shown("incentivized_result_complete", "default"));
		}
	}
}
