// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), not its code: ready once
// initialized; a shown video reports on the next frame that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId) { Initialize(gameId, false); }
		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialized with game id " + gameId);
		}
		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }
		public static void Show() { Show(null, null); }
		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Unity Ads: " + (isInitialized ? "showing " : "cannot show ") + (placementId ?? "a video"));
			if (options != null && options.resultCallback != null) Engine.Answer(() => options.resultCallback(result));
		}
	}
}
