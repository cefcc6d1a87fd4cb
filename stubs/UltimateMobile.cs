// Stand-in for the mobile services plug-in (SA.Common.Pattern, SA.Analytics.Google, the UM_*
// classes, GoogleMobileAdSettings, GADBannerSize, AndroidInAppPurchaseManager and
// AndroidNotificationManager), not its code. Each call prints what the service would do; answers
// come on the next frame. Billing connects, nothing is owned and every purchase answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		static T instance;
		public static T Instance { get { if (instance == null) instance = new T(); return instance; } }
	}
}

namespace SA.Analytics.Google
{
	public class Manager
	{
		static string trackingId;
		public static readonly Manager Client = new Manager();

		public static void SetTrackingId(string id) { trackingId = id; }
		public static void StartTracking() { Debug.Log("Analytics: tracking " + trackingId); }
		public void SendScreenHit(string screenName) { Debug.Log("Analytics: screen " + screenName); }
		public void SendEventHit(string category, string action, string label, int value, bool nonInteraction)
		{
			Debug.Log("Analytics: event " + category + " / " + action + " / " + label + " / " + value);
		}
	}
}

public enum GADBannerSize { SMART_BANNER }
public enum UM_ConnectionState { UNDEFINED, CONNECTED }

public class GoogleMobileAdSettings
{
	public static readonly GoogleMobileAdSettings Instance = new GoogleMobileAdSettings();
	public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
	public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
	public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

public static class UM_AdManager
{
	static bool ready;
	static int banners;
	public static event Action OnInterstitialLoaded, OnInterstitialClosed;

	public static void ResetActions() { OnInterstitialLoaded = null; OnInterstitialClosed = null; }
	public static void Init() { ready = true; }
	public static void StartInterstitialAd() { LoadInterstitialAd(); }
	public static void LoadInterstitialAd()
	{
		if (ready) Engine.Answer(() => { if (OnInterstitialLoaded != null) OnInterstitialLoaded(); });
	}
	public static void ShowInterstitialAd()
	{
		Debug.Log("AdMob: showing an interstitial");
		Engine.Answer(() => { if (OnInterstitialClosed != null) OnInterstitialClosed(); });
	}
	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return ++banners; }
	public static void ShowBanner(int id) { Debug.Log("AdMob: banner " + id + " shown"); }
	public static void HideBanner(int id) { Debug.Log("AdMob: banner " + id + " hidden"); }
}

public static class UM_ShareUtility
{
	public static void FacebookShare(string text, Texture2D image = null) { Shared("Facebook", text, image); }
	public static void TwitterShare(string text, Texture2D image = null) { Shared("Twitter", text, image); }
	public static void WhatsappShare(string text, Texture2D image) { Shared("WhatsApp", text, image); }
	public static void ShareMedia(string caption, string text, Texture2D image = null) { Shared("the share sheet", caption + ": " + text, image); }
	static void Shared(string service, string text, Texture2D image)
	{
		Debug.Log("Share on " + service + ": " + text + (image != null ? " (with an image)" : ""));
	}
}

public class UM_GameServiceManager
{
	public UM_ConnectionState ConnectionSate;

	public void Connect()
	{
		Debug.Log("Game services: connecting");
		Engine.Answer(() => ConnectionSate = UM_ConnectionState.CONNECTED);
	}
}

public class UM_NotificationController
{
	int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Debug.Log("Notification scheduled in " + seconds + " s: " + title + ": " + message);
		return ++lastId;
	}
}

public class AndroidNotificationManager
{
	// The id of the notification that launched the app: none. Only a test sets another.
	internal static int launchNotificationId;
	public event Action<int> OnNotificationIdLoaded;

	public void LocadAppLaunchNotificationId()
	{
		Engine.Answer(() => { if (OnNotificationIdLoaded != null) OnNotificationIdLoaded(launchNotificationId); });
	}
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_InAppProduct
{
	public string id;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
	// Every purchase answers unpaid. Only a test sets this, to make its own purchases succeed.
	internal static bool answerPaid;
	public static readonly UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
	readonly List<string> owned = new List<string>();
	public event Action<UM_BillingConnectionResult> OnConnectFinished;
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public bool IsConnected { get; private set; }

	public void Connect()
	{
		Engine.Answer(() =>
		{
			IsConnected = true;
			if (OnConnectFinished != null) OnConnectFinished(new UM_BillingConnectionResult { isSuccess = true });
		});
	}
	public bool IsProductPurchased(string id) { return owned.Contains(id); }
	public void Purchase(string id)
	{
		bool paid = answerPaid;
		Debug.Log("Billing: purchase of " + id);
		Engine.Answer(() =>
		{
			if (paid) owned.Add(id);
			if (OnPurchaseFinished != null) OnPurchaseFinished(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = id } });
		});
	}
}

public class AndroidProductDetails
{
	public string LocalizedPrice = string.Empty;
}

public class AndroidInventory
{
	/// <summary>
	/// Every id, known or not, gives new details whose price is empty, whereas the plug-in gives
	/// the details loaded from the store, with the product's localized price.
	/// </summary>
	public AndroidProductDetails GetProductDetails(string id) { return new AndroidProductDetails(); }
}

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Instance = new AndroidInAppPurchaseManager();
	public static AndroidInAppPurchaseManager Client { get { return Instance; } }
	public readonly AndroidInventory Inventory = new AndroidInventory();

	public void Purchase(string sku) { UM_InAppPurchaseManager.Client.Purchase(sku); }
}
