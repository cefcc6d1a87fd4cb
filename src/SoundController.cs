/*
 * Plays clicks and music on the AudioSource of its own object, which must have one. Clicks are
 * one-shots that overlap whatever is playing; music replaces the clip and restarts playback.
 * Registration with GameController marks the instance that survives scene loads.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioClip buttonClick;
    public AudioClip mainMenuMusic;
    public AudioClip inGameMusic;

    void Awake()
    {
        // The first one is kept across scenes; the copy in a reloaded menu goes.
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Destroy(gameObject);
            return;
        }
        Singleton<GameController>.Instance.soundController = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonClick);
    }

    public void PlayMainMenuMusic()
    {
        playMusic(mainMenuMusic);
    }

    public void PlayInGameMusic()
    {
        playMusic(inGameMusic);
    }

    void playMusic(AudioClip music)
    {
        GetComponent<AudioSource>().clip = music;
        GetComponent<AudioSource>().Play();
    }
}
