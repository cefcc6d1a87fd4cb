/*
 * Plays one level through Session's text commands, then checks what "show" and the saved
 * preferences report afterwards. Level starts a session and waits 0.1 s, so the scene is running
 * before a test taps anything. Kill builds enemy-killed taps, one command a line, so a count of
 * kills can go straight into Run. Each test owns its session in a using block, so kills, waits and
 * saved values carry over between Runs inside it and nowhere else. Waits add up: a wait of 2.5
 * after Level's 0.1 means 2.6 s of play.
 */
using System.Linq;
using Xunit;

// Levels played from the host; a new player starts in level 1.
public class LevelTests
{
	/// <summary>
	/// Kill(3) gives three identical tap lines joined by newlines, and Session.Run sends each as
	/// its own command, so three enemies die in turn. Kill(0) gives an empty string, which Run
	/// still sends as one blank command.
	/// </summary>
	public static string Kill(int enemies)
	{
		return string.Join("\n", Enumerable.Repeat("tap SceneController EnemyKilled", enemies));
	}

	/// <summary>
	/// RuleTests also starts its levels here. savedPrefs holds space-separated key=value pairs that
	/// Session writes one to a line before the host starts, so a test can begin with cash or
	/// inventory already saved. With no UnlockedLevels the host goes straight into level 1.
	/// </summary>
	public static Session Level(string savedPrefs = "")
	{
		Session game = new Session(savedPrefs);
		game.Run("wait 0.1");
		return game;
	}

	[Fact]
	public void TheLevelSetsUpItsFirstStageAndPlacesThePlayerAfterThreeSeconds()
	{
		using (Session game = new Session())
		{
			// The first 0.1 s already reports 17 enemies for the opening world, and RuleTests
			// expects stage 1 to clear on exactly the 17th kill.
			Assert.Contains("TOTAL ENEMEIS 17current World0", game.Run("wait 0.1"));
			Assert.True(game.IsActive("Stage1"));
			Assert.False(game.IsActive("Stage2"));
			Assert.Contains("clip=InGameMusic", game.Run("show SoundController"));
			// The player rig appears between 2.6 s and 3.2 s after start: it is absent after 0.1 +
			// 2.5 s and present after a further 0.6 s.
			Assert.DoesNotContain("Player at", game.Run("wait 2.5\nshow PlayerRig"));
			Assert.Contains("Player at (0.0, 0.0, -10.0)", game.Run("wait 0.6\nshow PlayerRig"));
		}
		using (Session game = Level())
		{
			// enableWeapons places the player at once, without the three-second wait.
			Assert.Contains("Player at (0.0, 0.0, -10.0)", game.Run("tap SceneController enableWeapons\nshow PlayerRig"));
		}
	}

	[Fact]
	public void KillsBringWavesThenTheNextStageThenTheLevelsEnd()
	{
		using (Session game = Level())
		{
			// Two kills and 7 s bring the first wave, after which five enemies of the four listed
			// kinds are in the scene.
			game.Run(Kill(2) + "\nwait 7");
			Assert.Equal(5, game.Run("show").Split('\n').Count(l => l.StartsWith("Soldier") || l.StartsWith("Heli") || l.StartsWith("Truck") || l.StartsWith("Tank")));
			// Fifteen more kills make 17, which clears stage 1. 4.1 s later stage 2 is up and the
			// player has moved to z 20.
			game.Run(Kill(15) + "\nwait 4.1");
			Assert.True(game.IsActive("Stage2"));
			Assert.Contains("Player at (0.0, 0.0, 20.0)", game.Run("show PlayerRig"));
			// Kill 18 leaves the level running, and kill 19 with 5.1 s ends it, so 19 kills
			// complete this level.
			Assert.Contains("isGameCompleted=False", game.Run(Kill(1) + "\nwait 6\nshow SceneController"));
			Assert.Contains("isGameCompleted=True", game.Run(Kill(1) + "\nwait 5.1\nshow SceneController"));
			// Once the level is complete, holding fire for 1 s leaves the heater full, so the gun
			// no longer heats.
			Assert.Contains("fillAmount=1", game.Run("tap Canvas OnPressedState\nwait 1\nshow Heater"));
		}
	}

	[Fact]
	public void TheCheckPostAlertFiresStaticEnemiesAndSendsTheOthersToCover()
	{
		using (Session game = Level())
		{
			// 0.2 s after the alert, the static enemies have fired and the sentry stands at its
			// cover point. The newlines around each expected name make it match a whole line.
			string shown = game.Run("tap SceneController alertCheckPost\nwait 0.2\nshow");
			Assert.Contains("\nBullet\n", shown);
			Assert.Contains("\nStaticEnemy1\n", shown);
			Assert.Contains("\nSentry1 at (-10.0, 0.0, 35.0)\n", shown);
		}
	}

	[Fact]
	public void TheMachineGunHeatsWhileHeldAndCoolsWhenReleased()
	{
		using (Session game = Level())
		{
			// After 3 s of holding fire, the heater has fallen from full to 0.65 and changed
			// colour, and bullets are in the scene. The fill drops as the gun heats.
			string held = game.Run("tap Canvas OnPressedState\nwait 3\nshow Heater\nshow");
			Assert.Contains("color=RGBA(1.000, 0.920, 0.016, 1.000), fillAmount=0.65", held);
			Assert.Contains("\nBullet\n", held);
			// Releasing for 3 s refills the heater to 1 and gives it a third colour.
			Assert.Contains("fillAmount=1", game.Run("tap Canvas OnReleaseState\nwait 3\nshow Heater"));
			Assert.Contains("color=RGBA(0.071, 0.678, 0.165, 1.000)", game.Run("show Heater"));
			// Zooming takes up to 1.1 s to narrow the camera to 30.
			Assert.Contains("fieldOfView=30", game.Run("tap SceneController zoomGun\nwait 1.1\nshow MainCamera"));
		}
	}

	[Fact]
	public void InventoryIsSpentFromTheStoreAndRunningOutPausesWithAPopup()
	{
		using (Session game = Level("MediPacks=1 Missiles=1"))
		{
			// Health 10 and armor 5 are set first, so both packs show a full restore to 100.
			game.Run("set Player PlayerHealth.health 10\nset Player PlayerHealth.armor 5\ntap Canvas consumeMediKit\ntap Canvas consumeArmor");
			Assert.Contains("health=100, armor=100", game.Run("show Player"));
			// Armor is drawn from the Missiles key, so using one medikit and one armor empties
			// both saved counts.
			Assert.Equal("0", game.Saved("MediPacks"));
			Assert.Equal("0", game.Saved("Missiles"));
			Assert.Contains("text=0", game.Run("show MediKits"));
			// Using a medikit with none left opens the out-of-inventory popup. 4.1 s into play
			// would have placed the player, so the player's absence shows the game is paused.
			game.Run("tap Canvas consumeMediKit\nwait 4");
			Assert.True(game.IsActive("OutOfInventory"));
			Assert.DoesNotContain("Player at", game.Run("show PlayerRig"));
			// Closing the popup resumes play, and 3 s covers the placement that was held back.
			game.Run("tap Canvas ExitPOPUP\nwait 3");
			Assert.False(game.IsActive("OutOfInventory"));
			Assert.Contains("Player at", game.Run("show PlayerRig"));
		}
	}

	[Fact]
	public void SwitchingWeaponsSwapsTheGunsAndTheirButtons()
	{
		using (Session game = Level())
		{
			// The first switch needs up to 1.1 s before the launcher's renderer and factor=1 show.
			// Switching back is checked without any wait.
			game.Run("tap Canvas switchWeapon\nwait 1.1");
			Assert.Contains("enabled=False", game.Run("show MachineGun"));
			Assert.Contains("MeshRenderer: enabled=True", game.Run("show MissileLauncher"));
			Assert.Contains("factor=1", game.Run("show MissileLauncher"));
			Assert.True(game.IsActive("MissileButton") && !game.IsActive("MachineGunButton"));
			game.Run("tap Canvas switchWeapon");
			Assert.Contains("MeshRenderer: enabled=True", game.Run("show MachineGun"));
			Assert.True(game.IsActive("MachineGunButton") && !game.IsActive("MissileButton"));
		}
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumeHomeOrReplay()
	{
		using (Session game = Level())
		{
			// 4 s of pause runs past the 3.2 s placement time, so a missing player shows that time
			// stopped.
			game.Run("tap Canvas PauseClick\nwait 4");
			Assert.True(game.IsActive("PausePanel"));
			Assert.DoesNotContain("Player at", game.Run("show PlayerRig"));
			// Resumee and Resume are separate handler names on the pause panel, and each is tapped
			// here.
			game.Run("tap PausePanel Resumee\nwait 0.1");
			Assert.False(game.IsActive("PausePanel"));
			Assert.Contains("Player at", game.Run("wait 3\nshow PlayerRig"));
			game.Run("tap Canvas PauseClick\nwait 0.2\ntap PausePanel Resume\nwait 0.1");
			Assert.False(game.IsActive("PausePanel"));
			// After a second pause and resume, exactly one Canvas line names PausePanel, so
			// opening the panel again does not add another one.
			Assert.Single(game.Run("show Canvas").Split('\n'), l => l.Contains("PausePanel"));
			// Replay restarts the level, and 3.2 s covers the placement delay again.
			game.Run("tap Canvas PauseClick\nwait 0.2\ntap PausePanel Replay\nwait 3.2");
			Assert.Contains("Player at", game.Run("show PlayerRig"));
			Assert.Contains("scene MainMenu", game.Run("tap Canvas PauseClick\nwait 0.2\ntap PausePanel Home\nwait 0.02\nshow"));
		}
	}

	[Fact]
	public void ClearingTheLevelPaysForKillsUnlocksTheNextAndNextGoesOn()
	{
		using (Session game = Level("TotalCoins=5"))
		{
			// With all 19 kills and 6 s, the clear animation is running but the panel is not yet
			// open.
			game.Run(Kill(19) + "\nwait 6");
			Assert.False(game.IsActive("LevelClearPanel"));
			Assert.True(game.IsActive("ClearAnimation"));
			// 17 s more, 23 s in all after the kills, bring the panel: 190 is shown, 5 + 190 = 195
			// is saved, and level 2 is unlocked.
			game.Run("wait 17");
			Assert.Contains("text=190", game.Run("show TotalScore"));
			Assert.Equal("195", game.Saved("TotalCoins"));
			Assert.Equal("2", game.Saved("UnlockedLevels"));
			// The doubled reward comes a step after the video tap. Right after the tap 190 still
			// shows; after 0.1 s it shows 380, the saved total is 675, and the double button can
			// no longer be pressed.
			Assert.Contains("text=190", game.Run("tap LevelClearPanel WatchVideoo\nshow TotalScore"));
			Assert.Contains("text=380", game.Run("wait 0.1\nshow TotalScore"));
			Assert.Equal("675", game.Saved("TotalCoins"));
			Assert.Contains("interactable=False", game.Run("show DoubleVideoButton"));
			// Next returns to the main menu with level 2 selected and level selection open.
			// startClicked is tapped twice because the first start of a level offers the deal
			// instead of loading.
			string next = game.Run("tap LevelClearPanel NextPressed\nwait 0.02\nshow");
			Assert.Contains("scene MainMenu", next);
			Assert.Contains("SelectedLevel=2,", next);
			Assert.True(game.IsActive("LevelSelection"));
			Assert.Contains("scene PlayScene 2", game.Run("tap LevelSelection startClicked\ntap LevelSelection startClicked\nwait 0.1\nshow"));
		}
		using (Session game = new Session())
		{
			// In a fresh session with one ad network's flag turned off before the first wait, the
			// video still doubles the reward to 380, so the doubling does not depend on that flag.
			game.Run("set IntegrationManager IntegrationManager.hasHeyzappAds false\nwait 0.1\n" + Kill(19) + "\nwait 23\ntap LevelClearPanel WatchVideoo\nwait 0.1");
			Assert.Contains("text=380", game.Run("show TotalScore"));
		}
	}

	[Fact]
	public void AFailedLevelOffersOneReviveForAVideoWhileItsCountdownRuns()
	{
		using (Session game = Level("TotalCoins=5"))
		{
			// Health is set to 0 after 3 s, then the failed window opens. 2.6 s later the panel
			// and its countdown are both up, and 0.1 s after that the slider is no longer full.
			game.Run("wait 3\nset Player PlayerHealth.health 0\ntap SceneController LevelFailedWindow\nwait 2.6");
			Assert.True(game.IsActive("LevelFailedPanel") && game.IsActive("Countdown"));
			Assert.DoesNotContain("fillAmount=1", game.Run("wait 0.1\nshow CountdownSlider"));
			// The revive comes a step after the video tap. Health is still 0 right after the tap
			// and 100 after 0.1 s, with crosshair and gun button back, currentChance saved as 1,
			// and 100 cash added to the 5.
			Assert.Contains("health=0", game.Run("tap LevelFailedPanel WatchVideoo\nshow Player"));
			string revived = game.Run("wait 0.1\nshow");
			Assert.DoesNotContain("LevelFailedPanel", revived);
			Assert.Contains("health=100", revived);
			Assert.True(game.IsActive("Crosshair") && game.IsActive("MachineGunButton"));
			Assert.Equal("1", game.Saved("currentChance"));
			Assert.Equal("105", game.Saved("TotalCoins"));
			Assert.DoesNotContain("Exception", revived);
			// A second failure opens the panel without the countdown, so only one revive is
			// offered.
			game.Run("tap SceneController LevelFailedWindow\nwait 2.6");
			Assert.True(game.IsActive("LevelFailedPanel"));
			Assert.False(game.IsActive("Countdown"));
		}
	}

	[Fact]
	public void TheReviveButtonIsDisabledOnceTheCountdownRunsOut()
	{
		using (Session game = Level())
		{
			// The revive button can still be pressed 5.8 s after the failed window and not at 6.0
			// s, so the countdown ends between the two.
			game.Run("tap SceneController LevelFailedWindow\nwait 2.6");
			Assert.Contains("interactable=True", game.Run("wait 3.2\nshow ReviveButton"));
			Assert.Contains("interactable=False", game.Run("wait 0.2\nshow ReviveButton"));
		}
	}

	[Fact]
	public void MultipleModeAsksForWavesThenOpensTheClearPanel()
	{
		using (Session game = Level())
		{
			// In Multiple mode, a check while enemies remain keeps the limit at 2 and the waves
			// not completed.
			game.Run("set GameMode GamePlayModeHandler.selectMode Multiple\ntap GameMode checkEnemiesStatus");
			Assert.Contains("enemyLimit=2, enemyWaves_completed=False", game.Run("show GameMode"));
			// Forcing the limit to 0 counts as the wave beaten: the limit rises to 3, waves are
			// marked completed and five SoldierAK47 enemies are spawned.
			game.Run("set GameMode GamePlayModeHandler.enemyLimit 0\ntap GameMode checkEnemiesStatus");
			Assert.Contains("enemyLimit=3, enemyWaves_completed=True", game.Run("show GameMode"));
			Assert.Equal(5, game.Run("show").Split('\n').Count(l => l.StartsWith("SoldierAK47")));
			// A third check at 0 opens the clear panel after 5.1 s and deactivates the player.
			// destroy_CurrentPanel brings the player back even with a wait of 0.
			game.Run("set GameMode GamePlayModeHandler.enemyLimit 0\ntap GameMode checkEnemiesStatus\nwait 5.1");
			Assert.True(game.IsActive("LevelClearPanel"));
			Assert.False(game.IsActive("Player"));
			game.Run("tap GameMode destroy_CurrentPanel\nwait 0");
			Assert.True(game.IsActive("Player"));
			game.Run("tap GameMode LevelPauseWindow\nwait 0.2");
			Assert.True(game.IsActive("PausePanel"));
			// The pause panel is closed and resumed before the failed window, so the failed panel
			// opens from running play.
			game.Run("tap GameMode destroy_CurrentPanel\ntap PausePanel Resume\ntap GameMode LevelFailedWindow\nwait 1.2");
			Assert.True(game.IsActive("LevelFailedPanel"));
		}
	}
}
