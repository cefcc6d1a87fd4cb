/*
 * Spawns the selected weapon's projectile at the launch point, facing its way, and destroys it two
 * seconds later.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    // 0 is the missile launcher and 1 the machine gun.
    public int CurrentWeapon;
    public GameObject[] ref_projectiles;
    public Transform ref_launchPoint;

    public void LaunchWeapon()
    {
        // CurrentWeapon must be a valid index into ref_projectiles.
        GameObject projectile = Instantiate(ref_projectiles[CurrentWeapon], ref_launchPoint.position, ref_launchPoint.rotation) as GameObject;
        Destroy(projectile, 2f);
    }
}
