/*
 * Offers a one-time rewarded-video revive. A draining countdown bar limits how long the video
 * button stays usable, and finishing the video restores player health, resumes the game and
 * removes this panel. Whether the offer appears depends on ad availability, the stored
 * currentChance count being below 1, and the isVideoOption flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoToContinue : BaseUI
{
    public Image ref_videoSlider;
    public Button ref_videoBtn;
    private bool canCall = false;
    public Image videoBtn;

    public bool isVideoOption;
    void Start()
    {
        if (isAddAvailable() && PlayerPrefs.GetInt("currentChance", 0) < 1)
        {
            videoBtn.color = Color.white;
            canCall = true;
            ref_videoSlider.transform.parent.gameObject.SetActive(true);

        }
        else
        {
            canCall = false;
            ref_videoSlider.transform.parent.gameObject.SetActive(false);
            videoBtn.color = Color.grey;

        }

        // Applied after the availability check, so it hides the countdown but keeps the button
        // colour that check chose.
        if (!isVideoOption)
        {
            canCall = false;
            ref_videoSlider.transform.parent.gameObject.SetActive(false);
        }

    }

    bool isAddAvailable()
    {

        if (IntegrationManager.Instance.hasUnityAds_RewardedVideo() && PlayerPrefs.GetInt("currentChance", 0) < 1)
        {
            return true;
        }

        return false;
    }

    public void WatchVideoo()
    {

        if (!isAddAvailable())
            return;

        waatchVideo();

    }

    void Update()
    {
        if (!canCall)
            return;

        // Decremented per frame rather than by elapsed time: a full bar empties in 200 frames, and
        // Update keeps running even when Time.timeScale is 0.
        ref_videoSlider.fillAmount -= 0.005f;

        if (ref_videoSlider.fillAmount <= 0)
        {

            ref_videoBtn.interactable = false;
            canCall = false;
        }

    }

    public void videoClickandComplete()
    {
        Singleton<GameController>.Instance.playerHealth.resetPlayerHealth();
        Singleton<GameController>.Instance.ref_sceneController.UIStatus(true);
        Time.timeScale = 1;
        // Counting the used chance makes isAddAvailable return false afterwards, so the revive is
        // not offered again while the stored value stays at 1 or more.
        PlayerPrefs.SetInt("currentChance", PlayerPrefs.GetInt("currentChance", 0) + 1);
        Destroy(gameObject, 0);
    }

    public void videoCompleteCB()
    {
        videoClickandComplete();
    }

    void waatchVideo()
    {

        // The revive is granted once the video has been watched to the end.
        IntegrationManager.Instance.ShowUnityAds_RewardedVideo("Cash", 100, videoCompleteCB);
    }
}
