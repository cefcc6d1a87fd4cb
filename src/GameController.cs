/*
 * Holds shared references that several components fill from their own Awake through
 * Singleton<GameController>.Instance, plus the selected level and mission. Awake reads
 * UnlockedLevels from PlayerPrefs, 1 if unset; UnlockNextStage adds one and saves it, so 1 becomes
 * 2. Unlocked missions are read fresh on each call, 0 if unset.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public SoundController soundController;
    public Sounds sounds;
    public StoreManager ref_storeManger;
    public CoinsOffersPanel ref_coinsOfferPanel;
    public EnemiesFactory enemies_factory;
    public GameObject gamePlayModeHandler;
    public SceneController ref_sceneController;
    public UIController ref_UIController;
    public WaypointHandler ref_waypointHandler;
    public PlayerHealth playerHealth;
    public MuzzleON ref_MuzzleON;

    public int SelectedLevel;
    public int SelectedMission;
    public bool IsLevelSelection;
    public int unlockedLevels;

    void Awake()
    {
        unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);
    }

    public int getUnlockedLevels()
    {
        return unlockedLevels;
    }

    public int getUnlockedMissions()
    {
        return PlayerPrefs.GetInt("UnlockedMissions", 0);
    }

    public void UnlockNextStage()
    {
        unlockedLevels++;
        PlayerPrefs.SetInt("UnlockedLevels", unlockedLevels);
    }
}
