/*
 * Fixes the counting, timing and branching rules beneath the level and menu tests: wave and stage
 * thresholds, spawn placement, unlocking, heat, tutorial missiles, deal and free-cash timing, ad
 * removal, purchases, rewarded videos, locked levels and the back key. It reuses LevelTests.Level,
 * LevelTests.Kill and Session.Menu. Count measures how often a log line appeared in one Run's
 * output, so each group of kills can be checked on its own.
 */
using System;
using System.Linq;
using Xunit;

// The rules, branches and error paths that play rests on.
public class RuleTests
{
	/// <summary>
	/// Splitting on part yields one more piece than there are occurrences, even when matches sit
	/// back to back. "abab" split on "ab" gives three empty pieces, so the count is 2; an empty
	/// text gives 0.
	/// </summary>
	static int Count(string text, string part)
	{
		return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
	}

	[Fact]
	public void WavesComeOnTheirKillThresholdsAndTheLastThresholdServesTheRemainingWaves()
	{
		using (Session game = LevelTests.Level())
		{
			// Each Run is counted separately: waves come on the 2nd, 5th and 8th kills, and the
			// eight kills after that, up to 16, bring none.
			const string wave = "I AM GENERATING WAVE";
			Assert.Equal(0, Count(game.Run(LevelTests.Kill(1)), wave));
			Assert.Equal(1, Count(game.Run(LevelTests.Kill(1)), wave));
			Assert.Equal(0, Count(game.Run(LevelTests.Kill(2)), wave));
			Assert.Equal(1, Count(game.Run(LevelTests.Kill(1)), wave));
			Assert.Equal(0, Count(game.Run(LevelTests.Kill(2)), wave));
			Assert.Equal(1, Count(game.Run(LevelTests.Kill(1)), wave));
			Assert.Equal(0, Count(game.Run(LevelTests.Kill(8)), wave));
		}
	}

	[Fact]
	public void SpawnsFillAStreetToItsLimitThenTheNextAndWrapAround()
	{
		using (Session game = LevelTests.Level())
		{
			// Two kills and 7 s bring the first wave of five. Three stand at a negative x and two
			// at an x starting with 1.
			string[] spawned = game.Run(LevelTests.Kill(2) + "\nwait 7\nshow").Split('\n')
				.Where(l => new[] { "Soldier", "Heli", "Truck", "Tank" }.Any(l.StartsWith)).ToArray();
			Assert.Equal(3, spawned.Count(l => l.Contains(" at (-")));
			Assert.Equal(2, spawned.Count(l => l.Contains(" at (1")));
		}
	}

	[Fact]
	public void AStageClearsOnItsStaticEnemiesPlusEveryWavesEnemies()
	{
		using (Session game = LevelTests.Level())
		{
			// Stage 1 needs 17 kills in all. Sixteen leave it up, and the 17th brings stage 2 at
			// once, without a wait.
			game.Run(LevelTests.Kill(16));
			Assert.False(game.IsActive("Stage2"));
			game.Run(LevelTests.Kill(1));
			Assert.True(game.IsActive("Stage2"));
		}
	}

	[Fact]
	public void ClearingALevelBelowTheHighestUnlocksNothing()
	{
		// DealStatus1=1 skips the deal, so the first start loads level 1. Clearing it with three
		// levels unlocked leaves UnlockedLevels at 3.
		using (Session game = Session.Menu("DealStatus1=1"))
		{
			game.Run("tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection LevelClicked 1\ntap LevelSelection startClicked\nwait 0.1");
			game.Run(LevelTests.Kill(19) + "\nwait 23");
			Assert.True(game.IsActive("LevelClearPanel"));
			Assert.Equal("3", game.Saved("UnlockedLevels"));
		}
	}

	[Fact]
	public void AnOverheatedGunStopsFiringTurnsRedAndSoundsEmptyOnce()
	{
		using (Session game = LevelTests.Level())
		{
			// 9 s of holding drops the heater to 0.02 in red and sets canHear to False, and 2.1 s
			// more without release fires nothing. After release the fill climbs to 0.29 in 0.75 s
			// while still red, then to 0.5 after another 0.6 s, in the warning colour.
			string hot = game.Run("tap Canvas OnPressedState\nwait 9\nshow Heater\nshow Sounds");
			Assert.Contains("color=RGBA(1.000, 0.000, 0.000, 1.000), fillAmount=0.02", hot);
			Assert.Contains("canHear=False", hot);
			Assert.DoesNotContain("\nBullet", game.Run("wait 2.1\nshow"));
			Assert.Contains("color=RGBA(1.000, 0.000, 0.000, 1.000), fillAmount=0.29", game.Run("tap Canvas OnReleaseState\nwait 0.75\nshow Heater"));
			Assert.Contains("color=RGBA(1.000, 0.920, 0.016, 1.000), fillAmount=0.5", game.Run("wait 0.6\nshow Heater"));
		}
	}

	[Fact]
	public void TutorialMissilesAreSpentBeforeBoughtOnesOnTheFirstThreeLevelsOnly()
	{
		// Two bought missiles on level 1 show as 5, so three free ones are added. The first three
		// shots leave AirStrikes at 2, and only the fourth draws on the saved count. Setting the
		// level to 4 and replaying keeps the count at 1, with no free missiles added.
		using (Session game = LevelTests.Level("AirStrikes=2"))
		{
			Assert.Contains("text=5", game.Run("show Missiles"));
			game.Run("tap Canvas consumeMissiles\ntap Canvas consumeMissiles\ntap Canvas consumeMissiles");
			Assert.Equal("2", game.Saved("AirStrikes"));
			game.Run("tap Canvas consumeMissiles");
			Assert.Equal("1", game.Saved("AirStrikes"));
			Assert.Contains("text=1", game.Run("show Missiles"));
			Assert.Contains("\nMissileShot", game.Run("show"));
			game.Run("set GameController GameController.SelectedLevel 4\ntap Canvas PauseClick\nwait 0.2\ntap PausePanel Replay\nwait 0.1");
			Assert.Contains("text=1", game.Run("show Missiles"));
		}
	}

	[Fact]
	public void TheDealIsOfferedOnceForEachLevel()
	{
		using (Session game = Session.Menu("DealStatus1=1"))
		{
			// With level 1's deal already seen, level 2 still shows its own deal and saves
			// DealStatus2. Level 1 then loads directly.
			game.Run("tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection LevelClicked 2\ntap LevelSelection startClicked");
			Assert.True(game.IsActive("Deal"));
			Assert.Equal("1", game.Saved("DealStatus2"));
			game.Run("tap LevelSelection LevelClicked 1\ntap LevelSelection startClicked");
			Assert.True(game.IsActive("Loading"));
		}
	}

	[Fact]
	public void TheHourlyCountdownOfFreeCashSurvivesARestart()
	{
		string claimed;
		using (Session game = Session.Menu())
		{
			// The claim saves NowDate. A fresh session seeded with it still shows 59 minutes left
			// and refuses a second claim, while a date 61 minutes back makes the offer ready and
			// pays 50. NowDate holds DateTime.ToBinary output, as the third session writes it.
			game.Run("tap ScreensHandler showOffersPack\ntap CoinsOffers BtnClicked 0\nwait 0.2\ntap CoinsOffers disableCongratsPanel");
			claimed = game.Saved("NowDate");
		}
		using (Session game = Session.Menu("TotalCoins=0 NowDate=" + claimed))
		{
			Assert.Contains("text=Collect in \\n59m:", game.Run("tap ScreensHandler showOffersPack\nwait 0.1\nshow TimeRemaining"));
			game.Run("tap CoinsOffers BtnClicked 0\nwait 0.2");
			Assert.True(game.IsActive("MiniPanel"));
			Assert.Contains("Come back in 59m", game.Run("show MiniMessage"));
			Assert.Equal("0", game.Saved("TotalCoins"));
		}
		using (Session game = Session.Menu("TotalCoins=0 NowDate=" + DateTime.Now.AddMinutes(-61).ToBinary()))
		{
			Assert.Contains("text=50 $", game.Run("tap ScreensHandler showOffersPack\nwait 0.1\nshow TimeRemaining"));
			game.Run("tap CoinsOffers BtnClicked 0\nwait 0.2");
			Assert.Equal("50", game.Saved("TotalCoins"));
		}
	}

	[Fact]
	public void BoughtAdRemovalSilencesEveryPlacement()
	{
		// Thirteen placements are sent as IntegrationManager taps. Without AddsBought each one
		// prints something containing "show", which also matches "shown" and "showing"; with
		// AddsBought=1 none does.
		string[] placements = { "EveryLoadingScreen", "GamePausePanel", "GameFailPanel", "GameCompletePanel", "MoreGameExitPanel", "ExitGamePanel",
			"ReplayButton", "HomeButton", "SettingsGamePanel", "SpecialAdsCalling", "SpecialStaticAds", "ShowMoreGames", "ShowBanner" };
		using (Session game = Session.Menu())
			foreach (string placement in placements)
				Assert.Contains("show", game.Run("tap IntegrationManager " + placement));
		using (Session game = Session.Menu("AddsBought=1"))
			foreach (string placement in placements)
				Assert.DoesNotContain("show", game.Run("tap IntegrationManager " + placement));
	}

	[Fact]
	public void APaidPurchaseIsCreditedOnceAndAnOwnedProductIsRefused()
	{
		using (Session game = Session.Menu("TotalCoins=10"))
		{
			game.SetStandIn("UM_InAppPurchaseManager", "answerPaid", true);
			game.Run("tap Menu ButtonClick StoreInApp\nwait 0.1\ntap StoreScreen PurchasedCB cp_1\nwait 0.1");
			Assert.Equal("2010", game.Saved("TotalCoins"));
			Assert.Contains("text=2010", game.Run("show StoreCoins"));
			game.Run("tap StoreScreen PurchasedCB cp_3\nwait 0.1");
			Assert.Equal("8010", game.Saved("TotalCoins"));
			game.Run("key Escape\ntap OldMenu buyAddsPressed\nwait 0.1");
			Assert.Equal("1", game.Saved("AddsBought"));
			Assert.Contains("text=You have already purchased this product: remove_ads (Inapp)", game.Run("tap Menu PurchaseRemoveAds remove_ads\nshow Canvas"));
		}
	}

	[Fact]
	public void RewardedVideosOfEveryNetworkPayCash()
	{
		using (Session game = Session.Menu("TotalCoins=0"))
		{
			// Each network's rewarded video pays 50: the menu video, the second network's video,
			// whose display callback is logged, and the special video, which also shows a
			// completion popup. With NeedPopup false both videos still pay, taking 150 to 250.
			game.Run("tap Menu ButtonClick WatchVideo\nwait 0.1");
			Assert.Equal("50", game.Saved("TotalCoins"));
			Assert.Contains("didDisplayRewardedVideo: Default", game.Run("tap IntegrationManager ShowChartBoost_RewardedVideo\nwait 0.1"));
			Assert.Equal("100", game.Saved("TotalCoins"));
			string special = game.Run("tap IntegrationManager SpecialRewardedAds\nwait 0.1\nshow Canvas");
			Assert.Equal("150", game.Saved("TotalCoins"));
			Assert.Contains("text=You have completed the video, collect your reward of (Heyzap)", special);
			game.Run("set IntegrationManager IntegrationManager.NeedPopup false\ntap Menu ButtonClick WatchVideo\nwait 0.1\ntap IntegrationManager SpecialRewardedAds\nwait 0.1");
			Assert.Equal("250", game.Saved("TotalCoins"));
		}
	}

	[Fact]
	public void ALockedLevelIgnoresItsClick()
	{
		using (Session game = Session.Menu("UnlockedLevels=2"))
		{
			// With two levels unlocked, level 3 is locked. Its click leaves no highlight or reward
			// panel, and SelectedLevel stays at 0.
			game.Run("tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection LevelClicked 3");
			Assert.False(game.IsActive("RewardPanel") || game.IsActive("Highlight3"));
			Assert.Contains("SelectedLevel=0,", game.Run("show GameController"));
		}
	}

	[Fact]
	public void TheBackKeyLeadsFromEachScreenToItsParent()
	{
		// parents[i] is the screen that Escape leads to from screen i: 2 leads to 1, 0 leads to 4,
		// and 5 stays on 5. The menu session is shared, but each step sets its own screen first,
		// so one step's result does not carry into the next.
		int[] parents = { 4, 0, 1, 0, 0, 5, 0, 0 };
		using (Session game = Session.Menu())
			for (int screen = 0; screen < parents.Length; screen++)
				Assert.Contains("screenId=" + parents[screen], game.Run("tap ScreensHandler setScreen " + screen + "\nkey Escape\nshow ScreensHandler"));
	}
}
