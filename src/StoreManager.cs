using UnityEngine;

/// <summary>
/// Coins and inventory, all kept in PlayerPrefs.
/// </summary>
public class StoreManager : MonoBehaviour
{
    void Awake()
    {
        // The first one is kept across scenes; the copy in a reloaded menu goes.
        if (Singleton<GameController>.Instance.ref_storeManger != null)
        {
            Destroy(gameObject);
            return;
        }
        Singleton<GameController>.Instance.ref_storeManger = this;
        DontDestroyOnLoad(gameObject);
    }

    public void addCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + coins);
    }

    public void GiveMediPack(int count) { PlayerPrefs.SetInt("MediPacks", GetMediPackCount() + count); }
    public void GiveMissile(int count) { PlayerPrefs.SetInt("Missiles", GetMissileCount() + count); }
    public void GiveAirStrike(int count) { PlayerPrefs.SetInt("AirStrikes", GetAirStrikeCount() + count); }

    public int GetMediPackCount() { return PlayerPrefs.GetInt("MediPacks", 0); }
    public int GetMissileCount() { return PlayerPrefs.GetInt("Missiles", 0); }
    public int GetAirStrikeCount() { return PlayerPrefs.GetInt("AirStrikes", 0); }
}
