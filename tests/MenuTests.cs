using Xunit;

// The menus, the store, ads and services, played from the host.
public class MenuTests
{
	[Fact]
	public void ANewPlayerGoesStraightIntoLevelOneAndAPlayerWithMoreLevelsSeesTheMenu()
	{
		// A player with no saved levels is sent straight into the play scene, with level 1
		// selected, within 0.1 s.
		using (Session game = new Session())
		{
			Assert.Contains("scene PlayScene 2", game.Run("wait 0.1\nshow"));
			Assert.Contains("SelectedLevel=1,", game.Run("show GameController"));
		}
		using (Session game = Session.Menu())
		{
			// After 1 s on the menu, the loading screen is gone and the menu panel is up.
			Assert.Contains("scene MainMenu", game.Run("wait 1\nshow"));
			Assert.True(game.IsActive("Menu"));
			Assert.False(game.IsActive("Loading"));
		}
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAndPanels()
	{
		using (Session game = Session.Menu())
		{
			// Escape or setScreen 0 returns to the menu before each next button, so every screen
			// is opened from the same starting place.
			game.Run("tap Menu ButtonClick Play");
			Assert.True(game.IsActive("Missions"));
			game.Run("key Escape\ntap Menu ButtonClick Settings");
			Assert.True(game.IsActive("Settings"));
			game.Run("tap ScreensHandler setScreen 0\ntap Menu ButtonClick StoreInApp");
			Assert.True(game.IsActive("StoreScreen"));
			game.Run("tap ScreensHandler setScreen 0\ntap Menu ButtonClick Exit");
			Assert.True(game.IsActive("Exit"));
			// After these taps, the menu and the three offer panels are all active at the same
			// time.
			game.Run("key Escape\ntap Menu ButtonClick WatchVideoOk\ntap ScreensHandler showDialySpin\ntap ScreensHandler showDialyBonus\ntap ScreensHandler showOffersPack");
			Assert.True(game.IsActive("Menu") && game.IsActive("DailySpin") && game.IsActive("DailyBonus") && game.IsActive("CoinsOffers"));
			// Rate opens the store page through OpenURL. The more-games press that follows opens
			// its own panel.
			Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.shooter", game.Run("tap Menu ratePressed\ntap Menu moreGamesPressed"));
			Assert.True(game.IsActive("MoreGames"));
			// The store is a separate scene, and Home brings MainMenu back. 0.1 s lets each scene
			// load.
			Assert.Contains("scene Store", game.Run("tap Menu ButtonClick Store\nwait 0.1\nshow"));
			Assert.Contains("scene MainMenu", game.Run("tap Store Home\nwait 0.1\nshow"));
			// The older menu's cross and settings buttons open two panels at once. One Escape
			// closes the exit panel, and a second Escape comes before the weapon store button
			// loads its scene.
			game.Run("wait 0.1\ntap OldMenu CrossPressed\ntap OldMenu settingPressed");
			Assert.True(game.IsActive("ExitUI") && game.IsActive("SettingsUI"));
			game.Run("key Escape");
			Assert.False(game.IsActive("ExitUI"));
			Assert.Contains("scene WeaponsUpgrade", game.Run("key Escape\ntap Menu ButtonClick weaponStore\nwait 0.1\nshow"));
		}
		// In a fresh menu session, the older menu's Play reaches the mission selection scene
		// within 0.2 s.
		using (Session game = Session.Menu())
			Assert.Contains("scene MissionSelection", game.Run("tap OldMenu Play\nwait 0.2\nshow"));
	}

	[Fact]
	public void LevelSelectionShowsTheLocksAndTheChosenLevelsReward()
	{
		using (Session game = Session.Menu("UnlockedLevels=2 TotalCoins=70"))
		{
			// With two levels unlocked, locks 1 and 2 are hidden and lock 3 stays. The saved 70
			// cash is shown on this screen.
			game.Run("tap ScreensHandler setScreen 2\nwait 0.1");
			Assert.Contains("text=70", game.Run("show LevelCoins"));
			Assert.False(game.IsActive("Lock1") || game.IsActive("Lock2"));
			Assert.True(game.IsActive("Lock3"));
			// Clicking level 2 highlights it, shows its reward of 200 and selects it. Back returns
			// to Missions and clears the highlight.
			game.Run("tap LevelSelection LevelClicked 2");
			Assert.True(game.IsActive("Highlight2") && game.IsActive("RewardPanel"));
			Assert.Contains("text=200", game.Run("show RewardText"));
			Assert.Contains("SelectedLevel=2,", game.Run("show GameController"));
			game.Run("tap LevelSelection BackClicked");
			Assert.True(game.IsActive("Missions"));
			Assert.False(game.IsActive("Highlight2"));
			// The store opened from level selection is the cash packs panel, and Escape from it
			// returns to level selection rather than to the menu.
			game.Run("tap ScreensHandler setScreen 2\ntap LevelSelection OpenStore");
			Assert.True(game.IsActive("CashPacks"));
			game.Run("key Escape");
			Assert.True(game.IsActive("LevelSelection"));
		}
	}

	[Fact]
	public void TheFirstStartOfALevelOffersTheDealAndTheNextLoadsTheLevel()
	{
		using (Session game = Session.Menu())
		{
			// The first start of level 1 shows the deal, saves DealStatus1 as 1 and stays in the
			// menu. The second start shows loading and then the play scene.
			game.Run("tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection LevelClicked 1\ntap LevelSelection startClicked");
			Assert.True(game.IsActive("Deal"));
			Assert.Equal("1", game.Saved("DealStatus1"));
			Assert.Contains("scene MainMenu", game.Run("wait 0.1\nshow"));
			game.Run("tap LevelSelection startClicked");
			Assert.True(game.IsActive("Loading"));
			Assert.Contains("scene PlayScene 2", game.Run("wait 0.1\nshow"));
		}
	}

	[Fact]
	public void TheDealsVideoPutsItsItemIntoTheInventory()
	{
		// This command list reaches level 1's deal, and both sessions below use it.
		string deal = "tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection LevelClicked 1\ntap LevelSelection startClicked";
		using (Session game = Session.Menu())
		{
			game.Run(deal);
			string offer = game.Run("show DealMessage");
			// The reward comes a step after the video: the deal is still up right after the tap,
			// and after 0.1 s the congratulation panel has replaced it.
			game.Run("tap LevelSelection WatchVideoo");
			Assert.True(game.IsActive("Deal"));
			game.Run("wait 0.1");
			Assert.False(game.IsActive("Deal"));
			Assert.True(game.IsActive("DealCongrats"));
			// The offered item is read from the deal message. A medikit fills MediPacks, armor
			// fills Missiles, and anything else fills AirStrikes, each saved as 1.
			string item = offer.Contains("MediKit") ? "MediPacks" : offer.Contains("Armor") ? "Missiles" : "AirStrikes";
			Assert.Equal("1", game.Saved(item));
		}
		using (Session game = new Session("UnlockedLevels=3"))
		{
			// With the video network's flag off before the menu loads, the deal stays open and
			// none of the three inventory keys is written.
			game.Run("set IntegrationManager IntegrationManager.hasUnityAds false\nwait 0.1\n" + deal + "\ntap LevelSelection WatchVideoo\nwait 0.1");
			Assert.True(game.IsActive("Deal"));
			// The ?? chain yields the first non-null value, so this holds only if all three keys
			// are missing.
			Assert.Null(game.Saved("MediPacks") ?? game.Saved("Missiles") ?? game.Saved("AirStrikes"));
		}
	}

	[Fact]
	public void FreeCashGivesFiftyOnceAnHourAndAHundredForAVideo()
	{
		using (Session game = Session.Menu("TotalCoins=10"))
		{
			// Button 0 pays 50 once, turning 10 into 60. A second claim after closing the message
			// shows the waiting panel with 59 minutes left and pays nothing.
			game.Run("tap ScreensHandler showOffersPack\ntap CoinsOffers BtnClicked 0\nwait 0.2");
			Assert.Contains("text=You have been awarded with 50 Dollars.", game.Run("show CongratsMessage"));
			Assert.Equal("60", game.Saved("TotalCoins"));
			game.Run("tap CoinsOffers disableCongratsPanel\nwait 0.1\ntap CoinsOffers BtnClicked 0\nwait 0.2");
			Assert.True(game.IsActive("MiniPanel"));
			// The doubled backslash makes the expected label contain a literal backslash-n, not a
			// line break.
			Assert.Contains("text=Collect in \\n59m:", game.Run("show TimeRemaining"));
			Assert.Equal("60", game.Saved("TotalCoins"));
			// Button 1 is the video claim, and it pays 100 even while button 0 is still waiting.
			game.Run("tap CoinsOffers disableCongratsPanel\ntap CoinsOffers BtnClicked 1\nwait 0.2");
			Assert.Equal("160", game.Saved("TotalCoins"));
			Assert.Contains("100 Dollars", game.Run("show CongratsMessage"));
		}
	}

	[Fact]
	public void InAppPurchasesAnswerUnpaidInTheProgram()
	{
		using (Session game = Session.Menu("TotalCoins=10"))
		{
			game.Run("tap Menu ButtonClick StoreInApp\nwait 0.1\ntap StoreScreen PurchasedCB cp_1\nwait 0.1");
			Assert.Contains("text=Purchase Failed", game.Run("show Canvas"));
			Assert.Equal("10", game.Saved("TotalCoins"));
			// Neither remove-ads route saves AddsBought while unpaid, and a further press of the
			// older menu's button still sends a purchase request to billing.
			game.Run("key Escape\ntap Menu PurchaseRemoveAds remove_ads\ntap OldMenu buyAddsPressed\nwait 0.1");
			Assert.Null(game.Saved("AddsBought"));
			Assert.Contains("Billing: purchase of remove_ads", game.Run("tap OldMenu buyAddsPressed"));
		}
	}

	[Fact]
	public void TheBannerShowsOnTheMenuAndEachPlacementTakesTheFirstReadyNetwork()
	{
		using (Session game = Session.Menu())
		{
			// The banner appears within 3.5 s on the menu. Each later placement is matched by the
			// network named in its expected line, so changing which network is ready first changes
			// these lines.
			Assert.Contains("AdMob: banner 1 shown", game.Run("wait 3.5"));
			Assert.Contains("Chartboost: showing an interstitial", game.Run("tap Menu settingPressed"));
			Assert.Contains("Unity Ads: showing a video", game.Run("tap IntegrationManager GamePausePanel"));
			Assert.Contains("Heyzap: showing an interstitial", game.Run("tap IntegrationManager SpecialAdsCalling"));
			Assert.Contains("Chartboost: showing more apps", game.Run("tap IntegrationManager ShowMoreGames"));
			// Starting a level hides the banner and shows an interstitial within the same command
			// list.
			string started = game.Run("tap ScreensHandler setScreen 2\nwait 0.1\ntap LevelSelection startClicked");
			Assert.Contains("AdMob: banner 1 hidden", started);
			Assert.Contains("AdMob: showing an interstitial", started);
		}
	}

	[Fact]
	public void AMenuVideoPaysCashAndShowsAPopup()
	{
		using (Session game = Session.Menu("TotalCoins=10"))
		{
			// A menu video pays 50 at once, turning 10 into 60, opens a reward popup, and leaves
			// no exception text in the canvas output.
			string shown = game.Run("tap Menu ButtonClick WatchVideo\nwait 0.1\nshow Canvas");
			Assert.Contains("text=Get your reward", shown);
			Assert.Equal("60", game.Saved("TotalCoins"));
			Assert.DoesNotContain("Exception", shown);
		}
	}

	[Fact]
	public void ScreensAndEventsReachTheAnalyticsClient()
	{
		using (Session game = new Session())
		{
			// A fresh level-1 session fails after 1 s. Within 3 s the tracking id, the menu screen
			// and a failed-level event for level 1 are all reported. The doubled space in the
			// event line is an empty field between separators.
			string played = game.Run("wait 1\ntap SceneController LevelFailedWindow\nwait 3");
			Assert.Contains("Analytics: tracking analytics-tracking", played);
			Assert.Contains("Analytics: screen MainMenu", played);
			Assert.Contains("Analytics: event LevelStatus1 / Failed /  / 1", played);
		}
	}

	[Fact]
	public void NotificationsAreScheduledAndALaunchFromOneShowsAPopup()
	{
		// Activating local notifications schedules one 3600 s ahead, with the game's free-cash
		// message.
		using (Session game = Session.Menu())
			Assert.Contains("Notification scheduled in 3600 s: Shooter: Your free cash is waiting.", game.Run("tap Menu ActivateLocalNotification"));
		using (Session game = new Session("UnlockedLevels=3"))
		{
			game.SetStandIn("AndroidNotificationManager", "launchNotificationId", 3);
			Assert.Contains("text=App was laucnhed with notification id: 3 (Local Notifications)", game.Run("wait 0.1\nshow Canvas"));
		}
	}

	[Fact]
	public void EachShareTypeReachesItsShareService()
	{
		using (Session game = Session.Menu())
		{
			// types and shares are parallel arrays: share type i must produce line i. The texture
			// type is expected to post its text without the "(with an image)" suffix.
			string[] types = { "Native_Text", "Native_ScreenShot", "Facebook_Text", "Facebook_ScreenShot", "Facebook_Texture", "WhatsApp", "Twitter_text", "Twitter_ScreenShot" };
			string[] shares = { "the share sheet: Shooter: Join the fight!", "the share sheet: Shooter: Join the fight! (with an image)", "Facebook: Join the fight!",
				"Facebook: Join the fight! (with an image)", "Facebook: Join the fight!", "WhatsApp: Join the fight!", "Twitter: Join the fight!", "Twitter: Join the fight! (with an image)" };
			// The trailing newline makes each match end exactly at the message, and 0.02 s lets a
			// share that finishes a little later reach the output.
			for (int i = 0; i < types.Length; i++)
				Assert.Contains("Share on " + shares[i] + "\n", game.Run("set IntegrationManager IntegrationManager.ShareType " + types[i] + "\ntap IntegrationManager Share\nwait 0.02"));
		}
	}

	[Fact]
	public void TheServicesStartWithTheGame()
	{
		using (Session game = new Session("UnlockedLevels=3"))
		{
			// 0.1 s after launch, every service's start line is present, including the billing
			// label on the canvas.
			string started = game.Run("wait 0.1\nshow Canvas");
			foreach (string service in new[] { "Analytics: tracking", "Unity Ads: initialized", "Heyzap: started", "Chartboost: started", "Game services: connecting", "text=Billing Initiated Success" })
				Assert.Contains(service, started);
		}
	}
}
