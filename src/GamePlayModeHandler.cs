using UnityEngine;

public class GamePlayModeHandler : MonoBehaviour
{
    [System.Serializable]
    public class LevelWaves
    {
        // Enemies in each wave, in order.
        public int[] enemies;
    }

    public EnemiesFactory.GameMode selectMode;
    [HideInInspector]
    public string selectedMode_is;
    public int enemyLimit;
    public bool enemyWaves_completed;
    public LevelWaves[] levels;
    public GameObject ref_enemy;
    public Transform[] ref_spawnPoints;
    int waveNo;

    void Awake()
    {
        Singleton<GameController>.Instance.gamePlayModeHandler = gameObject;
        selectedMode_is = selectMode.ToString();
    }

    /// <summary>
    /// Spawns the next wave of the 1-based level, spread over the spawn points.
    /// </summary>
    public void GenerateEnemy(int level)
    {
        int[] waves = levels[level - 1].enemies;
        enemyLimit = waves[waveNo];
        for (int i = 0; i < enemyLimit; i++)
        {
            Instantiate(ref_enemy, ref_spawnPoints[i % ref_spawnPoints.Length].position, Quaternion.identity);
        }
        waveNo++;
        enemyWaves_completed = waveNo >= waves.Length;
    }
}
