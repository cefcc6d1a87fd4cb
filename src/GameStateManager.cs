/*
 * Shows the pause, level-clear and game-over panels by loading prefabs from Resources, parenting
 * them under this object and disabling the player controller while a panel is up. Clear and
 * failure are staged with Invoke delays followed by coroutines. Both report their result to
 * IntegrationManager, with analytics keyed by GameController.SelectedLevel. The most recently
 * created panel is kept so destroy_CurrentPanel can remove it and bring the player controller
 * back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameStateManager : MonoBehaviour {
	
	public GameObject playerController;
	/// <summary>
	/// Holds only the last panel created, since each new panel overwrites it.
	/// </summary>
	private GameObject currentpanel;
	private void Start () {
      
        IntegrationManager.Instance.HideBanner();

    }
	
	// Update is called once per frame
	private void Update () {
	}

    public void LevelClearWindow()
    {
        // Invoke finds methods by their string name, so renaming levelClearSound or callClear
        // stops them running without any error. The sound plays at 1.6 s, and the coroutine starts
        // at 3 s and waits 2 s more, so the clear panel appears about 5 s after the call, all on
        // scaled time.
        Invoke("levelClearSound",1.6f);
        Invoke("callClear",3f);
    }

    private void levelClearSound()
    {
        Singleton<GameController>.Instance.sounds.gameClearSound();
    }
    private void callClear()

	{
		StartCoroutine(LevelClear());
	}
	
	
	private void levelFaildSound()
	{
		Singleton<GameController>.Instance.sounds.gameSEndSound();
	}
	private void callFailed()
	{
		StartCoroutine(GameOver());	
	}
	
	public void LevelPauseWindow()
	{
		StartCoroutine(PausePanel());
	}
	
	public void LevelFailedWindow()
	{
		// The failure sound goes first and the game-over coroutine starts at 1 s; its own 0.1 s
		// wait puts the panel up at about 1.1 s.
		Invoke("levelFaildSound",0f);
		Invoke("callFailed",1f);
	}

    public void destroy_CurrentPanel()
    {
        // Requires a panel to exist, because currentpanel stays null until one of the panel
        // coroutines has run.
        Destroy(currentpanel.gameObject);
        if (!playerController.activeInHierarchy)
            playerController.SetActive(true);
     }

	IEnumerator PausePanel()
	{
		yield return new  WaitForSeconds(0.1f);
		if(this.gameObject!=null)
		{
            playerController.SetActive(false);
            currentpanel = Instantiate(Resources.Load("GamePlayUI/pausePanel")) as GameObject;
            // Assigning parent keeps the world transform, so the local position and scale are
            // reset right after to place the panel relative to this object.
            currentpanel.transform.parent = this.transform;
            currentpanel.transform.localPosition = new Vector3(0, 0, 0);
            currentpanel.transform.localScale = new Vector3(1, 1, 1);

            // Time is frozen only after the panel is built; scaled-time Invoke and WaitForSeconds
            // calls then stall until timeScale is raised above zero.
            Time.timeScale = 0;
			
		}
	}
	
	IEnumerator LevelClear()
	{

        yield return new WaitForSeconds(2f);
        print("Level Window must be there");
        playerController.SetActive(false);
        currentpanel = Instantiate(Resources.Load("GamePlayUI/LevelClearPanel")) as GameObject ;
        currentpanel.transform.parent = this.transform;
        currentpanel.transform.localPosition = new Vector3(0, 38.96f, 0);
        currentpanel.transform.localScale = new Vector3(1, 1, 1);
        IntegrationManager.Instance.GameCompletePanel();

        IntegrationManager.Instance.UpdateAnalytics("LevelStatus" + Singleton<GameController>.Instance.SelectedLevel, "Level Clear", string.Empty, Singleton<GameController>.Instance.SelectedLevel);

        print("LEVEL CLEAR");
    }
	
	IEnumerator GameOver()
	{
        yield return new WaitForSeconds(0.1f);
        playerController.SetActive (false);
        // Here time is frozen before the panel is created, the reverse of the pause order.
        Time.timeScale = 0;
        currentpanel = Instantiate(Resources.Load("GamePlayUI/gameOverPanel")) as GameObject;
        currentpanel.transform.parent = this.transform;
        currentpanel.transform.localPosition = new Vector3(0, -19.06f, 0);
        currentpanel.transform.localScale = new Vector3(1, 1, 1);
        IntegrationManager.Instance.GameFailPanel();
        IntegrationManager.Instance.UpdateAnalytics("LevelStatus" + Singleton<GameController>.Instance.SelectedLevel, "Level Failed", string.Empty, Singleton<GameController>.Instance.SelectedLevel);
    }
}
