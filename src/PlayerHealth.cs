/*
 * Registers with GameController on Awake and fills health and armor to their maxima, 100 each by
 * default; the reset methods refill either one.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public float maxHealth = 100f, maxArmor = 100f;
    public float health, armor;

    void Awake()
    {
        Singleton<GameController>.Instance.playerHealth = this;
        resetPlayerHealth();
        resetArmorHealth();
    }

    public void resetPlayerHealth()
    {
        health = maxHealth;
    }

    public void resetArmorHealth()
    {
        armor = maxArmor;
    }
}
