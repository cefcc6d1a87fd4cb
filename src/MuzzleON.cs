/*
 * Registers with GameController; MuzzleEnable shows the flash object, and Invoke hides it again
 * 0.05 seconds later.
 */
using UnityEngine;

public class MuzzleON : MonoBehaviour
{
    public GameObject ref_muzzleFlash;

    void Awake()
    {
        Singleton<GameController>.Instance.ref_MuzzleON = this;
    }

    public void MuzzleEnable()
    {
        ref_muzzleFlash.SetActive(true);
        Invoke("muzzleDisable", 0.05f);
    }

    void muzzleDisable()
    {
        ref_muzzleFlash.SetActive(false);
    }
}
