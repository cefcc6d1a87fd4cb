using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    /// <summary>
    /// A soldier takes cover at the next hiding point of its street. Vehicles have no cover to take.
    /// </summary>
    public void alertSelf()
    {
        EnemyBehavior soldier = GetComponent<EnemyBehavior>();
        if (soldier != null)
        {
            transform.position = Singleton<GameController>.Instance.ref_sceneController.generateHidingPos(soldier.temp);
        }
    }
}
