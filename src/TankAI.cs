using UnityEngine;

public class TankAI : MonoBehaviour
{
    // The street the tank was spawned on.
    public int temp;
    public Vector3 destination;

    public void setTarget()
    {
        destination = Singleton<GameController>.Instance.ref_sceneController.generateTankDest(temp);
    }
}
