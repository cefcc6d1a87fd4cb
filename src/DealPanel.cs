/*
 * Offers one random item for watching a rewarded Unity ad. Start picks luckyNo from 1 to 3 and
 * writes the offer text, while OnEnable greys the video button when no ad is ready. A tap runs
 * waatchVideo, which shows the ad only if one is ready. A finished ad leads through
 * videoCompleteCB to showRewardPOP, which calls the StoreManager grant matching luckyNo and swaps
 * the deal panel for the congratulations popup.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DealPanel : MonoBehaviour
{
    public Text ref_Title, ref_message, ref_inventoryMsg ;
    public Image videoBtn;
    public GameObject ref_DealPanel,ref_CongratulatuoinPOP;
    public AudioClip CoinSound;
    [HideInInspector]public StoreManager refStoreManager;
    public Image ref_inventory;
    public Sprite[] ref_inventorySprites;
    int luckyNo;
    void OnEnable()
    {
        // The colour is only a cue; waatchVideo checks readiness again on tap.
        if (isAddAvailable())
        {
            videoBtn.color = Color.white;
        }
        else
        {
            videoBtn.color = Color.grey;
        }
    }
    void Start()
    {
        setReward();
        // The StoreManager is looked up here, so showRewardPOP depends on Start having run before
        // an ad completes.
        refStoreManager = FindObjectOfType<StoreManager>();
    }
    void Update()
    {

    }
    bool isAddAvailable()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            return true;
        }

        return false;
    }
    public void WatchVideoo()
    {
        waatchVideo();
    }
    public void videoClickandComplete()
    {
        // Restores normal game speed before the popup appears.
        Time.timeScale = 1f;
        showRewardPOP();
    }
    void setReward()
    {
        // The integer overload of Random.Range excludes its upper bound, so luckyNo is 1, 2 or 3.
        luckyNo = Random.Range(1, 4);
        if (luckyNo == 1)
        {
            ref_message.text = "Watch video to get 1 MediKit";
        }
        else if (luckyNo == 2)
        {
            ref_message.text = "Watch video to get 1 Armor";
        }
        else if (luckyNo == 3)
        {
            ref_message.text = "Watch video to get 1 Missile";
        }
    }
    public void showRewardPOP()
    {
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
        // luckyNo runs from 1 to 3, so the sprite array needs at least three entries in offer
        // order.
        ref_inventory.sprite = ref_inventorySprites[luckyNo-1];
        if (luckyNo == 1)
        {
            ref_inventoryMsg.text = "You have been awarded with 1 mediKit";
            refStoreManager.GiveMediPack(1);
        }
        else if (luckyNo == 2)
        {
            ref_inventoryMsg.text = "You have been awarded with 1 armor";
            refStoreManager.GiveMissile(1);
        }
        else if (luckyNo == 3)
        {
            ref_inventoryMsg.text = "You have been awarded with 1 missile";
            refStoreManager.GiveAirStrike(1);
        }
        ref_DealPanel.SetActive(false);
        ref_CongratulatuoinPOP.SetActive(true);
    }
    public void videoCompleteCB()
    {
        videoClickandComplete();
    }
    public void ShowRewardedAd()
    {
        // The item is given once the video has been watched to the end.
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => { if (result == ShowResult.Finished) videoCompleteCB(); } });

    }
    void waatchVideo()
    {
        // Without a ready ad the tap does nothing and no reward is given.
        if (!isAddAvailable())
            return;
        ShowRewardedAd();
    }
    public void DisableMe()
    {
        this.gameObject.SetActive(false);
    }
}
