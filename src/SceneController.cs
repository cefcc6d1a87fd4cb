/*
 * Runs one mission level: on Awake it picks a level from the mock indices or from the
 * GameController selection, activates it and loads the first world's spawn limits. Each
 * EnemyKilled call advances the kill counters. In wave worlds it spawns a new wave once enough
 * kills since the last wave reach the current threshold. When a world's enemy total is reached, it
 * loads the next world or schedules level completion. Spawn coroutines place enemies street by
 * street through the shared streetNO and enemyPerStreet, while the clear, fail and pause paths
 * build UI panels from Resources under the UI controller.
 */
using UnityEngine;
using System.Collections;
public class SceneController : MonoBehaviour
{
	public Transform ref_tankPointingPlayer;
	public GameObject ref_crosshair;
	public WeaponController ref_weaponController;
	public MissionOrganiser[] ref_missions;
	public bool isMock;
	/// <summary>
	/// Used to index ref_missions only when isMock is true; otherwise the GameController selection
	/// is used.
	/// </summary>
	public int levelNO,missionNO;
	[HideInInspector]
	public LevelOrganiser ref_currentLevel;
	
	[HideInInspector]
	public PathManager selectedPath;
	/// <summary>
	/// fakeCounter counts kills since the last wave and is reset by GenerateWave; enemyKilled
	/// counts kills in the current world and is reset by setworld_Parameters.
	/// </summary>
	int selectedLevel,selectedMission,current_world,totalLevel_iteration,fakeCounter,enemyKilled;
	public GameObject ref_World;
	public int tempKilled;
	public GameObject[] ref_objects,ref_animationObj;
	public bool isWaveAvailable,isWaveCompleted,isGameCompleted;
	int tank_limit,heli_limit,truck_limit,enemyAK47_limit,enemyRPG_limit,total_staticEnemies,total_enemies,totalWaves;
	int tank_counter,heli_counter,truck_counter,enemyAK47_counter,enemyRPG_counter,wave_counter;
	/// <summary>
	/// Kill thresholds between waves, indexed by gen_counter, which is clamped to the last entry so
	/// the final threshold repeats for later waves.
	/// </summary>
	int[] generate_after;
	int gen_counter;
	/// <summary>
	/// Round-robin cursors for the three generate*Pos methods, reset whenever a world starts.
	/// </summary>
	int pet_index,hiding_index,tankDest_index;
	public GameObject ref_tank,ref_heli,ref_truck,ref_enemyAk47,ref_enmeyRPG,ref_playerPosition;
	public Transform ref_LookAtPlayer;
	
	int gen_After;
	public AudioSource ref_heliAudioSource,ref_commonTruckSound;
	public TweenFOV ref_gunFieldOfView;
	public bool canZoom;
	int enemyPerStreet;
	int streetNO;
	public Transform ref_player_pos,ref_parentObj;
	public GameObject ref_playerObj;
	public GameObject ref_playerWeapons,ref_defaultWeapon;
	
	
	
	public GameObject[] ref_weapons;
	public Transform ref_FpsMain;
	public Vector3[] ref_rotation_Pts;
	public GameObject ref_Blast;
	public void enableWeapons()
	{
		foreach(GameObject obj_weapons in ref_weapons)
		{
			obj_weapons.SetActive(true);
		}
		changePlayerPOS();
	}
	
	
	/// <summary>
	/// Needs ref_currentLevel to be set first. Example: 10 static enemies, limits of 2 tanks, 0
	/// helis, 1 truck, 3 AK47 and 2 RPG, with total_wave 3, gives 10 + 8*3 = 34 enemies; without
	/// waves only the 10 static enemies count.
	/// </summary>
	void setworld_Parameters(int current_world)
	{
		enemyPerStreet=0;
		streetNO=0;
		enemyKilled=0;
		// The new world object is activated here; earlier worlds are not deactivated by this
		// method.
		ref_currentLevel.ref_level_Iterations[current_world].ref_world.SetActive(true);
		tank_limit=ref_currentLevel.ref_level_Iterations[current_world].tank_limit;
		heli_limit=ref_currentLevel.ref_level_Iterations[current_world].heli_limit;
		truck_limit=ref_currentLevel.ref_level_Iterations[current_world].truck_limit;
		enemyAK47_limit=ref_currentLevel.ref_level_Iterations[current_world].enemyAk47;
		enemyRPG_limit=ref_currentLevel.ref_level_Iterations[current_world].enemyRPG;
		
		total_staticEnemies=ref_currentLevel.ref_level_Iterations[current_world].total_staticEnemies;
		generate_after=ref_currentLevel.ref_level_Iterations[current_world].generate_After;

		isWaveAvailable =(ref_currentLevel.ref_level_Iterations[current_world].isWave==true)?
							true:false;
		totalWaves=(isWaveAvailable==true)?ref_currentLevel.ref_level_Iterations[current_world].total_wave:0;
		
		
		total_enemies=(isWaveAvailable==true)?total_staticEnemies+((tank_limit+ heli_limit+ truck_limit+ enemyAK47_limit+ enemyRPG_limit)* ref_currentLevel.ref_level_Iterations[current_world].total_wave):total_staticEnemies;
		
		// Replaces the level's points with this world's checkpoint points, which every spawn and
		// position method below indexes by streetNO.
		ref_currentLevel.ref_Points=ref_currentLevel.getcheckPostPoints(current_world);
		
		fakeCounter=0; pet_index=0;hiding_index=0; tankDest_index=0;
		gen_counter=0;
		Debug.Log("TOTAL ENEMEIS "+total_enemies+"current World"+current_world);
	}
	void setInitial()
	{
		canZoom=true;
		isGameCompleted=false;
		wave_counter=0;
		selectedLevel=Singleton<GameController>.Instance.SelectedLevel;
		selectedMission=Singleton<GameController>.Instance.SelectedMission;
		current_world=0;
		// The level must be chosen before genratePath and setworld_Parameters run, because both
		// read ref_currentLevel.
		ref_currentLevel= (isMock == true) ? ref_missions[missionNO].ref_levels[levelNO] :ref_missions[selectedMission].ref_levels[selectedLevel] ;
		
		ref_currentLevel.gameObject.SetActive(true);
		selectedPath=genratePath(ref_currentLevel.ref_paths);
		totalLevel_iteration=ref_currentLevel.ref_level_Iterations.Length;
		setworld_Parameters(current_world);
	}
	void Awake()
	{
		// Registers this controller on the GameController singleton, then builds the level state
		// during Awake, before any Start runs.
		Singleton<GameController>.Instance.ref_sceneController=this;
		setInitial();
		

	}
	void Start()
	{
		// Player placement is delayed by 3 seconds of scaled time.
		Invoke("changePlayerPOS",3f);
		
		if(Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.PlayInGameMusic();
		}
		Singleton<GameController>.Instance.sounds.gameStartSound();
	}
	
	
	
	
	
	public void changePlayerPOS()
	{
		// The position is set before reparenting, and assigning parent keeps the world position,
		// so the player ends up at ref_player_pos.
		ref_playerObj.transform.position=ref_player_pos.position;
		ref_playerObj.transform.parent=ref_parentObj;
	}
	public void manageGame()
	{
		
	}
	
	public void allowZoom()
	{
		// Each call flips the flag, so two calls restore the original state.
		canZoom=!canZoom;
	}
	public void zoomGun()
	{
		ref_gunFieldOfView.PlayForward();
		// The tween component is enabled again after choosing a direction so the FOV animation
		// actually runs; resetGunZoom does the same in reverse.
		ref_gunFieldOfView.enabled=true;
	}
	public void resetGunZoom()
	{
		ref_gunFieldOfView.PlayReverse();
		ref_gunFieldOfView.enabled=true;
	}
	
	
		
	public void EnemyKilled()
	{
		fakeCounter++;
		enemyKilled++;
		tempKilled++;
		// Without waves, the world ends once every static enemy has been killed.
		if(isWaveAvailable==false)
		{
			if(enemyKilled>=total_enemies)
			{
				Debug.Log("I AM HERE");
				// Moving past the last world schedules the final move after 3 s and GameComplete
				// after 5 s; otherwise the next world loads and the move happens after 4 s.
				current_world++;
				if(current_world<totalLevel_iteration)
				{
					setworld_Parameters(current_world);
					wave_counter=0;
					Invoke("move2NextDest",4f);
				}
				else
				{
					Invoke("move2NextDest",3f);
					Invoke("GameComplete",5f);
				}
			} //end Game Complete Checker
		}
		else if(isWaveAvailable==true)
		{
			
			
			// Example: with generate_after {4,6} and 2 waves, the first wave starts on the 4th
			// kill, then fakeCounter resets and the second wave starts 6 kills later; after that
			// wave_counter blocks any more waves.
			if(fakeCounter>=generate_after[gen_counter] && wave_counter < totalWaves)
			{
				Debug.Log("I AM GENERATING WAVE");
				GenerateWave();
			}
			// Both conditions must hold, so a world is not left while waves are still due.
			if(enemyKilled>=total_enemies && wave_counter >= totalWaves)
			{
				Debug.Log("I AM HERE");
				current_world++;
				if(current_world<totalLevel_iteration)
				{
					setworld_Parameters(current_world);
					wave_counter=0;
					Invoke("move2NextDest",4f);
				}
				else
				{
					Invoke("move2NextDest",3f);
					Invoke("GameComplete",5f);
				}
			} //end Game Complete Checker
		}
	}
	
	void GameComplete()
	{
		isGameCompleted=true;
		LevelClearWindow();
	}
	void move2NextDest()
	{
		
		Singleton<GameController>.Instance.ref_waypointHandler.move2nextCheckPoint();
		
	}
	
	
	//new methods for waveGenration
	void GenerateWave()
	{
		// Per-type counters are reset so each coroutine's check below caps spawns at the type's
		// limit for this wave.
		enemyAK47_counter=0;enemyRPG_counter=0;heli_counter=0;tank_counter=0;truck_counter=0;
		for(int i=0;i< enemyAK47_limit;i++)
		{
			StartCoroutine(g_Ak47_terrorist());	
		}
		for(int i=0;i< enemyRPG_limit;i++)
		{
			StartCoroutine(g_bazuka_terrorist());
		}
		for(int i=0;i< heli_limit;i++)
		{
			StartCoroutine(g_heli());
		}
		for(int i=0;i< tank_limit;i++)
		{
			StartCoroutine(g_Tank());
		}
		for(int i=0;i< truck_limit;i++)
		{
			StartCoroutine(g_truck());
		}
		fakeCounter=0;
		wave_counter++;
		gen_counter++;
		// Example: with 3 thresholds, gen_counter goes 1, 2, 2, 2…, so later waves reuse the last
		// threshold.
		if(gen_counter >=generate_after.Length)
		{
			gen_counter=generate_after.Length-1;
		}
	}
	
	
	PathManager genratePath(PathManager[] ref_paths)
	{
		// The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
		// chosen.
		return (ref_paths.Length >1)? ref_paths[(Random.Range(0,ref_paths.Length))] : ref_paths[0];
	}
	IEnumerator g_bazuka_terrorist()
	{
		// The integer overload gives a whole-second delay of 2 to 5.
		yield return new WaitForSeconds(Random.Range(2,6));
		if(enemyRPG_counter < enemyRPG_limit)
		{
			enemyRPG_counter++;
			// Must run before streetNO is read, so the spawn lands on the street that
			// checkNextStreet has just chosen.
			checkNextStreet();
			Transform instPos = ref_currentLevel.ref_Points[streetNO].ref_instPos[Random.Range(0,ref_currentLevel.ref_Points[streetNO].ref_instPos.Length)];
			GameObject s=Instantiate(ref_enmeyRPG,instPos.position,transform.rotation) as GameObject;
			// The street index is stored on the enemy, and alertSelf is called 0.2 s after
			// spawning.
			s.GetComponent<EnemyBehavior>().temp=streetNO;
			yield return new WaitForSeconds(0.2f);
			s.GetComponent<EnemyHealth>().alertSelf();
			
		}
		
	}
	void checkNextStreet()
	{
		// Example: with streetLimit 2, the counts on street 0 are 1 and 2; the third call sees 2,
		// moves to street 1 and counts 1 there. Moving past the last street wraps back to 0.
		if(enemyPerStreet == ref_currentLevel.ref_Points[streetNO].streetLimit)
		{
			enemyPerStreet=0;
			streetNO++;
			Debug.Log("Street ="+streetNO);
			if(streetNO>= ref_currentLevel.ref_Points.Length)
			{
				streetNO=0;
			}
		}
		enemyPerStreet++;
		Debug.Log("ALEX enemy no is "+enemyPerStreet);
		
	}
	IEnumerator g_Ak47_terrorist()
	{
		// AK47 enemies wait 3 to 6 seconds and are then placed the same way as RPG enemies.
		yield return new WaitForSeconds(Random.Range(3,7));
		if(enemyAK47_counter < enemyAK47_limit)
		{
			enemyAK47_counter++;
			checkNextStreet();
			Transform instPos=ref_currentLevel.ref_Points[streetNO].ref_instPos[Random.Range(0,ref_currentLevel.ref_Points[streetNO].ref_instPos.Length)];
			GameObject s=Instantiate(ref_enemyAk47,instPos.position,transform.rotation) as GameObject;
			s.GetComponent<EnemyBehavior>().temp=streetNO;
			yield return new WaitForSeconds(0.2f);
			s.GetComponent<EnemyHealth>().alertSelf();
			
		}
		
	}
	IEnumerator g_Tank()
	{
		yield return new WaitForSeconds(Random.Range(4,7));
		if(tank_counter < tank_limit)
		{
			tank_counter++;
			checkNextStreet();
			// Tanks spawn at the street's tank points and receive setTarget instead of alertSelf.
			Transform instPos=ref_currentLevel.ref_Points[streetNO].ref_tankInst[Random.Range(0,ref_currentLevel.ref_Points[streetNO].ref_tankInst.Length)];
			GameObject s=Instantiate(ref_tank,instPos.position,transform.rotation) as GameObject;
			s.GetComponent<TankAI>().temp=streetNO;
			yield return new WaitForSeconds(0.2f);
			s.GetComponent<TankAI>().setTarget();
			
		}
		
	}
	int pos=0;
	/// <summary>
	/// Starting from 0, this returns 1, 2, 3, 4, 5, 1, 2…; it never returns 0 or 6.
	/// </summary>
	public int heliPosNO()
	{
		pos++;
		if(pos>=6)
		{
			pos=1;
		}
		return pos;
	}
	IEnumerator g_heli()
	{
		// Helis and trucks wait a fixed 3 seconds, and their street index is not stored.
		yield return new WaitForSeconds(3);
		if(heli_counter < heli_limit)
		{
			heli_counter++;
			checkNextStreet();
			Transform instPos=ref_currentLevel.ref_Points[streetNO].ref_instPos[Random.Range(0,ref_currentLevel.ref_Points[streetNO].ref_instPos.Length)];
			GameObject s=Instantiate(ref_heli,instPos.position,transform.rotation) as GameObject;
			yield return new WaitForSeconds(0.2f);
			s.GetComponent<EnemyHealth>().alertSelf();
			
		}
		
	}
	IEnumerator g_truck()
	{
		yield return new WaitForSeconds(3);
		if(truck_counter < truck_limit)
		{
			truck_counter++;
			checkNextStreet();
			Transform instPos=ref_currentLevel.ref_Points[streetNO].ref_instPos[Random.Range(0,ref_currentLevel.ref_Points[streetNO].ref_instPos.Length)];
			GameObject s=Instantiate(ref_truck,instPos.position,transform.rotation) as GameObject;
			yield return new WaitForSeconds(0.2f);
			s.GetComponent<EnemyHealth>().alertSelf();
		}
		
	}
	
	//Generate Positions
	
	public Vector3 generatePetrolingPos()
	{
		// Uses the current streetNO, not a caller's street. An index at or past the array length
		// wraps to 0, so a 3-point street yields points 0, 1, 2, 0.
		Transform[] ref_temp=ref_currentLevel.ref_Points[streetNO].ref_petroling;
		pet_index= (pet_index >= ref_temp.Length)?0:pet_index;
		Vector3 pos=ref_temp[pet_index].position;
		pet_index++;
		return pos;
	}
	public Vector3 generateHidingPos(int tempStreet)
	{
		// One cursor is shared across streets, so if the caller's street has fewer hiding points
		// the cursor wraps to 0 early.
		Transform[] ref_temp=ref_currentLevel.ref_Points[tempStreet].ref_hiding;
		hiding_index =(hiding_index >= ref_temp.Length)?0:hiding_index;
		Vector3 pos=ref_temp[hiding_index].position;
		hiding_index++;
		return pos;
	}
	
	public Vector3 generateTankDest(int tempStreet)
	{
		// Walks the given street's tank destinations with the same wrap-then-advance rule as the
		// hiding points.
		Transform[] ref_temp=ref_currentLevel.ref_Points[tempStreet].ref_tankDest;
		tankDest_index=(tankDest_index >= ref_temp.Length)?0:tankDest_index;
		Vector3 pos=ref_temp[tankDest_index].position;
		tankDest_index++;
		return pos;
	}
	
	public void alertCheckPost()
	{
		// The alert is deferred by 0.1 s of scaled time.
		Invoke("AlertStaticEnemies",0.1f);
		
	}
	void AlertStaticEnemies()
	{
		
		// Reads the static enemies of the current world. Null entries, and objects with neither an
		// EnemyBehavior nor an EnemyHealth component, are skipped.
		GameObject[] ref_temp=ref_currentLevel.ref_level_Iterations[current_world].ref_staticEnemies;
		foreach(GameObject tempObj in ref_temp)
		{
			if(tempObj!=null && tempObj.GetComponent<EnemyBehavior>()!=null && tempObj.GetComponent<EnemyBehavior>().isStatic==true)
			{
				// Static behaviours fire forward; other enemies with health are alerted. Both
				// kinds are detached from their parent.
				tempObj.GetComponent<EnemyBehavior>().forward_Fire();
				tempObj.transform.parent=null;
			}
			
			else if(tempObj!=null && tempObj.GetComponent<EnemyHealth>()!=null)
			{
				Debug.Log("ENEMY NAME IS "+tempObj.name);
				tempObj.GetComponent<EnemyHealth>().alertSelf();
				tempObj.transform.parent=null;
			}
		}
		
	}
	
	public void setNextStreetIndex()
	{
		
	}
	public void LevelPauseWindow ()
	{
		StartCoroutine(PausePanel());
	}
	public void LevelFailedWindow()
	{
		
		
		UIStatus(false);
		StartCoroutine(GameOver());
	}
	
	public void LevelClearWindow ()
	{
		// Gameplay UI is hidden before the clear sequence starts.
		UIStatus(false);
		StartCoroutine(LevelClear());
	}
	
	
	
	
	//Coroutines
	IEnumerator PausePanel()
	{
		yield return new WaitForSeconds(0.1f);
		// The panel is added at childCount-3, so the two last children stay after it; time is
		// frozen only after the panel exists.
		if(gameObject!=null)
		{
			GameObject currentpanel = Instantiate(Resources.Load("GamePlayUI/pausePanel1")) as GameObject;
			
			currentpanel.transform.parent = Singleton<GameController>.Instance.ref_UIController.transform;
			
			currentpanel.transform.SetSiblingIndex(currentpanel.transform.parent.childCount-3);
			
			currentpanel.transform.localPosition = new Vector3(0,0,0);
			
			currentpanel.transform.localScale = new Vector3(1,1,1);
			
			Time.timeScale =0f;
			IntegrationManager.Instance.UpdateAnalytics("PausePanel");
		}
	}
	
	
	IEnumerator LevelClear()
	{
		// The end animations start after 1 s, and the panel follows 17 s later in scaled time.
		Invoke("enableAnimationsStuff",1f);
		yield return new WaitForSeconds(17f);
		
		
		
		print("Level Window must be there");
		ref_heliAudioSource.enabled=false;
		GameObject currentpanel = Instantiate(Resources.Load("GamePlayUI/LevelClearPanel1")) as GameObject;
		
		currentpanel.transform.parent = Singleton<GameController>.Instance.ref_UIController.transform;
		
		currentpanel.transform.SetSiblingIndex(currentpanel.transform.parent.childCount-2);
		
		currentpanel.transform.localPosition = new Vector3(0,0,0);
		
		currentpanel.transform.localScale = new Vector3(1,1,1);
		
		Singleton<GameController>.Instance.sounds.gameClearSound();
		// The next stage is unlocked only when the played level equals the unlocked count, so
		// replaying an earlier level unlocks nothing.
		if(Singleton<GameController>.Instance.SelectedLevel==Singleton<GameController>.Instance.unlockedLevels)
		{
			Singleton<GameController>.Instance.UnlockNextStage();
		}
		
		IntegrationManager.Instance.UpdateAnalytics("LevelStatus" + Singleton<GameController>.Instance.SelectedLevel, " Clear",string.Empty,Singleton<GameController>.Instance.SelectedLevel);
		if(PlayerPrefs.GetInt("RemoveAdsStatus", 0) ==0 )
		{
		}
		print ("LEVEL CLEAR");
		
	}
	
	IEnumerator GameOver()
	{
		// The voice plays first; after 2.5 s time is frozen and the failed panel is added two
		// places from the end.
		Singleton<GameController>.Instance.sounds.gameOverVoice();
		yield return new WaitForSeconds(2.5f);
	
		Time.timeScale =0f;
		GameObject currentpanel = Instantiate(Resources.Load("GamePlayUI/LevelFailedPanel1"))as GameObject;
		
		currentpanel.transform.parent = Singleton<GameController>.Instance.ref_UIController.transform;
		
		currentpanel.transform.SetSiblingIndex(currentpanel.transform.parent.childCount-2);
		
		currentpanel.transform.localPosition = new Vector3(0,0,0);
		currentpanel.transform.localScale = new Vector3(1,1,1);
		
		Singleton<GameController>.Instance.sounds.gameSEndSound();
		IntegrationManager.Instance.UpdateAnalytics("LevelStatus" + Singleton<GameController>.Instance.SelectedLevel, "Failed",string.Empty,Singleton<GameController>.Instance.SelectedLevel);
	}
	
	public void enableAnimationsStuff()
	{
		
		// The world is destroyed after 0.4 s; then the music is muted, the listed objects are
		// hidden and the animation objects are shown.
		Destroy (ref_World,0.4f);
		if(Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.GetComponent<AudioSource>().volume=0f;
		}
		
		foreach(GameObject ref_obj in ref_objects)
		{
			ref_obj.SetActive(false);
		}
		foreach(GameObject ref_animObj in ref_animationObj)
		{
			ref_animObj.SetActive(true);
		}
		
		Singleton<GameController>.Instance.sounds.gameClearVoice();
	}
	public void UIStatus(bool isActive)
	{
		// Sets every object in ref_UIList to the same active state.
		foreach(GameObject obj in ref_UIList)
		{
			obj.SetActive(isActive);
		}
	}
	public GameObject[] ref_UIList;
}
