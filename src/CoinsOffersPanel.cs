/*
 * Grants coins from a free reward that can be claimed once an hour, and from a rewarded Unity
 * video. A tap goes to BtnClicked, which plays a click, waits 0.1 s and routes by button index.
 * btn_Index stays set, so showRewardPOP and disableCongratsPanel later know which reward to give
 * and whether to start the cooldown. The cooldown lives in PlayerPrefs under "NowDate" as a
 * DateTime binary value. Closing the congrats panel after the free reward stores the current time;
 * every frame, checkDay measures the time since then, and checkTimeStatus turns it into countdown
 * text and the canCall flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CoinsOffersPanel : MonoBehaviour
{
    public System.DateTime CurrentTime;
    public System.DateTime PreviousTime;
    System.DateTime OldDate;
    System.DateTime currentDate;
    System.TimeSpan Difference;

    public Text ref_timeRemaining;
    public Image videoBtn;
    public GameObject ref_congratesPanel;
    public GameObject ref_basicPackbtn;
    public GameObject ref_coinsParticles;
    public  GameObject ref_MiniPanel;
    public AudioClip CoinSound;
    int btn_Index;
    bool canCall = true;
    bool canAllow = true;

    void OnEnable()
    {
    }
    void Awake()
    {
        // Registers itself with the GameController singleton on wake, so other code can reach it
        // even before Start runs.
        Singleton<GameController>.Instance.ref_coinsOfferPanel = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        checkDay();
    }

    // Update is called once per frame
    void Update()
    {
        // Until the free reward has been claimed once there is no stored time, so the label and
        // canCall keep their scene values.
        if (!PlayerPrefs.HasKey("NowDate"))
        {
        }
        else
        {
            checkTimeStatus();
        }
    }
    public void BtnClicked(int btn_ID)
    {
        StartCoroutine(btnPressed(btn_ID));
    }
    IEnumerator btnPressed(int id)
    {
        // Kept after the coroutine ends; showRewardPOP and disableCongratsPanel read it once the
        // ad or congrats panel returns.
        btn_Index = id;
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        yield return new WaitForSeconds(.1f);
     
        // 0 is the free reward, 1 a rewarded video, and 2 calls showTapJOY, whose body is empty.
        switch (id)
        {
            case 0:
                // canCall is true at start and again once an hour has passed; otherwise the mini
                // panel shows the remaining wait.
                if (canCall)
                {
                    showRewardPOP();
                }
                else
                {
                    ref_MiniPanel.SetActive(true);
                }
                // Cleared straight after the grant, so a second tap before the congrats panel
                // closes opens the mini panel instead of granting again.
                if (canCall)
                {
                    canCall = false;
                }
                break;
            case 1:
                WatchVideoo();
                break;
            case 2:
                showTapJOY();
                break;
        }
    }
    public void disableMe()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        this.gameObject.SetActive(false);
    }
    public void showRewardPOP()
    {
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
        // Index 0 gives 50 coins, and 1 (reached after a finished video) gives 100; index 2 only
        // shows the panel with whatever message it last held.
        if (btn_Index == 0)
        {
            ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text = "You have been awarded with 50 Dollars.";
            if (Singleton<GameController>.Instance.ref_storeManger != null)
            {
                Singleton<GameController>.Instance.ref_storeManger.addCoins(50);
            }
        }
        else if (btn_Index == 1)
        {
            ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text = "You have been awarded with 100 Dollars.";
            if (Singleton<GameController>.Instance.ref_storeManger != null)
            {
                Singleton<GameController>.Instance.ref_storeManger.addCoins(100);
            }
        }
        else if (btn_Index == 2)
        {
        }
        ref_coinsParticles.SetActive(true);
        ref_congratesPanel.SetActive(true);
    }
    public void disableCongratsPanel()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        if (btn_Index == 0)
        {
            ref_coinsParticles.SetActive(false);
            ref_congratesPanel.SetActive(false);
            // Only the free reward starts the cooldown; closing after a video leaves the stored
            // time untouched.
            startTimer();
        }
        else
        {
            ref_coinsParticles.SetActive(false);
            ref_congratesPanel.SetActive(false);
        }
        ref_MiniPanel.SetActive(false);
    }
    void startTimer()
    {
        // The next Update recalculates canCall: with less than one hour elapsed, checkTimeStatus
        // calls interactFalse.
        canCall = true;
        updateTime();
    }
    void showPOPUP()
    {
        interactFalse();
    }
    public  void updateTime()
    {
        // ToBinary keeps the DateTime kind, so checkDay can rebuild the same value with FromBinary
        // after a restart.
        PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
    }
    public void checkTimeStatus()
    {
        checkDay();
        // TotalHours counts the whole elapsed span, so being away for days still unlocks the
        // reward.
        if (Difference.TotalHours >= 1)
        {
            ref_timeRemaining.text = "50 $";
            interactTrue();
        }
        else
        {
            // The countdown assumes a one-hour window: 10 min 15 s after claiming, Minutes is 10
            // and Seconds is 15, so the label reads "Collect in 49m:44s".
            ref_timeRemaining.text = "Collect in \n" + (59- Difference.Minutes)+"m"+":"+ (59- Difference.Seconds)+"s";
            if(ref_MiniPanel.GetComponent<MiniPanel>()!=null)
            ref_MiniPanel.GetComponent<MiniPanel>().ref_message.text = "Come back in " + (59 - Difference.Minutes) + "m" + ":" + (59 - Difference.Seconds) + "s" + "\nOR Watch Video to earn cash.";

            interactFalse();
        }
    }
    void interactTrue()
    {
        canCall = true;
        ref_basicPackbtn.GetComponent<Button>().interactable = true;
    }
    void interactFalse()
    {
        // Only the flag is cleared and the button stays interactable, so a tap reaches btnPressed
        // and opens the mini panel.
        canCall = false;
    }
    public void checkDay()
    {
        if (!PlayerPrefs.HasKey("NowDate"))
        {
            // With no stored time, Difference keeps its previous value, which is zero at start.
            return;
        }
        else
        {
            currentDate = System.DateTime.Now;
            System.DateTime oldDate = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("NowDate")));
            Difference = currentDate.Subtract(oldDate);
        }
    }
    public void showTapJOY()
    {
    }
    public void WatchVideoo()
    {
        waatchVideo();
    }
    public void videoClickandComplete()
    {
        // Restores normal game speed before the reward popup appears.
        Time.timeScale = 1f;
        showRewardPOP();
    }
    public void videoCompleteCB()
    {
        videoClickandComplete();
    }
    public void ShowRewardedAd()
    {
    }
    public void showUnityAdRewarded()
    {
        // The callback compares the ShowResult name as a string. Only "Finished" leads to the
        // reward through videoCompleteCB, and that grant is 100 coins because btn_Index is 1 when
        // the video button started it.
        Advertisement.Show("rewardedVideoZone", new ShowOptions()
        {
            resultCallback = result =>
            {
                switch (result.ToString())
                {
                    case "Finished":
                        Debug.Log("The ad was successfully shown.");
                        videoCompleteCB();
                        break;
                    case "Skipped":
                        Debug.Log("The ad was skipped before reaching the end."); break;
                    case "Failed":
                        Debug.LogError("The ad failed to be shown."); break;
                }
            },
        });
    }
    void waatchVideo()
    {
        showUnityAdRewarded();
    }
}
