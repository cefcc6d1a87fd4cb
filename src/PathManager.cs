/*
 * Holds the checkpoints of one path, which WaypointHandler visits by index.
 */
using UnityEngine;

public class PathManager : MonoBehaviour
{
    public Transform[] ref_checkPoints;
}
