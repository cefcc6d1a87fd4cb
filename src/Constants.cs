/*
 * Sound counts as on when the SoundOn pref is 1, its default.
 */
using UnityEngine;

public class Constants
{
    public static bool isSoundOn()
    {
        return PlayerPrefs.GetInt("SoundOn", 1) == 1;
    }
}
