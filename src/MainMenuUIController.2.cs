/*
 * Runs the main menu. Start shows the saved coin total, and when only one level is unlocked it
 * selects that level and loads scene index 1 at once instead of staying on the menu. Buttons
 * either call ButtonClick with an action name or call their own handlers. These switch
 * UIScreensHandler screens by number, load scenes by name, or pass ad, purchase, rating and
 * notification requests to IntegrationManager, mostly after playing the GameController button
 * click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class MainMenuUIController : MonoBehaviour {

	public AudioClip clickClip;
	public GameObject removeAds;
	public GameObject moreGame;
	public GameObject loading;
	public Image watchVdoBtn;
	public Text coinsText;
	public GameObject RateUsPopUp;
	public GameObject refDailySpin;

	private int currentCoins;
	public GameObject VideoUnAvailable;

	/// <summary>
	/// Each time the menu is enabled, UIScreensHandler is asked to check its status, if one exists
	/// in the scene.
	/// </summary>
	private void OnEnable(){
		UIScreensHandler uiScreensHandler = FindObjectOfType<UIScreensHandler>();
		if(uiScreensHandler !=null){
			uiScreensHandler.Check_Status(); 
		}
	}

	void Start(){
		
		Time.timeScale = 1;
		SetInitialPrefs();
		currentCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		coinsText.text = "" + currentCoins;
		 
		// With only the first level unlocked, the banner is hidden, the loading object is shown
		// and level 1 is selected before scene index 1 loads.
		if(Singleton<GameController>.Instance.getUnlockedLevels()==1)
		{
			IntegrationManager.Instance.HideBanner();
			loading.SetActive(true);
			Singleton<GameController>.Instance.SelectedLevel =Singleton<GameController>.Instance.getUnlockedLevels();
			Application.LoadLevel(1);
			Debug.Log("GAme Controller Level===" + Singleton<GameController>.Instance.SelectedLevel);
		}
		else
		{
			loading.SetActive(false);
		}
		 
	}

	public void ActivateLocalNotification(){
		Debug.Log("ActivateScheduleNotification");
		IntegrationManager.Instance.LocalNotifications();
	}

	private void SetInitialPrefs(){
		

	}

	public void ButtonClick(string act){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		// Action strings must match these cases exactly; an unknown string only plays the click.
		switch(act){
			case "Play":
			Play();
			Debug.Log("Play Else Case Called ");
			break;

		case "Store":
			Application.LoadLevel("Store");
			break;

		case "StoreInApp":
			FindObjectOfType<UIScreensHandler>().setScreen(6);
			break;

		case "Settings":
					FindObjectOfType<UIScreensHandler>().setScreen(3);
			break;

		case "Exit":

			ExitPressed();



	
			break;

		case "WatchVideo":
			WatchVideo();
			break;
		case "WatchVideoOk":
			FindObjectOfType<UIScreensHandler>().setScreen(0);
			break;
		case "weaponStore" :
				
			Application.LoadLevel("WeaponsUpgrade");
			break;
		}
	}

	public void PurchaseRemoveAds(string id ){
		 
		IntegrationManager.Instance.Purchase_NonConsumable(id);
	 
	}

	public void Play(){
		 
		  FindObjectOfType<UIScreensHandler>().setScreen(1);
		 
	}

	public void ratePressed(){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}

	public void settingPressed(){
		// The coroutine plays the click, while the settings panel call runs at once without
		// waiting for it.
		StartCoroutine(waitforSound(1));
		IntegrationManager.Instance.SettingsGamePanel();
	}

	public void moreGamesPressed(){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		moreGame.SetActive(true);
	}

	public void InfosPressed(){
		StartCoroutine(waitforSound(4));
	}

	public void ExitPressed(){
		IntegrationManager.Instance.UpdateAnalytics("Exit Panel");
		IntegrationManager.Instance.ExitGamePanel();
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		FindObjectOfType<UIScreensHandler>().setScreen(4);
	}

	/// <summary>
	/// Every id plays the click and waits 0.1 s. Id 0 waits a further 0.31 s and ids 2 and 3 open a
	/// URL, while ids 1 and 4, from settingPressed and InfosPressed, match no case and end after
	/// the delay.
	/// </summary>
	private IEnumerator waitforSound(int id){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		yield return new WaitForSeconds(0.1f);

		switch(id){

		case 0:
			yield return new WaitForSeconds(0.31f);

			break;
		case 2:
			Application.OpenURL("");
			break;
		case 3:
			Application.OpenURL("");
			break;
		}
	}

	private void CallToStopAllAds(){
		removeAds.SetActive(false);
	}

	/// <summary>
	/// Requests a rewarded video with reward type Cash and amount 50; granting the reward is left
	/// to IntegrationManager.
	/// </summary>
	private void WatchVideo(){
	 
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo("Cash",50);
		 
  }
	/// <summary>
	/// Shows screen 7 of UIScreensHandler.
	/// </summary>
	public void GiveReward()
	{
			FindObjectOfType<UIScreensHandler>().setScreen(7);
		
	}

	private void Update(){
		
	}

	public void DailyBonusPress() {

		refDailySpin.SetActive(true);
	}

}
