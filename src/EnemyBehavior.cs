using UnityEngine;

public class EnemyBehavior : MonoBehaviour
{
    // The street the enemy was spawned on.
    public int temp;
    public bool isStatic;
    public GameObject ref_bullet;

    public void forward_Fire()
    {
        Instantiate(ref_bullet, transform.position, transform.rotation);
    }
}
