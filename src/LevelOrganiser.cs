using UnityEngine;

public class LevelOrganiser : MonoBehaviour
{
    /// <summary>
    /// One stage of the level: its world, its enemies and its streets.
    /// </summary>
    [System.Serializable]
    public class LevelIteration
    {
        public GameObject ref_world;
        public int tank_limit, heli_limit, truck_limit, enemyAk47, enemyRPG;
        public int total_staticEnemies;
        public int[] generate_After;
        public bool isWave;
        public int total_wave;
        public GameObject[] ref_staticEnemies;
        public CheckPostPoints[] ref_streets;
    }

    /// <summary>
    /// A street: where enemies appear, patrol, hide, and where tanks head.
    /// </summary>
    [System.Serializable]
    public class CheckPostPoints
    {
        public Transform[] ref_instPos, ref_tankInst, ref_petroling, ref_hiding, ref_tankDest;
        public int streetLimit;
    }

    public LevelIteration[] ref_level_Iterations;
    public PathManager[] ref_paths;
    [HideInInspector]
    public CheckPostPoints[] ref_Points;

    public CheckPostPoints[] getcheckPostPoints(int stage)
    {
        return ref_level_Iterations[stage].ref_streets;
    }
}
