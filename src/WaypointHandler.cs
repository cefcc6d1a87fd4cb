/*
 * Registers with GameController; each move2nextCheckPoint puts the player on the next checkpoint
 * of the scene's selected path, beginning with the first.
 */
using UnityEngine;

public class WaypointHandler : MonoBehaviour
{
    int checkPointNo;

    void Awake()
    {
        Singleton<GameController>.Instance.ref_waypointHandler = this;
    }

    public void move2nextCheckPoint()
    {
        SceneController sceneController = Singleton<GameController>.Instance.ref_sceneController;
        sceneController.ref_playerObj.transform.position = sceneController.selectedPath.ref_checkPoints[checkPointNo].position;
        checkPointNo++;
    }
}
