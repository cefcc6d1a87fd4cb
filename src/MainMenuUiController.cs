/*
 * Drives the main menu: Start logs an analytics event and schedules the banner 3.3 seconds later,
 * and the button handlers open the settings, store, daily spin, daily bonus and exit panels or
 * start a purchase. Play, rate and more-games go through waitforSound, which plays the click first
 * and waits 0.1 seconds before loading MissionSelection or opening a URL, so the click can be
 * heard before the change. Escape hides the exit panel while a QuitUI-tagged object exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MainMenuUiController : MonoBehaviour
{
    public GameObject adssObj;
    public GameObject ExitUI;
	public GameObject SettingsUI;
	public GameObject StoreUI;
	public GameObject ref_dailySpin;
	public GameObject ref_dailyBonous;
    void Start()
    {
        IntegrationManager.Instance.UpdateAnalytics("MainMenu");
        // Invoke finds the method by its name string, so renaming showBanner would stop the banner
        // call without a compile error.
        Invoke("showBanner" ,3.3F);
    } 
    private void showBanner()
    {
        IntegrationManager.Instance.ShowBanner();
    }
	
	public void showDialySpin()
	{
		IntegrationManager.Instance.UpdateAnalytics ("Daily Spin Panel is Active");
		ref_dailySpin.SetActive (true);
	}
	
	public void showDialyBonus()
	{
		IntegrationManager.Instance.UpdateAnalytics ("Daily Bonus Panel is Active");
		ref_dailyBonous.SetActive (true);
	}
	
	public void Play()
	{
        StartCoroutine(waitforSound(0));

	}
	public void PlayFaderCompleteCB()
	{
		Application.LoadLevel("MissionSelection");
	}
    public void ratePressed()
    {
        StartCoroutine(waitforSound(2));
    }
	public void settingPressed()
	{
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
		SettingsUI.SetActive (true);
	}
	public void storePressed()
	{
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
		StoreUI.SetActive (true);
	}
    public void moreGamesPressed()
    {
        StartCoroutine(waitforSound(3));
    }

    public void CrossPressed()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        ExitUI.SetActive(true);
    }

    public void buyAddsPressed()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        FindObjectOfType<OpenIABPurchaseHandler>().purchaseRemoveAdds();
    }

    public void WatchVideo()
    {
    }

    public void Game1Pressed()
    {
        Application.OpenURL("");
    }

    public void Game2Pressed()
    {
        Application.OpenURL("");
    }

    public void Game3Pressed()
    {
        Application.OpenURL("");
    }
    /// <summary>
    /// The id picks what happens after the delay: 0 loads MissionSelection, 2 and 3 open URLs, and
    /// 1 or any other value does nothing.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        // WaitForSeconds counts scaled time, so this delay does not finish while Time.timeScale is
        // 0.
        yield return new WaitForSeconds(0.1F);
        switch (id)
        {
            case 0:
                Application.LoadLevel("MissionSelection"); break;
            case 1: break;
            case 2:
                Application.OpenURL(""); break;
            case 3:
                Application.OpenURL(""); break;
            default: break;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // FindGameObjectWithTag returns only active objects, so this is true only while an
            // active object carries the QuitUI tag.
            if (GameObject.FindGameObjectWithTag("QuitUI") != null)
            {
                ExitUI.SetActive(false);
            }
        }
    }



}
