/*
 * Drives a menu of screens held in allScreens, where exactly one index, screenId, is shown at a
 * time and setScreen swaps it. The Escape key maps each screen index to a parent screen, and the
 * other public methods open popup panels with a click sound and sometimes an analytics event.
 * OpenCashPanel records whether the store was opened from a mission or a level screen, so that
 * Check_Status can later return to that screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIScreensHandler : MonoBehaviour
{
    public GameObject ref_dailySpin;
    public GameObject ref_dailyBonous;
    public GameObject ref_coinsOffers;
    public List<GameObject> allScreens;
    public int screenId;
    private bool IsLevel;
    private bool IsMission;

    public GameObject InAppScreen;

	// Use this for initialization
	void Start ()
	{
        Singleton<GameController>.Instance.soundController.PlayMainMenuMusic();
        // Delays the banner by 3.3 seconds through Unity's Invoke, which looks the method up by
        // its name string.
        Invoke("showBanner", 3.3f);

	}
    void OnEnable()
    {
        // When the level selection flag is set, enabling this object opens screen 2 directly.
        if (Singleton<GameController>.Instance.IsLevelSelection)
        {
            setScreen(2);
        }
    }
    void showBanner() {
        IntegrationManager.Instance.ShowBanner();
        
    }
    public void showDialySpin()
    {
        IntegrationManager.Instance.UpdateAnalytics("Daily Spin Panel is Active");
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        ref_dailySpin.SetActive( true);
    }
    public void showDialyBonus()
    {
        IntegrationManager.Instance.UpdateAnalytics("Daily Bonus Panel is Active");
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        ref_dailyBonous.SetActive(true);
    }

    public void showOffersPack()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        ref_coinsOffers.SetActive(true);
    }

    /// <summary>
    /// Hides the current screen before showing the new one, so screenId must already be a valid
    /// index; a List index out of range throws.
    /// </summary>
    public void setScreen (int id){
        allScreens[screenId].SetActive(false);
        screenId = id; 
        allScreens[screenId].SetActive(true);
    }
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
			// Screens 1, 3, 4, 6 and 7 go back to 0, 2 goes to 1, and 0 goes to 4; any other index
			// ignores Escape.
			switch (screenId) {
				case 0: setScreen(4);break;
				case 1: setScreen(0);break;
				case 2: setScreen(1);break;
				case 3: setScreen(0);break; 
				case 4: setScreen(0);break;
				case 6: setScreen(0);break;
			    case 7: setScreen(0); break;
			}
		}
	}

        public void OpenCashPanel(string type)
        {
            allScreens[6].GetComponent<StoreUIController>().StoreClicked();
            print("name is : " + allScreens[6].name);
            // The two flags are kept exclusive; any other type string leaves both as they were.
            if (type == "Mission")
            {
                IsMission = true; IsLevel = false;
            }
            else if (type == "Level")
            {
                IsLevel = true; IsMission = false;
            }
        }


        public void MissionDisabled()
        {
            IsMission = false;
        }

        public void LevelDisabled()
        {
            IsLevel = false;
        }
        
        public void Check_Status()
        {
            // A mission origin wins over a level origin; with neither set, the screen stays
            // unchanged.
            if (IsMission)
            {
               setScreen(1);
            }
            else if (IsLevel)
            {
                setScreen(2);
            }
        }
        public void ActiveInAppScreen(bool isinapp)
        {
            InAppScreen.SetActive(true);
            // Child 1 is shown for true and child 2 for false.
            if (isinapp)
            {
                InAppScreen.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                InAppScreen.transform.GetChild(2).gameObject.SetActive(true);
            }
        }
}
