// The scenes and prefabs, built in code with each script's references wired as the editor would
// wire them. Art and sound are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register maps names to builders: each scene builder creates its objects directly, while each
/// prefab builder returns the object to use.
/// </summary>
public static class Scenes
{
	const int levelCount = 3;

	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("PlayScene 2", PlayScene);
		Engine.AddScene("Store", Store);
		Engine.AddScene("MissionSelection", Empty);
		Engine.AddScene("WeaponsUpgrade", Empty);
		// Two prefab names point to each of the three panel builders, so either name yields the
		// same panel.
		Engine.AddPrefab("GamePlayUI/pausePanel1", PausePanel);
		Engine.AddPrefab("GamePlayUI/pausePanel", PausePanel);
		Engine.AddPrefab("GamePlayUI/LevelClearPanel1", LevelClearPanel);
		Engine.AddPrefab("GamePlayUI/LevelClearPanel", LevelClearPanel);
		Engine.AddPrefab("GamePlayUI/LevelFailedPanel1", LevelFailedPanel);
		Engine.AddPrefab("GamePlayUI/gameOverPanel", LevelFailedPanel);
	}

	/// <summary>
	/// The parent is set before SetActive, so active sets only this object's own flag; a child of
	/// an inactive parent stays hidden either way.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Setting position after parenting places the point at world (x, 0, z), whatever the parent's
	/// transform.
	/// </summary>
	static Transform Point(string name, GameObject parent, float x, float z)
	{
		Transform point = Obj(name, parent).transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}

	/// <summary>
	/// Named clips show by name in the show command's output.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Every scene starts with a MainCamera object holding a Camera, then an empty Canvas that its
	/// UI hangs from.
	/// </summary>
	static GameObject Canvas()
	{
		Add<Camera>("MainCamera");
		return Obj("Canvas");
	}

	static void Empty() { Canvas(); }

	/// <summary>
	/// The menu: IntegrationManager settings, a SoundController, the screens under the canvas with
	/// their controllers, the coins offers panel and the older menu controller.
	/// </summary>
	static void MainMenu()
	{
		GameObject canvas = Canvas();
		IntegrationManager integration = Add<IntegrationManager>("IntegrationManager");
		// The chained assignments set all four flags on each line to true.
		integration.hasUnityAds = integration.hasGoogleMobileAds = integration.hasHeyzappAds = integration.hasChartboostAds = true;
		integration.hasLocalNotification = integration.hasAnalytics = integration.hasInappPurchases = integration.hasServices = true;
		integration.Settings = new[] { new IntegrationManager.myPlatform { AdmobBannerID = "admob-banner", AdmobInterstetialID = "admob-interstitial", AdmobRewardedVideoID = "admob-rewarded" } };
		integration.UnityAds_AndroidID = "unity-ads-game";
		integration.UnityAds_zoneID = "rewardedVideo";
		integration.HeyzappID = "heyzap-publisher";
		integration.AppID = "chartboost-app";
		integration.AppSignature = "chartboost-signature";
		integration.AnalyticsID = "analytics-tracking";
		integration.NeedPopup = true;
		integration.PopUpObj = Popup();
		integration.notificationmanager = new[] { new IntegrationManager.NotificationManager { Description = "Your free cash is waiting.", Seconds = 3600 } };
		integration.Description = "Join the fight!";
		// SoundController plays through the AudioSource on its own object, so both go on the same
		// one.
		SoundController sounds = Add<AudioSource>("SoundController").gameObject.AddComponent<SoundController>();
		sounds.buttonClick = Clip("Click");
		sounds.mainMenuMusic = Clip("MainMenuMusic");
		sounds.inGameMusic = Clip("InGameMusic");
		Add<StoreManager>("StoreManager");
		Add<OpenIABPurchaseHandler>("OpenIABPurchaseHandler");

		UIScreensHandler screens = Add<UIScreensHandler>("ScreensHandler", canvas);
		screens.allScreens = new List<GameObject>();
		// Eight screens, with only Menu active. Later code reads them by index: 0 Menu, 2
		// LevelSelection, 5 Loading, 6 StoreScreen, so reordering this list breaks that wiring.
		foreach (string screen in new[] { "Menu", "Missions", "LevelSelection", "Settings", "Exit", "Loading", "StoreScreen", "Reward" })
			screens.allScreens.Add(Obj(screen, canvas, screen == "Menu"));
		screens.ref_dailySpin = Obj("DailySpin", canvas, false);
		screens.ref_dailyBonous = Obj("DailyBonus", canvas, false);
		screens.InAppScreen = Obj("InApp", canvas, false);
		// Three inactive panels, InAppPanel0 to InAppPanel2, under the inactive InApp screen.
		for (int i = 0; i < 3; i++) Obj("InAppPanel" + i, screens.InAppScreen, false);

		GameObject menu = screens.allScreens[0];
		MainMenuUIController menuUI = menu.AddComponent<MainMenuUIController>();
		// The menu's click clip is the same AudioClip the SoundController plays.
		menuUI.clickClip = sounds.buttonClick;
		menuUI.removeAds = Obj("RemoveAds", menu);
		menuUI.moreGame = Obj("MoreGames", menu, false);
		menuUI.loading = screens.allScreens[5];
		menuUI.watchVdoBtn = Add<Image>("WatchVideoButton", menu);
		menuUI.coinsText = Add<Text>("MenuCoins", menu);
		menuUI.RateUsPopUp = Obj("RateUs", menu, false);
		menuUI.refDailySpin = screens.ref_dailySpin;
		menuUI.VideoUnAvailable = Obj("VideoUnAvailable", menu, false);

		LevelSelection(screens.allScreens[2]);
		GameObject store = screens.allScreens[6];
		StoreUI(store);

		// The offers panel starts inactive; its congrats and mini panels each get their message
		// Text right after they are created, through GetComponent.
		CoinsOffersPanel offers = Add<CoinsOffersPanel>("CoinsOffers", canvas, false);
		screens.ref_coinsOffers = offers.gameObject;
		offers.ref_timeRemaining = Add<Text>("TimeRemaining", offers.gameObject);
		offers.videoBtn = Add<Image>("OffersVideoButton", offers.gameObject);
		offers.ref_basicPackbtn = Add<Button>("BasicPack", offers.gameObject).gameObject;
		offers.ref_coinsParticles = Obj("CoinsParticles", offers.gameObject, false);
		offers.ref_congratesPanel = Add<CongratsPanel>("CongratsPanel", offers.gameObject, false).gameObject;
		offers.ref_congratesPanel.GetComponent<CongratsPanel>().ref_message = Add<Text>("CongratsMessage", offers.ref_congratesPanel);
		offers.ref_MiniPanel = Add<MiniPanel>("MiniPanel", offers.gameObject, false).gameObject;
		offers.ref_MiniPanel.GetComponent<MiniPanel>().ref_message = Add<Text>("MiniMessage", offers.ref_MiniPanel);
		offers.CoinSound = Clip("Coins");

		// A second menu controller, MainMenuUiController, also shares the daily spin and bonus
		// objects; its ExitUI carries the QuitUI tag.
		MainMenuUiController oldMenu = Add<MainMenuUiController>("OldMenu", canvas);
		oldMenu.adssObj = Obj("AdsButton", oldMenu.gameObject);
		oldMenu.ExitUI = Obj("ExitUI", oldMenu.gameObject, false);
		oldMenu.ExitUI.tag = "QuitUI";
		oldMenu.SettingsUI = Obj("SettingsUI", oldMenu.gameObject, false);
		oldMenu.StoreUI = Obj("StoreUI", oldMenu.gameObject, false);
		oldMenu.ref_dailySpin = screens.ref_dailySpin;
		oldMenu.ref_dailyBonous = screens.ref_dailyBonous;
	}

	/// <summary>
	/// Each level gets a LevelN button with an inactive HighlightN and an active LockN; stagesArray
	/// holds the locks, index 0 for level 1.
	/// </summary>
	static void LevelSelection(GameObject screen)
	{
		LevelSelectionUI levels = screen.AddComponent<LevelSelectionUI>();
		levels.coins = Add<Text>("LevelCoins", screen);
		levels.stagesArray = new GameObject[levelCount];
		levels.LevelsReward = new List<int>();
		for (int i = 0; i < levelCount; i++)
		{
			GameObject button = Obj("Level" + (i + 1), screen);
			Obj("Highlight" + (i + 1), button, false);
			levels.stagesArray[i] = Obj("Lock" + (i + 1), button);
			// Rewards rise by 100 a level: 100, 200 and 300 for levelCount 3.
			levels.LevelsReward.Add(100 * (i + 1));
		}
		levels.RewardPanel = Obj("RewardPanel", screen, false);
		levels.RewardText = Add<Text>("RewardText", levels.RewardPanel);
		levels.ShipsText = Add<Text>("ShipsText", levels.RewardPanel);
		levels.HeliText = Add<Text>("HeliText", levels.RewardPanel);
		levels.LevelUp = Obj("LevelUp", screen, false);
		levels.LevelFail = Obj("LevelFail", screen, false);

		// The deal panel lives on the same screen; its sprite array lists MediKit, Armor and
		// Missile in that order.
		DealPanel deal = screen.AddComponent<DealPanel>();
		deal.ref_DealPanel = Obj("Deal", screen, false);
		deal.ref_Title = Add<Text>("DealTitle", deal.ref_DealPanel);
		deal.ref_message = Add<Text>("DealMessage", deal.ref_DealPanel);
		deal.videoBtn = Add<Image>("DealVideoButton", deal.ref_DealPanel);
		deal.ref_CongratulatuoinPOP = Obj("DealCongrats", screen, false);
		deal.ref_inventory = Add<Image>("DealItem", deal.ref_CongratulatuoinPOP);
		deal.ref_inventoryMsg = Add<Text>("DealItemMessage", deal.ref_CongratulatuoinPOP);
		deal.ref_inventorySprites = new[] { "MediKit", "Armor", "Missile" }.Select(n => new Sprite { name = n }).ToArray();
		deal.CoinSound = Clip("Coins");
	}

	/// <summary>
	/// Shared by the menu's StoreScreen and the Store scene; StoreInAppUI gets the controller built
	/// here.
	/// </summary>
	static void StoreUI(GameObject store)
	{
		StoreUIController storeUI = store.AddComponent<StoreUIController>();
		storeUI.coinsText = Add<Text>("StoreCoins", store);
		storeUI.cashPanel = Obj("CashPacks", store, false);
		store.AddComponent<StoreInAppUI>().refStoreUI = storeUI;
	}

	/// <summary>
	/// The Store scene reuses StoreUI on a Store object under the canvas and adds a BaseUI.
	/// </summary>
	static void Store()
	{
		GameObject store = Obj("Store", Canvas());
		StoreUI(store);
		store.AddComponent<BaseUI>();
	}

	static GameObject Popup()
	{
		GenericPopUp popup = Add<GenericPopUp>("Popup");
		popup.ref_title = Add<Text>("PopupTitle", popup.gameObject);
		popup.ref_message = Add<Text>("PopupMessage", popup.gameObject);
		popup.ref_buttonText = Add<Text>("PopupButton", popup.gameObject);
		// The popup is built, then passed through Engine.Asset, and what that call returns is the
		// object handed to IntegrationManager.
		return Engine.Asset(popup.gameObject);
	}

	static GameObject PausePanel()
	{
		return Add<BaseUI>("PausePanel").gameObject;
	}

	static GameObject LevelClearPanel()
	{
		LevelCompleteUI panel = Add<LevelCompleteUI>("LevelClearPanel");
		panel.bonus = Add<Text>("Bonus", panel.gameObject);
		panel.enemiesKilled = Add<Text>("EnemiesKilled", panel.gameObject);
		panel.totalScore = Add<Text>("TotalScore", panel.gameObject);
		panel.videoBtn = Add<Image>("DoubleVideoButton", panel.gameObject);
		// The video button carries both an Image and a Button on one object.
		panel.videoBtn.gameObject.AddComponent<Button>();
		return panel.gameObject;
	}

	static GameObject LevelFailedPanel()
	{
		VideoToContinue panel = Add<VideoToContinue>("LevelFailedPanel");
		// The failed panel offers a video: a countdown slider under Countdown, and a ReviveButton
		// whose Button is also stored as ref_videoBtn.
		panel.isVideoOption = true;
		panel.ref_videoSlider = Add<Image>("CountdownSlider", Obj("Countdown", panel.gameObject));
		panel.videoBtn = Add<Image>("ReviveButton", panel.gameObject);
		panel.ref_videoBtn = panel.videoBtn.gameObject.AddComponent<Button>();
		return panel.gameObject;
	}

	static GameObject Prefab<T>(string name) where T : Component
	{
		// An object with component T, passed through Engine.Asset; its return value is the prefab.
		return Engine.Asset(Add<T>(name).gameObject);
	}

	static GameObject Soldier(string name, GameObject bullet)
	{
		GameObject soldier = Prefab<EnemyBehavior>(name);
		// Soldiers share the one bullet object; EnemyHealth sits beside EnemyBehavior because
		// alertSelf looks it up on the same object.
		soldier.GetComponent<EnemyBehavior>().ref_bullet = bullet;
		soldier.AddComponent<EnemyHealth>();
		return soldier;
	}

	static void PlayScene()
	{
		GameObject canvas = Canvas();
		// The zoom tween goes on the camera's object and starts disabled.
		TweenFOV zoom = Camera.main.gameObject.AddComponent<TweenFOV>();
		zoom.enabled = false;
		GameObject bullet = Obj("Bullet");
		// This bullet is shared: both soldier prefabs, each stage's static guard and the second
		// weapon projectile all refer to it.
		Engine.Asset(bullet);

		SceneController scene = Add<SceneController>("SceneController");
		GameObject world = scene.ref_World = Obj("World");
		scene.ref_playerObj = Obj("Player");
		scene.ref_playerObj.AddComponent<PlayerHealth>();
		Add<MuzzleON>("Muzzle", scene.ref_playerObj).ref_muzzleFlash = Obj("MuzzleFlash", scene.ref_playerObj, false);
		// The player starts at (0, 0, -10), behind the checkpoints at z 20 and 40.
		scene.ref_player_pos = Point("PlayerStart", world, 0, -10);
		scene.ref_parentObj = Obj("PlayerRig").transform;
		scene.ref_tank = Prefab<TankAI>("Tank");
		scene.ref_heli = Prefab<EnemyHealth>("Heli");
		scene.ref_truck = Prefab<EnemyHealth>("Truck");
		scene.ref_enemyAk47 = Soldier("SoldierAK47", bullet);
		scene.ref_enmeyRPG = Soldier("SoldierRPG", bullet);
		scene.ref_gunFieldOfView = zoom;
		scene.ref_heliAudioSource = Add<AudioSource>("HeliSound", scene.gameObject);
		scene.ref_commonTruckSound = Add<AudioSource>("TruckSound", scene.gameObject);
		scene.ref_objects = new[] { Obj("Gameplay", world) };
		scene.ref_animationObj = new[] { Obj("ClearAnimation", null, false) };

		// Weapons fire from their own transform on the player; projectile 0 is MissileShot and 1
		// is the shared bullet.
		WeaponController weapons = Add<WeaponController>("Weapons", scene.ref_playerObj);
		weapons.ref_launchPoint = weapons.transform;
		weapons.ref_projectiles = new[] { Engine.Asset(Obj("MissileShot")), bullet };
		scene.ref_weaponController = weapons;

		// The level object starts inactive with two stages: stage 1 is a wave stage of 3 waves
		// with generate_After {2, 3}, and stage 2 has no waves and every limit at 0.
		LevelOrganiser level = Add<LevelOrganiser>("Level", null, false);
		level.ref_level_Iterations = new[]
		{
			Stage(level.gameObject, 1, true, 3, new[] { 2, 3 }, bullet),
			Stage(level.gameObject, 2, false, 0, new int[0], bullet)
		};
		PathManager path = Add<PathManager>("Path", level.gameObject);
		// Two checkpoints in order along z, at 20 then 40, on the only path the level has.
		path.ref_checkPoints = new[] { Point("CheckPoint1", path.gameObject, 0, 20), Point("CheckPoint2", path.gameObject, 0, 40) };
		level.ref_paths = new[] { path };
		MissionOrganiser mission = Add<MissionOrganiser>("Mission");
		// SceneController indexes ref_levels by the 1-based SelectedLevel: every level plays this one.
		mission.ref_levels = Enumerable.Repeat(level, levelCount + 2).ToArray();
		scene.ref_missions = new[] { mission };

		UIController ui = canvas.AddComponent<UIController>();
		ui.ref_machineGunHeater = Add<Image>("Heater", canvas);
		ui.ref_missileGunLoader = Add<Image>("MissileLoader", canvas);
		ui.ref_healthText = Add<Text>("MediKits", canvas);
		ui.ref_armorText = Add<Text>("Armors", canvas);
		ui.ref_missilesText = Add<Text>("Missiles", canvas);
		ui.ref_outOfInventoryPOPUP = Obj("OutOfInventory", canvas, false);
		ui.ref_StoreRoot = Obj("StoreRoot", canvas, false);
		ui.ref_crosshair = scene.ref_crosshair = Obj("Crosshair", canvas);
		// ui and scene share the same weapons array; both weapons are children of the player.
		ui.ref_weaponsList = scene.ref_weapons = new[] { Obj("MachineGun", scene.ref_playerObj), Obj("MissileLauncher", scene.ref_playerObj) };
		foreach (GameObject gun in ui.ref_weaponsList)
		{
			gun.AddComponent<MeshRenderer>();
			gun.AddComponent<TweenRotation>().enabled = false;
		}
		// The machine gun starts selected: the launcher's renderer is disabled and its button
		// inactive.
		ui.ref_weaponsList[1].GetComponent<MeshRenderer>().enabled = false;
		ui.ref_weaponsBtns = new[] { Obj("MachineGunButton", canvas), Obj("MissileButton", canvas, false) };
		scene.ref_UIList = new[] { ui.ref_crosshair, ui.ref_weaponsBtns[0] };

		GameObject mode = Obj("GameMode");
		mode.AddComponent<GameStateManager>().playerController = scene.ref_playerObj;
		mode.AddComponent<EnemiesFactory>();
		GamePlayModeHandler waves = mode.AddComponent<GamePlayModeHandler>();
		// Enumerable.Repeat puts the same LevelWaves object in all four slots, so changing one
		// level's waves changes every level. GenerateEnemy(level) reads levels[level - 1], so
		// levels 1 to 4 spawn 2 enemies, then 3.
		waves.levels = Enumerable.Repeat(new GamePlayModeHandler.LevelWaves { enemies = new[] { 2, 3 } }, levelCount + 1).ToArray();
		waves.ref_enemy = scene.ref_enemyAk47;
		// Enemies take spawn points in turn by i % 2, so a wave of 3 uses Spawn1, Spawn2, Spawn1.
		waves.ref_spawnPoints = new[] { Point("Spawn1", world, -5, 30), Point("Spawn2", world, 5, 30) };

		Add<WaypointHandler>("WaypointHandler");
		// Sounds plays one-shots on the AudioSource of its own object.
		Sounds sounds = Add<AudioSource>("Sounds").gameObject.AddComponent<Sounds>();
		sounds.startSound = Clip("GameStart");
		sounds.clearSound = Clip("GameClear");
		sounds.endSound = Clip("GameEnd");
		sounds.overVoice = Clip("GameOverVoice");
		sounds.clearVoice = Clip("GameClearVoice");
		sounds.magzineEmpty = Clip("MagazineEmpty");
	}

	// A stage: its world with a static and an alerted enemy, and its streets. A wave stage sends
	// one enemy of every kind per wave.
	static LevelOrganiser.LevelIteration Stage(GameObject level, int no, bool isWave, int waves, int[] generateAfter, GameObject bullet)
	{
		// Each stage's world is an inactive child of the level, holding its two static enemies and
		// two streets.
		GameObject world = Obj("Stage" + no, level, false);
		GameObject guard = Obj("StaticEnemy" + no, world);
		// The guard is static and shoots the shared bullet; the sentry below gets neither.
		guard.AddComponent<EnemyBehavior>().isStatic = true;
		guard.GetComponent<EnemyBehavior>().ref_bullet = bullet;
		guard.AddComponent<EnemyHealth>();
		GameObject sentry = Obj("Sentry" + no, world);
		sentry.AddComponent<EnemyBehavior>();
		sentry.AddComponent<EnemyHealth>();
		// A wave stage allows one of each of the five enemy kinds; any other stage allows none.
		int kinds = isWave ? 1 : 0;
		return new LevelOrganiser.LevelIteration
		{
			ref_world = world,
			tank_limit = kinds, heli_limit = kinds, truck_limit = kinds, enemyAk47 = kinds, enemyRPG = kinds,
			total_staticEnemies = 2,
			generate_After = generateAfter,
			isWave = isWave,
			total_wave = waves,
			ref_staticEnemies = new[] { guard, sentry },
			ref_streets = new[] { Street(world, no + "A", -10), Street(world, no + "B", 10) }
		};
	}

	/// <summary>
	/// A street at x: spawn at z 50, tank spawn at 60, patrol at 40, two covers at 35 (at x and x +
	/// 2) and a tank stop at 30. Street(world, "1A", -10) puts Cover1A2 at (-8, 0, 35).
	/// </summary>
	static LevelOrganiser.CheckPostPoints Street(GameObject world, string name, float x)
	{
		GameObject street = Obj("Street" + name, world);
		return new LevelOrganiser.CheckPostPoints
		{
			ref_instPos = new[] { Point("Spawn" + name, street, x, 50) },
			ref_tankInst = new[] { Point("TankSpawn" + name, street, x, 60) },
			ref_petroling = new[] { Point("Patrol" + name, street, x, 40) },
			ref_hiding = new[] { Point("Cover" + name + "1", street, x, 35), Point("Cover" + name + "2", street, x + 2, 35) },
			ref_tankDest = new[] { Point("TankStop" + name, street, x, 30) },
			streetLimit = 2
		};
	}
}
