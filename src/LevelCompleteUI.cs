/*
 * Shows the level-complete reward and credits it to the store as coins. It also lets the player
 * watch a rewarded video, from whichever ad provider is ready, to earn a doubled amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI {
	public Text bonus;
	public Text enemiesKilled;
	public Text totalScore;
	private int bonusCash;
	private int total;

    public Image videoBtn;
    private int video_Counter;
	// Use this for initialization
	void Start () {
        bonusCash = 0;
		total = 0;


        // Ten coins per enemy killed, so 7 kills give 70.
        total = Singleton<GameController>.Instance.ref_sceneController.tempKilled * 10;

        totalScore.text = total.ToString();
		if(Singleton<GameController>.Instance.ref_storeManger != null)
		{
			// Coins are credited only when a store manager is registered, but the score text is
			// updated either way.
			Singleton<GameController>.Instance.ref_storeManger.addCoins(total);
		}

    }

    public void NextPressed()
    {
        // Advances the level index before leaving, and the menu opens on level selection.
        Singleton<GameController>.Instance.SelectedLevel++;
        Singleton<GameController>.Instance.IsLevelSelection = true;
        Home();
    }



    private bool isAddAvailable()
    {

        // True when either provider has a rewarded video ready; WatchVideoo returns early
        // otherwise.
        if (Heyzap.HZIncentivizedAd.IsAvailable()||IntegrationManager.Instance.hasUnityAds_RewardedVideo())
            return true;

        return false;
    }
    public void WatchVideoo()
    {

        if (!isAddAvailable())
            return;


        waatchVideo();
    }

    public void videoClickandComplete()
    {
        Time.timeScale = 1;
        // Time scale is first reset to 1, then the stored total is doubled and the doubled amount
        // is credited on top of the first award: 70 becomes 140, so 210 coins in all.
        total = total * 2;
        totalScore.text = total.ToString();
        if (Singleton<GameController>.Instance.ref_storeManger != null)
        {
            Singleton<GameController>.Instance.ref_storeManger.addCoins(total);
        }
    }
    public void videoCompleteCB()
    {
        // Disabling the button before paying stops the video from being started again from this
        // button.
        videoBtn.GetComponent<Button>().interactable = false;
        videoClickandComplete();
    }
    void waatchVideo()
    {
        // Heyzap is used when it has a video ready and Unity Ads otherwise, and both report back
        // through videoCompleteCB.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
            IntegrationManager.Instance.ShowHeyzApp_RewardsVideo("Cash",100,videoCompleteCB);
        else
            IntegrationManager.Instance.ShowUnityAds_RewardedVideo("Cash",100,videoCompleteCB);

    }
}
