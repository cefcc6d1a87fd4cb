/*
 * Registers with GameController in Awake; each public method plays its own clip once on this
 * object's AudioSource, so sounds can overlap rather than replace one another.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public AudioClip startSound, clearSound, endSound, overVoice, clearVoice, magzineEmpty;
    public bool canHear;

    void Awake()
    {
        Singleton<GameController>.Instance.sounds = this;
    }

    public void gameStartSound() { play(startSound); }
    public void gameClearSound() { play(clearSound); }
    public void gameSEndSound() { play(endSound); }
    public void gameOverVoice() { play(overVoice); }
    public void gameClearVoice() { play(clearVoice); }
    public void gunMagzineEmepty() { play(magzineEmpty); }

    void play(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
