/*
 * Reads the selected play mode from the sibling GamePlayModeHandler at start and stores this
 * instance on the GameController singleton. When checkEnemiesStatus is called, it runs the wave
 * loop for the Multiple mode. While the mode handler's enemy count is used up and waves remain, it
 * asks the handler for another wave. Once the count is used up and every wave is done, it opens
 * the level-clear window through GameStateManager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EnemiesFactory : MonoBehaviour {

    public enum GameMode
    {
        None = 0,
        Single,
        Multiple,
        TimeBase,
        Endless
    }

    /// <summary>
    /// Mode name as text, matched against the GameMode names in manageEnemies.
    /// </summary>
    string gameMode;

             // Use this for initialization
    void Start () {

        gameMode = GetComponent<GamePlayModeHandler>().selectedMode_is;

        manageEnemies(gameMode);
        // The GameController reference to this instance is set only when Start runs, after the
        // mode has been read.
        Singleton<GameController>.Instance.enemies_factory = this;

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void checkEnemiesStatus()
    {

        // Only the Multiple mode is handled, and the enum value is compared by its name as a
        // string, so any other mode makes this call do nothing.
        if (Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().selectMode.ToString().Equals(GameMode.Multiple.ToString()))
        {
            
            // With fewer than one enemy left and waves still outstanding, a new wave is generated
            // for the current level index.
            if (Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().enemyLimit < 1
                && !Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().enemyWaves_completed)
            {
                print("Current level is  "  + Singleton<GameController>.Instance.SelectedLevel);
                Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().GenerateEnemy(Singleton<GameController>.Instance.SelectedLevel);
            }

            // The values are read again after the possible GenerateEnemy call, so this check sees
            // any count or completion flag that generation changed.
            if (Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().enemyLimit<=0)
            {
               
                if (Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GamePlayModeHandler>().enemyWaves_completed)
                {
                    Singleton<GameController>.Instance.gamePlayModeHandler.GetComponent<GameStateManager>().LevelClearWindow();
                }
            }
            else
            {
            }
        }
    }

    void manageEnemies(string gameMode)
    {
        // Each mode name has its own case and unknown strings fall to default, but no case changes
        // any state.
        switch (gameMode)
        {
            case "None":
                
                break;
            case "Single":
                
                break;
            case "Multiple":

             break;

            case "TimeBase":
         

                break;

            case "Endless":
                
                    break;

            default:
                
                    break;

        }
    }

    

    
}
