/*
 * Runs the level selection screen. On Start it reads the saved coin total and the unlock count
 * from GameController, then switches the stage objects so that only entries at or past that count
 * stay active. Clicking a stage stores it as GameController.SelectedLevel, highlights it and fills
 * the reward panel. startClicked then either shows a one-time deal panel for that level or loads
 * the play scene. Because the selected level lives in GameController, BackClicked and startClicked
 * read whatever LevelClicked last wrote.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelectionUI : MonoBehaviour {
	public GameObject[] stagesArray;
	public UnityEngine.UI.Text coins;
	public UnityEngine.UI.Text RewardText;
	public UnityEngine.UI.Text ShipsText;
	public UnityEngine.UI.Text HeliText;
	private int currentCoins;
	/// <summary>
	/// Reward per level, indexed by level number minus one.
	/// </summary>
	public List<int> LevelsReward;
	public GameObject RewardPanel;
	public GameObject LevelUp;
	public GameObject LevelFail;
	public List<int> ShipsInLevel;
	public List<int> HeliInLevel;
	private int unlockedLevels=1;

	void Start () {
		 
		currentCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		coins.text = "" + currentCoins;

		Time.timeScale = 1;
		 
			// When the selected mission is below the unlocked mission count, the limit becomes
			// 100, so every stage with an index under 100 is treated as unlocked. Otherwise the
			// per-mission count applies: for example, 3 leaves indices 0 to 2 inactive and index 3
			// onward active.
			if (Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions()){
				unlockedLevels=100;
			}else{
				unlockedLevels = Singleton<GameController>.Instance.getUnlockedLevels();
			}
		 
			 
		 
	
		StartCoroutine(InstantiateStages());
		 
		IntegrationManager.Instance.UpdateAnalytics("LevelSelection Screen");
	}
	void OnEnable(){
		 
	}
	void OnDisable(){
		UIScreensHandler uiScreensHandler = FindObjectOfType<UIScreensHandler>();
		if(uiScreensHandler != null){
			uiScreensHandler.LevelDisabled();
		}
	}

	private IEnumerator InstantiateStages() {
		Debug.Log("unlocked stages " + unlockedLevels);

		for (int i = 0; i < stagesArray.Length; i++) {
				
			if(i < unlockedLevels ){
					stagesArray[i].SetActive(false);
				
			}else{
					
			 
					stagesArray[i].SetActive(true);
				 
					
				}
		} 
		 
		yield return new WaitForSeconds(0.2f);

	}

	public void LevelClicked(int lvlNumb){



		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		 
		Debug.Log(lvlNumb);
		Debug.Log("unlockedStages " + unlockedLevels);
		// Levels are numbered from 1. With 3 levels unlocked, clicks on 1 to 3 pass, and a click
		// on 4 returns with nothing changed.
		if(lvlNumb > unlockedLevels)
		 {
			 
		 	return;
		 	}

		Singleton<GameController>.Instance.SelectedLevel = lvlNumb;
		// Every stage parent's first child is turned off before the chosen one is turned on, so at
		// most one stays active.
		for(int i =0; i< stagesArray.Length;i++){
			stagesArray[i].transform.parent.GetChild(0).gameObject.SetActive(false);
		}

		stagesArray[lvlNumb-1].transform.parent.GetChild(0).gameObject.SetActive(true);
		
	   RewardPanel.SetActive(true);
	   // LevelsReward and stagesArray are both indexed by level minus one, so level 2 reads entry
	   // 1.
	   RewardText.text = "" + LevelsReward[lvlNumb-1];
	   ShipsText.text = "Neutralize the Area ";
	   HeliText.text = " Destroy Bases";

	}

	public void startClicked(){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();

		Debug.Log("Screen Two");

		IntegrationManager.Instance.UpdateAnalytics("Selected Level is " + Singleton<GameController>.Instance.SelectedLevel );
		HideBanner();
		 
		 // The DealStatus key is per level, for example DealStatus3 for level 3. The first press
		 // shows the deal panel and stores 1, so later presses switch to screen 5 and load the
		 // play scene.
		 int dealIsOn = PlayerPrefs.GetInt("DealStatus" + Singleton<GameController>.Instance.SelectedLevel,0);
		 if(dealIsOn==0)
		 {
			 
			 GetComponent<DealPanel>().ref_DealPanel.SetActive(true);
			 PlayerPrefs.SetInt("DealStatus" + Singleton<GameController>.Instance.SelectedLevel,1);
			IntegrationManager.Instance.EveryLoadingScreen();
		 }
		 else
		 {
			FindObjectOfType<UIScreensHandler>().setScreen(5);
			Application.LoadLevel("PlayScene 2");
			IntegrationManager.Instance.EveryLoadingScreen();
			Resources.UnloadUnusedAssets();
		 }
	}

	public int CurrnetLevel(){
		return Singleton<GameController>.Instance.SelectedLevel;
	}
 
	public void HideBanner()
	{
		IntegrationManager.Instance.HideBanner();
	}
	public void BackClicked(){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		 
		 FindObjectOfType<UIScreensHandler>().setScreen(1);

		RewardPanel.SetActive(false);
		// A SelectedLevel of 0 means no level was picked, and skipping that case avoids indexing
		// stagesArray at -1.
		if(Singleton<GameController>.Instance.SelectedLevel!=0)
		{
			stagesArray[Singleton<GameController>.Instance.SelectedLevel-1].transform.parent.GetChild(0).gameObject.SetActive(false);
			for(int i =0; i< stagesArray.Length;i++)
			{
			stagesArray[i].transform.parent.GetChild(0).gameObject.SetActive(false);
			}

		}
	}

	public void OpenStore(){
		UIScreensHandler uiScreensHandler = FindObjectOfType<UIScreensHandler>();
		if(uiScreensHandler !=null){
			uiScreensHandler.setScreen(6);
			uiScreensHandler.OpenCashPanel("Level");
		}
	}

	public void OpenLevelCompletepanel(){
		LevelUp.SetActive(true);
	}
}
