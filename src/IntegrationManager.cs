#region namespaces
using UnityEngine;
using SA.Common.Pattern;
using SA.Analytics.Google;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using Heyzap;
#endregion

#region Public Class

public class IntegrationManager : MonoBehaviour
{
	public bool NeedPopup = false;

	public GameObject CanvasObj;
	public GameObject PopUpObj;
	

	public bool hasUnityAds;
	public bool hasGoogleMobileAds;
	public bool hasHeyzappAds;
	public bool hasChartboostAds;
	public bool hasLocalNotification;
	public bool hasAnalytics;
	public bool hasInappPurchases;

	static bool ObjCreated;
	protected static IntegrationManager _instance = null;
	public static IntegrationManager  Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;

			}
			return _instance;
		} 
	}
	void Awake()
	{
		if(!ObjCreated)
		{
			DontDestroyOnLoad(gameObject);
			ObjCreated = true;
		}
		else
		{
			Destroy(gameObject);
		}

	}

	// Use this for initialization
	void Start() 
	{
		if(hasAnalytics)
		{
			StartGoogleAnalytics ();
		}

		if(hasGoogleMobileAds)
		{
			StartAdmob ();
		}
		if(hasUnityAds)
		{
			StartUnityAds ();
		}
		if(hasHeyzappAds)
		{
			StartHeyzApp ();
		}
		if(hasLocalNotification)
		{
			LoadLaunchNotification ();
		}
		if(hasInappPurchases)
		{
			UM_InAppPurchaseManager.Client.OnConnectFinished += OnConnectFinished;
			UM_InAppPurchaseManager.Client.Connect ();
		}
		if(hasChartboostAds)
		{
			StartChartboost ();	

			Chartboost.didInitialize += didInitialize;
			Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
			Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
			Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
			Chartboost.didClickRewardedVideo += didClickRewardedVideo;
			Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
			Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		}
		if (hasServices)
		{
			if (SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) 
			{
				SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.Connect();
			}
		}
		UM_AdManager.OnInterstitialClosed += InterstitialsClosed;
		UM_AdManager.OnInterstitialLoaded += InterstitialsLoaded;
	}

	#region GoogleAds

	[Header("	***Google Ads Settings***")]
	public myPlatform[] Settings;

	[System.Serializable]
	public class myPlatform
	{
		[HideInInspector]public string Name="Google Mobile Ads";
		public typeOfPlatform PlatformType;
		[Space(10)][Tooltip("Please enter the Banner ads ID ~AldeVia")]
		public string AdmobBannerID=string.Empty;
		[Space(10)][Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
		public string AdmobInterstetialID =string.Empty;
		[Space(10)][Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
		public string AdmobRewardedVideoID=string.Empty;

		public string getBannerID()
		{ 
			return AdmobBannerID;
		}
		public string getInterstitialID()
		{
			return AdmobInterstetialID;
		}
		public string getRewardedID()
		{
			return AdmobRewardedVideoID;
		}
		
		public enum typeOfPlatform
		{
			Google=0,
			Windows,
			IOS
		};
	}
  
	int  banner;
	public Text BannerValuestatus;
	public void StartAdmob()
	{

		for (int i = 0; i < Settings.Length; i++) {

			myPlatform Platformtype = Settings[i];
			if(Platformtype.PlatformType == IntegrationManager.myPlatform.typeOfPlatform.Google)
			{
				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			else if(Platformtype.PlatformType == IntegrationManager.myPlatform.typeOfPlatform.IOS)
			{
				GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			else if(Platformtype.PlatformType == IntegrationManager.myPlatform.typeOfPlatform.Windows)
			{
				GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			
		}

		UM_AdManager.ResetActions();
		
		UM_AdManager.Init();
		UM_AdManager.StartInterstitialAd();
		UM_AdManager.LoadInterstitialAd();
		
		banner =UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}
	
	public void ShowBanner()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

			UM_AdManager.ShowBanner (banner);
	
	}
	
	public void HideBanner()
	{
		UM_AdManager.HideBanner (banner);
	}
	
	void InterstitialsLoaded()
	{
		
		isInterstitialsAvailable = true;

	}
	bool isInterstitialsAvailable = false;




	
	void InterstitialsClosed()
	{
		isInterstitialsAvailable = false;
		UM_AdManager.LoadInterstitialAd ();
	}
	
	public void ShowAdmobInterstetials()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

			UM_AdManager.ShowInterstitialAd ();

	}

	public void ShowAdmobRewardedVideo()
	{
	}

	#region UnityAds_Codes
	[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
	public string UnityAds_AndroidID =string.Empty;
	public string UnityAds_iOSID=string.Empty;
	public string UnityAds_zoneID=string.Empty;
	[Space(10)][Header("\t***Unity Ads Settings***")]
	public bool UnityTestAds=false;
	
	public void StartUnityAds()
	{
		string gameId=null;
		
#if UNITY_IOS
		gameId = UnityAds_iOSID;
#else
		gameId = UnityAds_AndroidID;
#endif
		
		if(string.IsNullOrEmpty(gameId))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if(!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if(Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
		}
		else
		{
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, (UnityTestAds ? "enabled" : "disabled")));
			if (UnityTestAds)
			{
				Advertisement.Initialize (gameId, UnityTestAds);
			}
			else 
			{

			Advertisement.Initialize (gameId);
			}
		}
	}


	public bool hasUnityAds_SkippableVideo()
	{
		return Advertisement.IsReady ();
	}

	public bool hasUnityAds_RewardedVideo()
	{
		return Advertisement.IsReady (UnityAds_zoneID);
	}

	public void ShowUnity_SkipableVideo()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
	private string _reward;
	private int _value;
	public void ShowUnityAds_RewardedVideo(string typeOfReward ,int valueOfReward, System.Action onFinished = null)
	{
		_reward = typeOfReward;
		_value = valueOfReward;
		if(Advertisement.IsReady(UnityAds_zoneID))
		{
			_value = valueOfReward;
			_reward = typeOfReward;
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			options.resultCallback += delegate(ShowResult result) {
				if(result == ShowResult.Finished && onFinished != null)
					onFinished();
			};
			Advertisement.Show(UnityAds_zoneID, options);
		}
	}
	public void ShowUnityAds_RewardedVideo()
	{
		if(Advertisement.IsReady(UnityAds_zoneID))
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(UnityAds_zoneID, options);
		}
	}
	
	void HandleShowResult(ShowResult result)
	{	
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded credits.");
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);

				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Get your reward", "You have completed the video, collect "+_value+" your reward of " , "Collect","ok");
			}
			if(Singleton<GameController>.Instance.ref_storeManger!=null)
				Singleton<GameController>.Instance.ref_storeManger.addCoins(_value);

			if(FindObjectOfType<StoreUIController>()!=null)
				FindObjectOfType<StoreUIController>().UpdateUI();
			break;

			
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Video Skipped", "You have skipped the video, try again  " , "OK","ok");

			}
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Video Failed", "Check you internet connection " , "OK","ok");
				
			}
			break;
		}	
	}
	#endregion


	#region Heyzapp
	[Space(10)][Header("	***Heyzapp Ads Settings***")][TextArea]
	public string HeyzappID=string.Empty;
	
	public void StartHeyzApp()
	{
		if (HeyzappID != string.Empty) {
			
			HeyzapAds.Start (HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
			
			HeyzappFetch ();
		}
	}
	public void HeyzappFetch()
	{
		HZInterstitialAd.Fetch();      
		HZIncentivizedAd.Fetch();    
		
	}
	
	public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else
		{
			HZInterstitialAd.Fetch();
		}
	}
	
	public void ShowHeyzApp_RewardsVideo(string typeOfReward ,int valueOfReward, System.Action onFinished = null)
	{
		_value = valueOfReward;
		_reward = typeOfReward;
		if (HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if( adState.Equals("incentivized_result_complete") )
				{
					if(typeOfReward.Equals("Cash"))
					{
						if(Singleton<GameController>.Instance.ref_storeManger!=null)
							Singleton<GameController>.Instance.ref_storeManger.addCoins(_value);

						if(FindObjectOfType<StoreUIController>()!=null)
							FindObjectOfType<StoreUIController>().UpdateUI();
					}
					else if(typeOfReward.Equals("Gold"))
					{
						
					}
					else if(typeOfReward.Equals("Coin"))
					{
						
					}
					if(onFinished != null)
						onFinished();
				}
				
				if( adState.Equals("incentivized_result_incomplete") )
				{
					
				}
			};
			HZIncentivizedAd.SetDisplayListener( listener );
			HZIncentivizedAd.Show();
		}
		else
		{
			print("Show unity Rewarded Video Instead of heyzap");
		}
		
		HZIncentivizedAd.Fetch();
	}
	
	public void ShowHeyzApp_RewardsVideo()
	{

		
		if (HZIncentivizedAd.IsAvailable ()) {
			
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if( adState.Equals("incentivized_result_complete") )
				{
					if(NeedPopup)
					{
						if(CanvasObj == null)
							CanvasObj= GameObject.Find("Canvas");

						GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
						MyPopup.name = "MyPopup";
						MyPopup.transform.SetParent(CanvasObj.transform,false);
						
						MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Get your reward", "You have completed the video, collect your reward of (Heyzap)" , "Collect","ok");
					}
					if(Singleton<GameController>.Instance.ref_storeManger!=null)
						Singleton<GameController>.Instance.ref_storeManger.addCoins(50);
					if(FindObjectOfType<StoreUIController>()!=null)
						FindObjectOfType<StoreUIController>().UpdateUI();
					
				}
				
				if( adState.Equals("incentivized_result_incomplete") )
				{
					
					if(NeedPopup)
					{
						if(CanvasObj == null)
							CanvasObj= GameObject.Find("Canvas");

						GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
						MyPopup.name = "MyPopup";
						MyPopup.transform.SetParent(CanvasObj.transform,false);
						
						MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Video incompleted", "Check you internet connection (heyzapp)" , "OK","ok");
					}
				}
			};
			HZIncentivizedAd.SetDisplayListener( listener );
			HZIncentivizedAd.Show();
		}
		else
		{
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Video Unavailable", "Check you internet connection (heyzapp)" , "OK","ok");
			}
			ShowUnityAds_RewardedVideo();
			print("Show unity Rewarded Video Instead of heyzap");
		}
		HZIncentivizedAd.Fetch();
	}
	#endregion
	#region Static calling

	public void SpecialAdsCalling()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (HZInterstitialAd.IsAvailable ())
			ShowHeyzApp_SkipableVideo_Or_Interstitial ();

		else if(Chartboost.hasInterstitial(CBLocation.Default))
			ShowChartBoost_Interstitial ();
		else if(hasUnityAds_SkippableVideo())
			ShowUnity_SkipableVideo();
	}
	public void SpecialStaticAds()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		if (HZInterstitialAd.IsAvailable ())
			ShowHeyzApp_SkipableVideo_Or_Interstitial ();
		else if(Chartboost.hasInterstitial(CBLocation.Default))
			ShowChartBoost_Interstitial ();
		else
			ShowAdmobInterstetials();
	}
	public void SpecialRewardedAds()
	{
		if (HZIncentivizedAd.IsAvailable ())
			ShowHeyzApp_RewardsVideo();
		else if(Chartboost.hasRewardedVideo(CBLocation.Default))
			ShowChartBoost_RewardedVideo ();
		else if(hasUnityAds_RewardedVideo())
			ShowUnityAds_RewardedVideo();
		else
		{
			if(CanvasObj == null)
				CanvasObj= GameObject.Find("Canvas");
			
			GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
			MyPopup.name = "MyPopup";
			MyPopup.transform.SetParent(CanvasObj.transform,false);
			
			MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Video Not Available", "Please Check your Internet Connection"  , "OK","ok");
		}
	}


	#endregion
	#region Ads Calling 
    public void EveryLoadingScreen()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials ();
			
		}
		else if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
			
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
			HZInterstitialAd.Show();
		Debug.Log("Every Loading Is Called !");

	}
    public void GamePausePanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials ();
			
		}


		Debug.Log("Game Pause Panel ad Is Called !");
	}
    public void GameFailPanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
			ShowAdmobInterstetials();


		Debug.Log("Game Fail Panel ad Is Called !");
	}
    public void GameCompletePanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
			ShowAdmobInterstetials();

		Debug.Log("Game Complete Panel ad Is Called !");
	}
    public void MoreGameExitPanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else
			ShowAdmobInterstetials();

		Debug.Log("More Game exit Panel ad Is Called !");
	}
    public void ExitGamePanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}

		Debug.Log("Exit Game Panel ad Is Called !");
	}
  
	public void ReplayButton()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;



		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
			
		}
		else if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		Debug.Log("Replay Button ad Is Called !");
	}
    public void HomeButton()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
			
		}
		else if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		else if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();	
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		Debug.Log("Home Button ad Is Called !");
	}
    public void SettingsGamePanel()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;


		if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if (hasUnityAds_SkippableVideo())
		{
			Advertisement.Show();
		}
		Debug.Log("Settting Panel ad Is Called !");
	}
	#endregion
	#endregion

	#region Google Analytics
	[Space(10)][Header("	***Google Analytics Settings***")]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID =string.Empty;
	
	
	public void StartGoogleAnalytics()
	{
		Manager.SetTrackingId(AnalyticsID);
		Manager.StartTracking();
	}
	public void UpdateAnalytics(string ScreenName)
	{
		Manager.Client.SendScreenHit (ScreenName);
	}
	public void UpdateAnalytics(string Cat,string Act,string Label,int value=1)
	{
		Manager.Client.SendEventHit (Cat, Act, Label, value, false);
	}
	#endregion
	#region InAPP Purchases
	void OnConnectFinished(UM_BillingConnectionResult result) {
		if(result.isSuccess) {
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Success", "Successful to purchased (inapp)" , "OK","ok");
			}
			
		} else {
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Failed", "Failed to purchased (inapp)" , "OK","ok");
			}
			
		}
	}
	

	[Space(10)][Header("	***In-App Purchases Settings***")]
	int inapp;

	[System.Serializable]
	public class InAppsManager
	{
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;
	}

	[System.Serializable]
	public class Consumable
	{
		public string BundleID;
		public int Cash;
		public int Coins;
	}

	[System.Serializable]
	public class NonConsumable
	{
		public string BundleID;
		public string PlayerPrefs;
	}


	private  void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {

		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		
		string message = "Successful purchased: " + result.product.id + " =>Success (Inapp)";
		
		if(result.isSuccess)
		{

			switch (result.product.id)
			{
			case "cp_1":
				print("Item CB");
				FindObjectOfType<StoreUIController>().refStoreManager.addCoins(2000);
				FindObjectOfType<StoreUIController>().UpdateUI();
				message = "congrats You have Purchased 2000 cash Successfully !";
				
				break;
			case "cp_2":
				print("Item CB");
				FindObjectOfType<StoreUIController>().refStoreManager.addCoins(4000);
				FindObjectOfType<StoreUIController>().UpdateUI();
				message = "congrats You have Purchased 4000 cash Successfully !";
				break;
			case "cp_3":
				print("Item CB");
				FindObjectOfType<StoreUIController>().refStoreManager.addCoins(6000);
				FindObjectOfType<StoreUIController>().UpdateUI();
				message = "congrats You have Purchased 6000 cash Successfully !";
				break;
			case "remove_ads":
				PlayerPrefs.SetInt ("AddsBought", 1);
				break;
			}
		}
		if (NeedPopup) {
			
			if(CanvasObj == null)
				CanvasObj= GameObject.Find("Canvas");
			
			GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
			MyPopup.name = "MyPopup";
			MyPopup.transform.SetParent(CanvasObj.transform,false);

			message = "Successful purchased: " + result.product.id + " =>Failed (Inapp)";

			MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Purchase Failed", message , "OK","ok");
		} 
	}
	
	public void TestPurchase()
	{
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			
			AndroidInAppPurchaseManager.Instance.Purchase("android.test.Purchased");
		} 
		else {
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				string message = "Inapp manager not initiated (Inapp)";

				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Error", message , "OK","ok");
			}
			
		}
	}

	public void Purchase_NonConsumable(string InAppID)
	{
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			
			if(UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
			{
				
				if(NeedPopup)
				{
					if(CanvasObj == null)
						CanvasObj= GameObject.Find("Canvas");

					GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
					MyPopup.name = "MyPopup";
					MyPopup.transform.SetParent(CanvasObj.transform,false);
					
					string message = "You have already purchased this product: " + InAppID  + " (Inapp)";
					
					MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Already purchased", message , "OK","ok");
				}
			}
			else
			{
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				UM_InAppPurchaseManager.Client.Purchase(InAppID);  
			}
			
		}  else {
			
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				string message = "Inapp manager not initiated (Inapp)";
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Error", message , "OK","ok");
			}
			
		}
		
		Debug.Log (" Purchase_NonConsumable for Product Id=" + InAppID);
	}
	
	public void Purchase_Consumable(string InAppID)
	{
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase(InAppID);  
		} else {
			if(NeedPopup)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);
				
				string message = "Inapp manager not initiated (Inapp)";
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Error", message , "OK","ok");
			}
			
		}
		
		Debug.Log (" Purchase_Consumable for Product Id=" + InAppID);
	}

	public string getLocalizePrice(string ProductID)
	{
		return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails (ProductID).LocalizedPrice;
	}
	#endregion
	#region Local Notifications

	[System.Serializable]
	public class NotificationManager
	{
		#region enums
		public enum rType
		{
			Cash,
			Gold,
			Coins
		};
		#endregion

		public string Description;
		public int Seconds;
		public bool isRewarded;

		public rType TypeOfReward;
		public int ValueRewards;
	}

	[Space(10)][Header("	***Local Notifications Settings***")]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	public NotificationManager[] notificationmanager;
	
	public void LocalNotifications()
	{
		for (int i = 0; i < notificationmanager.Length; i++) {
			
			
			SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification (Application.productName, notificationmanager[i].Description, notificationmanager[i].Seconds);
			
		}
	}
	void LoadLaunchNotification() {
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();

	}

	public void OnApplicationPause(bool pauseStatus)
	{
	}
	void OnNotificationIdLoaded(int notificationid) {

		if(NeedPopup)
		{
			if (notificationid >= 1)
			{
				if(CanvasObj == null)
					CanvasObj= GameObject.Find("Canvas");

				GameObject MyPopup = GameObject.Instantiate (PopUpObj) as GameObject;
				MyPopup.name = "MyPopup";
				MyPopup.transform.SetParent(CanvasObj.transform,false);

				string s = "App was laucnhed with notification id: " + notificationid.ToString() + " (Local Notifications)";
				
				MyPopup.GetComponent<GenericPopUp> ().setPopUp ("Notification ", s , "OK","ok");
			}
		}
	}
	#endregion
	#region Social Sharing
	[Header("	***Social Sharing Settings***")]
	[Space(10)]
	public bool CanShare=true;
	public enum typeOfSharing
	{
		Native_Text,
		Native_ScreenShot,
		Facebook_Text,
		Facebook_ScreenShot,
		Facebook_Texture,
		WhatsApp,
		Twitter_text,
		Twitter_ScreenShot
	};
	[TextArea]
	public string Description;
	public Texture2D ShareTexture;
	
	public typeOfSharing ShareType= typeOfSharing.Native_Text;

	[Space(10)][Header("\t***Google Play Services***")]
	[Tooltip("Is this game has serviice then check it ~AldeVia")]
	public bool hasServices;
	bool ageGate;
	
	public void Share()
	{
		if (CanShare) {
			if (IntegrationManager.typeOfSharing.Facebook_Text == ShareType) {
				UM_ShareUtility.FacebookShare (Description);
			} else if (typeOfSharing.Facebook_ScreenShot == ShareType) {
				StartCoroutine (PostFBScreenshot ());
			} else if (typeOfSharing.Facebook_Texture == ShareType) {
				UM_ShareUtility.FacebookShare (Description, ShareTexture);
			} else if (typeOfSharing.Native_Text == ShareType) {
				UM_ShareUtility.ShareMedia (Application.productName, Description);
			} else if (typeOfSharing.Native_ScreenShot == ShareType) {
				StartCoroutine (PostScreenshot ());
			} else if (typeOfSharing.Twitter_text == ShareType) {
				UM_ShareUtility.TwitterShare (Description);
			} else if (typeOfSharing.Twitter_ScreenShot == ShareType) {
				StartCoroutine (PostTwitterScreenshot ());
			} else if (typeOfSharing.WhatsApp == ShareType) {
				UM_ShareUtility.WhatsappShare (Description, ShareTexture);
			}
		} else 
		{
			return;
		}
	}
	
	public void Share_Facebook_Text()
	{
		UM_ShareUtility.FacebookShare (Description);
	}
	
	public void Share_Facebook_ScreenShot()
	{
		StartCoroutine(PostFBScreenshot());
	}
	
	public void Share_Facebook_Texture()
	{
		UM_ShareUtility.FacebookShare (Description,ShareTexture);
	}
	
	public void Share_Native_Text()
	{
		UM_ShareUtility.ShareMedia (Application.productName, Description);
	}
	public void Share_Native_ScreenShot()
	{
		StartCoroutine(PostScreenshot());
	}
	
	public void Share_Twitter_text()
	{
		UM_ShareUtility.TwitterShare (Description);
	}
	public void Share_Twitter_ScreenShot()
	{	
		StartCoroutine (PostTwitterScreenshot ());
	}
	public void Share_WhatsApp_Texture()
	{
		UM_ShareUtility.WhatsappShare (Description, ShareTexture);
	}
	
	IEnumerator PostScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.ShareMedia (Application.productName, Description,tex);
		
		Destroy(tex);
	}
	
	
	
	IEnumerator PostTwitterScreenshot()
    {
        yield return new WaitForEndOfFrame();
	
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        
        UM_ShareUtility.TwitterShare (Description,tex);
        
        Destroy(tex);
    }

	IEnumerator PostFBScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		UM_ShareUtility.FacebookShare (Description,tex);
		
		Destroy(tex);
	}
	#endregion

	#region chartboost
	
	
	void StartChartboost ()
	{
		Chartboost.Create ();
		Chartboost.CreateWithAppId (AppID, AppSignature);
		Chartboost.setAutoCacheAds (true);
		Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
	}
	
	void ClosedChartboostInterstitials(CBLocation location)
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}


	[Header("	***Chartboost***")]
	[Tooltip("Please Enter App ID & App Signature ~AldeVia")]
	[Space(10)]
	public string AppID =string.Empty;
	public string AppSignature=string.Empty;
	bool autocache = true;
	bool showRewardedVideo = true;

	void didInitialize(bool status)
	{
		AddLog(string.Format("didInitialize: {0}", status));
	}
	
	
	public void ShowChartBoost_Interstitial()
	{
		
		Chartboost.showInterstitial (CBLocation.Default);
	}
	
	public void ShowChartBoost_RewardedVideo()
	{
		
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	public void ShowChartBoost_RewardedVideo(string typeofReward,int valueofReward)
	{

		_value = valueofReward;
		_reward = typeofReward;
		
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	
	public void ShowMoreGames()
	{
		if (PlayerPrefs.GetInt ("AddsBought") == 1)
			return;

		Chartboost.showMoreApps (CBLocation.Default);
	}
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	void didDismissRewardedVideo(CBLocation location)
	{
		AddLog("didDismissRewardedVideo: " + location);
	}
	
	void didCloseRewardedVideo(CBLocation location)
	{


		AddLog("didCloseRewardedVideo: " + location);

	}
	
	void didClickRewardedVideo(CBLocation location)
	{
		AddLog("didClickRewardedVideo: " + location);
	}
	
	void didCacheRewardedVideo(CBLocation location)
	{
		AddLog("didCacheRewardedVideo: " + location);
	}
	
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}
	
	void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		AddLog(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));

		if (Singleton<GameController>.Instance.ref_storeManger != null)
			Singleton<GameController>.Instance.ref_storeManger.addCoins (_value);

		if (FindObjectOfType<StoreUIController> () != null)
			FindObjectOfType<StoreUIController> ().UpdateUI ();
	}



	void didDisplayRewardedVideo(CBLocation location)
	{
		AddLog("didDisplayRewardedVideo: " + location);
	}
	
	
	
	private List<string> delegateHistory = new List<string>();
	
	
	
	
	private void AddLog(string text)
	{
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		
		int count = delegateHistory.Count;
		if(count > 20)
			delegateHistory.RemoveRange(20, count - 20);
	}
	#endregion
}

#endregion
