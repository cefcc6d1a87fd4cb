/*
 * Button handlers for an in-game panel: each one sets Time.timeScale back to 1 so a paused game
 * runs again, then reloads the current scene, loads MainMenu, or removes or hides the panel.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {

    void Start () {
    }

    public void Replay() {
        IntegrationManager.Instance.ReplayButton ();
        Time.timeScale = 1.0f;
        Application.LoadLevel (Application.loadedLevel);
    }

    public void Home() {
        IntegrationManager.Instance.HomeButton ();
        if (Singleton<GameController>.Instance.soundController != null) {
            Singleton<GameController>.Instance.soundController.GetComponent<AudioSource> ().volume = 1.0f;
            Singleton<GameController>.Instance.soundController.PlayButtonClick ();
            Singleton<GameController>.Instance.soundController.PlayMainMenuMusic ();
        }
        // Resets the saved currentChance value to 0 before leaving for the menu.
        PlayerPrefs.SetInt ("currentChance", 0);
        Time.timeScale = 1.0f;
        Application.LoadLevel ("MainMenu");
    }


    public void Resume() {
        if (Singleton<GameController>.Instance.soundController != null) {
            Singleton<GameController>.Instance.soundController.PlayButtonClick ();
        }
        Time.timeScale = 1.0f;
        Destroy (gameObject);
    }

    public void Resumee()
    {
        Time.timeScale = 1.0f;
        // Unlike Resume, this only deactivates the panel rather than destroying it, so the same
        // object can be shown again.
        gameObject.SetActive(false);
    }

}
