/*
 * Drives the game's menus the way a player's taps would: each test sets up or loads a save, starts
 * the game, calls the handlers the buttons call, and advances time with Engine.RunSeconds or
 * RunFrames so that delayed screen changes happen before the asserts. ReturningPlayer only fills
 * in a save, so it must run before StartGame, which loads it; StartAsPlayer keeps that order. Play
 * chooses a level card, presses play and then sets the static coin counter, so the result screen
 * reads a score the test picked once ReportTimeOver ends the level. AtNorthernLevelSelect,
 * AtNorthernMarket and AtEventMap chain these helpers to reach a screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Cuisines, level select and start, result, market, settings, pause, back key and quit, and the Holi
/// event, from the first scene through the handlers a tap calls.
public class MenuTests : GameTest
{
	/// A returning player's save: the Northern levels won with these stars, the level after them
	/// played once, paneer and chicken on the plates, the tandoor in use, the menu, power-up and market
	/// tutorials seen, today's reward claimed. The start loads it and the home screen comes up with
	/// nothing over it.
	internal static void ReturningPlayer(params int[] northernStars)
	{
		// A fresh PlayerData is only filled in here; it reaches the game through the assignment to
		// meGameController.playerDaya further down.
		var save = new PlayerData();
		save.Init();
		// Index 0 is the Northern cuisine; the other cuisines keep their Init defaults.
		PlayerData.CuisineData northern = save.CuisinData[0];
		// Level numbers start at 1, so star i of the arguments goes to level i + 1: (3, 2) saves
		// level 1 with 3 stars and level 2 with 2.
		for (int i = 0; i < northernStars.Length; i++)
			northern.levels.Add(new PlayerData.Level { levelNumber = i + 1, levelStars = northernStars[i] });
		// One more than the levels won, so the next level counts as played once: (3, 2) gives 3.
		northern.totalLevelPlayed = northernStars.Length + 1;
		northern.rawItemIds.AddRange(new[] { 2, 3 });
		northern.listPIdsIntroduced.Add(1);
		northern.listUiTutorialID.AddRange(new[] { 2, 3, 10 });
		northern.isMainMenuTutorialFinished = northern.isPowerupSelectionTutorialFinished = true;
		// The claim time is stored as DateTime.ToBinary written as decimal text, set to now.
		PlayerPrefs.SetString("DailyRewardClaimTime", System.DateTime.Now.ToBinary().ToString());
		// The cuisine's star total is the sum of the arguments: (3, 2) gives 5.
		save.iCurrentStars[0] = northernStars.Sum();
		// This must happen before StartGame, or the start would not see this save; the test for
		// the fourth cuisine changes the save between the two calls.
		meGameController.playerDaya = save;
		// The cuisine played last is static and outlives the engine's reset.
		meGameController.CurrentCusine = EnumCusine.Northen;
	}

	/// <summary>
	/// An empty argument list gives no won Northern levels and totalLevelPlayed 1.
	/// </summary>
	void StartAsPlayer(params int[] northernStars)
	{
		// ReturningPlayer runs first so that StartGame loads its save; the 6 seconds let the home
		// screen finish coming up.
		ReturningPlayer(northernStars);
		StartGame(6f);
	}

	/// Levels 1 (3 stars) and 2 (2 stars) won, 3 played; the Northern card chosen, its kitchen loaded.
	void AtNorthernLevelSelect()
	{
		// 3 + 2 = 5 stars, with level 3 marked as played.
		StartAsPlayer(3, 2);
		Kitchen.Load();
	}

	static UILevelCard Card(int level)
	{
		// Cards are the children of the first day object in level order, so level n is child n −
		// 1; only levels on that first page can be reached this way.
		return Root.levelSelect.dayObjs[0].transform.GetChild(level - 1).GetComponent<UILevelCard>();
	}

	void Play(int level, int coins, int tips)
	{
		// Same call the card's tap makes; the half-second lets the pre-level screen open before
		// play is pressed.
		Root.levelSelect.OnLevelSelect(Card(level));
		Engine.RunSeconds(0.5f);
		Root.preLevelSelect.OnPlayButton();
		// The counter is set only after play and a second's wait, so the start of the level cannot
		// overwrite the test's score.
		Engine.RunSeconds(1f);
		// The level's coin counter is static too; a fresh start has it at 0.
		MeCoinCounter.resetCoins();
		// These coins and tips are what the result screen shows and what is added to the player's
		// coins.
		MeCoinCounter.IncrementCoinScore(coins);
		MeCoinCounter.IncrementTipsScore(tips);
	}

	static void Escape()
	{
		// One frame after the key press lets the back-key handlers see it once.
		Input.PressKey(KeyCode.Escape);
		Engine.RunFrames(1);
	}

	[Fact]
	public void LockedCuisineIsBoughtWithGemsOnlyWhenThePlayerHasEnough()
	{
		// No save set up: the new player's defaults, with 20 gems and 0 stars.
		StartGame(6f);
		Root.homeScreen.SelectCuisineButton();
		Engine.RunSeconds(1f);
		UICuisineScreen screen = Root.cuisineScreen;
		Assert.True(screen.root.activeSelf);
		// Southern needs 15 stars; 15 short gives 1 × 13 × 2 gems.
		Assert.Equal("26", screen.cardDetails[1].unlockGems.text);

		// The locked card's lock, with its gem cost, is what the player taps.
		screen.card[1].lockObject.GetComponent<Button>().onClick.Invoke();
		// The tap on the lock opens the unlock popup for that cuisine.
		Assert.Equal("SOUTHERN DELIGHT", Root.popups.unlockCuisinePopup.cuisineName.text);
		Root.popups.unlockCuisinePopup.OnUnlockButton();
		// 20 gems are fewer than the 26 needed, so the insufficient-gems popup opens, the gems
		// stay at 20 and the cuisine stays locked.
		Assert.True(Root.popups.uiinsufficienGems.root.activeSelf);
		Assert.Equal(20, Player._gems);
		Assert.False(Player.CuisinData[1].isCuisineIntroduced);

		// The insufficient-gems popup is closed before the second try.
		Root.popups.uiinsufficienGems.OnHide();
		Player._gems = 30;
		screen.card[1].lockObject.GetComponent<Button>().onClick.Invoke();
		Root.popups.unlockCuisinePopup.OnUnlockButton();
		Engine.RunSeconds(0.5f);
		// 30 − 26 = 4 gems remain after the unlock.
		Assert.Equal(4, Player._gems);
		Assert.True(Player.CuisinData[1].isCuisineIntroduced);
		Assert.False(Root.popups.unlockCuisinePopup.root.activeSelf);
		Assert.True(screen.card[1].btn.interactable);
		Assert.False(screen.card[1].lockObject.activeSelf);
	}

	[Fact]
	public void CuisineOpensFreeOnceTheStarsAreEarned()
	{
		// 5 × 3 = 15 stars, exactly what Southern asks for.
		StartAsPlayer(3, 3, 3, 3, 3);
		Root.homeScreen.SelectCuisineButton();
		Engine.RunSeconds(1f);

		UICuisineScreen screen = Root.cuisineScreen;
		// The card opens without spending gems (they stay at 20), while the third cuisine's card
		// stays locked.
		Assert.True(screen.card[1].btn.interactable);
		Assert.False(screen.card[1].lockObject.activeSelf);
		Assert.False(screen.card[2].btn.interactable);
		Assert.Equal(20, Player._gems);
	}

	[Fact]
	public void LevelSelectShowsStarsAndLocksAndPlayStartsTheChosenLevel()
	{
		AtNorthernLevelSelect();
		Assert.True(Root.levelSelect.root.activeSelf);
		// Lit stars per card follow the save: 3 and 2 for the won levels, none for level 3 (played
		// but not won) or for level 4.
		Assert.Equal(new[] { 3, 2, 0, 0 }, Enumerable.Range(1, 4).Select(l => Card(l).stars.Count(s => s.activeSelf)));
		// Level 3 can be chosen because totalLevelPlayed is 3; level 4 is beyond it and stays
		// locked.
		Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(l => Card(l).GetComponent<Button>().interactable));

		Root.levelSelect.OnLevelSelect(Card(3));
		Engine.RunSeconds(0.1f);
		Assert.True(Root.preLevelSelect.root.activeSelf);
		// The pre-level screen is at the top of the navigation stack, which is what the back key
		// closes.
		Assert.Same(Root.preLevelSelect.gameObject, Root.navigations.LastRoot);
		Assert.Equal(3, LevelConfigure.getInstance.currentLevel.levelNumber);
		// Level 3 asks for 4 + 4 dishes and offers the cooking boost from the start.
		Assert.Equal(8, LevelConfigure.getInstance.configuredItems.Count);
		Assert.Equal(EnumPowerUps.Cooking_Boost, Root.preLevelSelect.powerBlock.powerUpData.typePower);

		Root.preLevelSelect.OnPlayButton();
		// The supplies are taken when play is pressed, not when the level is chosen.
		Assert.Equal(40, Player._supplies);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
		// This is the first level started in this session.
		Assert.Equal(1, Root.preLevelSelect.LevelsPlayedInCurrentSession);
		Assert.True(Root.hud.ingameHud.root.activeSelf);
	}

	[Fact]
	public void TimeOverShowsTheWinAndSavesStarsAndCoinsThenNextOpensTheMarket()
	{
		AtNorthernLevelSelect();
		// Level 3 gives stars at 35, 70 and 100 coins.
		Play(3, 80, 10);
		// Coins are read before the level ends so that only the level's earnings are compared.
		int coins = Player._coins;
		meGameController.controller.ReportTimeOver();
		Engine.RunSeconds(1f);

		UIResultScreen result = Root.resultScreen;
		Assert.Equal(meGameController.GameState.End, meGameController.controller.gameState);
		Assert.True(result.root.activeSelf);
		Assert.True(result.gameWinObject.activeSelf);
		Assert.False(result.gameLoseObject.activeSelf);
		Assert.Equal("80", result.coinsEarned.text);
		Assert.Equal("10", result.tipsEarned.text);
		// The 80 coins earned are added to the player's coins; the tips are shown but not checked
		// against the coins.
		Assert.Equal(coins + 80, Player._coins);
		// 80 coins pass the 35 and 70 marks but not 100, so level 3 is saved with 2 stars.
		Assert.Equal(2, Player.CuisinData[0].levels.Single(l => l.levelNumber == 3).levelStars);
		Assert.Equal(3, Player.cuisine1MaxCompletedLevel);
		// The bar lights the two stars earned as it passes them.
		Engine.RunSeconds(3f);
		Assert.Equal(2, result.stars.Count(star => star.activeSelf));

		// After a won level 3, Next opens the market rather than the level select.
		result.OnNextButton();
		Engine.RunSeconds(0.5f);
		Assert.False(result.root.activeSelf);
		Assert.True(Root.market.root.activeSelf);
	}

	/// Next on the win that brings the stars for the fourth cuisine records that cuisine's unlock time,
	/// keeps the third's and opens the cuisine screen.
	[Fact]
	public void NextWhenTheFourthCuisineUnlocksRecordsItsOwnUnlockTime()
	{
		// 15 levels at 3 stars give 45 stars, and level 16 counts as played.
		ReturningPlayer(Enumerable.Repeat(3, 15).ToArray());
		// The second and third cuisines are already open, so this win can only unlock the fourth.
		Player.CuisinData[1].isCuisineIntroduced = Player.CuisinData[2].isCuisineIntroduced = true;
		StartGame(6f);
		Kitchen.Load();
		Play(12, 500, 0);
		meGameController.controller.ReportTimeOver();
		// Four seconds let the result screen finish before Next is pressed.
		Engine.RunSeconds(4f);
		Root.resultScreen.OnNextButton();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.cuisineScreen.root.activeSelf);
		// The third cuisine's unlock time is still the default value, that is, it was not written
		// by this Next.
		Assert.Equal(default(System.DateTime), Player.cuisineThreeUnlockedAtTime);
		Assert.NotEqual(default(System.DateTime), Player.cuisineFourUnlockedAtTime);
	}

	[Fact]
	public void ReplayWithFewerStarsKeepsTheBestAndRestartReopensThePreLevelScreen()
	{
		AtNorthernLevelSelect();
		// Level 2 (2 stars saved) gives one star at 25 coins.
		Play(2, 30, 0);
		meGameController.controller.ReportTimeOver();
		Engine.RunSeconds(1f);
		Assert.True(Root.resultScreen.gameWinObject.activeSelf);
		// The saved stars are kept at the higher value, 2, and are not lowered to 1.
		Assert.Equal(2, Player.CuisinData[0].levels.Single(l => l.levelNumber == 2).levelStars);

		Root.resultScreen.onRestartButtonPressed();
		Engine.RunSeconds(0.5f);
		Assert.False(Root.resultScreen.root.activeSelf);
		Assert.True(Root.preLevelSelect.root.activeSelf);
		// Restart clears the level's coin counter as well as closing the result screen.
		Assert.Equal(0, MeCoinCounter.getCurrentCoins());
	}

	void AtNorthernMarket()
	{
		// Four 3-star levels give 12 stars and totalLevelPlayed 5.
		StartAsPlayer(3, 3, 3, 3);
		Kitchen.Load();
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.market.root.activeSelf);
	}

	static UIUpgradeCard FoodCard(string name)
	{
		// Only active cards are searched; Single throws if no card or more than one card has that
		// name.
		return Root.market.FoodCards.Single(c => c.gameObject.activeSelf && c.txName.text == name);
	}

	[Fact]
	public void FoodUpgradeIsBoughtWithCoins()
	{
		AtNorthernMarket();
		Player._coins = 1000;
		UIUpgradeCard paneer = FoodCard("Paneer");
		// The first paneer level costs 250 coins.
		Assert.Equal("250", paneer.txCoinCost.text);

		paneer.OnUpgradeButton();
		// 1000 − 250 = 750; the card's upgrade level goes from 0 to 1.
		Assert.Equal(750, Player._coins);
		Assert.Equal(1, meGameController.controller.GetItemUpgrade(2).upgradeLevel);
		Assert.False(Root.popups.inSufficientCoinPopup.root.activeSelf);
		Engine.RunSeconds(1f);
		// After a second the card shows the price of the next level, 600.
		Assert.Equal("600", paneer.txCoinCost.text);
	}

	[Fact]
	public void CoinShortfallWithoutAVideoOffersGemsThatPayTheRest()
	{
		AtNorthernMarket();
		// No video to offer: the gems are.
		Application.internetReachability = NetworkReachability.NotReachable;
		UIUpgradeCard paneer = FoodCard("Paneer");
		paneer.OnUpgradeButton();

		UIInsufficientCoin popup = Root.popups.inSufficientCoinPopup;
		Assert.True(popup.root.activeSelf);
		Assert.Same(paneer, popup.uiUpgradeCard);
		// The player has 200 coins against a 250 price, so 50 coins are missing and the gem price
		// is 1.
		Assert.Equal(50, meGameController.controller.totalCoinDiffMarkt);
		Assert.Equal(1, meGameController.controller.gemCostMarket);
		Assert.True(popup.gemButton.activeSelf);
		// Opening the popup takes nothing: the coins stay at 200 and the upgrade level stays at 0.
		Assert.Equal(200, Player._coins);
		Assert.Equal(0, meGameController.controller.GetItemUpgrade(2).upgradeLevel);

		popup.OnGemButtonClicked();
		Assert.False(popup.root.activeSelf);
		// The gem payment spends all 200 coins and 1 gem (20 → 19) for the upgrade.
		Assert.Equal(0, Player._coins);
		Assert.Equal(19, Player._gems);
		Assert.Equal(1, meGameController.controller.GetItemUpgrade(2).upgradeLevel);
	}

	[Fact]
	public void ApplianceTabShowsTheAppliancesInUseAndSellsTheirLevels()
	{
		AtNorthernMarket();
		Player._coins = 1000;
		Root.market.applianceBtn.onClick.Invoke();
		// Only the appliances in use show, Drinks and Tandoor, in this order.
		Assert.Equal(new[] { "Drinks", "Tandoor" }, Root.market.AppliancesCards.Where(c => c.gameObject.activeSelf).Select(c => c.txName.text));
		UIUpgradeCard tandoor = Root.market.AppliancesCards[1];
		Assert.Equal("200", tandoor.txCoinCost.text);

		// Here the purchase goes through the card's button onClick, the same path a tap takes.
		tandoor.btButton.onClick.Invoke();
		// 1000 − 200 = 800 coins.
		Assert.Equal(800, Player._coins);
		Assert.Equal(1, meGameController.controller.GetApplianceUpgrade(1).upgradeLevel);
		Engine.RunSeconds(1f);
		Assert.Equal("500", tandoor.txCoinCost.text);
		// The next level's tandoor cooks at the level bought, a second faster.
		Root.market.OnClose();
		Engine.RunSeconds(1f);
		// Closing the market returns to the level select, so Play can choose level 3 again.
		Play(3, 0, 0);
		Assert.Equal(2, Object.FindObjectOfType<meTandoorStation>().defaultValue.processTime);
	}

	static bool[] TabsShown()
	{
		UIMarket market = Root.market;
		// The order is recommended, appliance, food, decor, and each assert below reads the array
		// in that order.
		return new[] { market.recommendedMarket, market.applianceMarket, market.foodMarket, market.decorMarket }.Select(tab => tab.activeSelf).ToArray();
	}

	[Fact]
	public void MarketOpensOnItsRecommendationsAndShowsEachChosenTabAloneWhenOpenedAgain()
	{
		AtNorthernMarket();
		UIMarket market = Root.market;
		// Only the recommended tab is shown on the first opening.
		Assert.Equal(new[] { true, false, false, false }, TabsShown());
		Assert.Equal(new[] { "Tandoor", "Paneer" }, market.RecommendedCards.Where(c => c.gameObject.activeSelf).Select(c => c.txName.text));
		market.OnClose();
		Engine.RunSeconds(0.5f);
		Assert.False(market.root.activeSelf);

		Root.levelSelect.OnMarket();
		Engine.RunSeconds(0.5f);
		// On the second opening each tab button shows its own tab and hides the other three.
		market.applianceBtn.onClick.Invoke();
		Assert.Equal(new[] { false, true, false, false }, TabsShown());
		market.foodbutn.onClick.Invoke();
		Assert.Equal(new[] { false, false, true, false }, TabsShown());
		market.decorbutn.onClick.Invoke();
		Assert.Equal(new[] { false, false, false, true }, TabsShown());
	}

	[Fact]
	public void ClosingTheMarketFarShortOfItsRecommendationsOffersCoins()
	{
		// No Northern levels won; only the Coastal levels below give the market something to
		// recommend.
		StartAsPlayer();
		PlayerData.CuisineData coastal = Player.CuisinData[2];
		coastal.isCuisineIntroduced = true;
		for (int i = 1; i <= 5; i++) coastal.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		// Card 3 is the Coastal kitchen, whose levels were just added.
		Kitchen.Load(3);
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(0.5f);
		// Tawa, fryer and red dip at 4000 coins each: 11800 more than the player has.
		Assert.Equal(3, Root.market.RecommendedCards.Count(c => c.gameObject.activeSelf));

		Root.market.OnClose();
		Engine.RunSeconds(0.5f);
		// Closing opens the coin offer over the market, which stays open behind it.
		Assert.True(Root.coinOffer.root.activeSelf);
		Assert.True(Root.coinOffer.coinOfferCards[0].gameObject.activeSelf);
		Assert.True(Root.market.root.activeSelf);
	}

	[Fact]
	public void EachCuisinesApplianceTabSellsTheAppliancesOfItsKitchen()
	{
		StartAsPlayer();
		// Cards 1 to 4 map to CuisinData indices 0 to 3.
		for (int card = 1; card <= 4; card++)
		{
			Player.CuisinData[card - 1].isCuisineIntroduced = true;
			Root.homeScreen.SelectCuisineButton();
			Engine.RunSeconds(1f);
			Kitchen.Load(card);
			// The distinct station IDs of the kitchen's appliance mapping, sorted, are what the
			// appliance tab should list.
			int[] stations = meSectionGeomatry.geomatry.kitchenController.ApplianceMapping.Select(duo => duo.StationID).Distinct().OrderBy(id => id).ToArray();
			// Marking every station as introduced makes each one eligible for a card.
			meGameController.CuisineInfo.listPIdsIntroduced.AddRange(stations);
			// Five levels played, so the market has something to show for this cuisine.
			meGameController.CuisineInfo.totalLevelPlayed = 5;
			// The market's cards are set as a level ends.
			Root.market.SetCuisineMarket();
			Root.levelSelect.OnMarket();
			Engine.RunSeconds(0.5f);
			Assert.Equal(stations, Root.market.AppliancesCards.Where(c => c.gameObject.activeSelf).Select(c => c.GetID()).OrderBy(id => id));
			Root.market.OnClose();
			Engine.RunSeconds(0.5f);
			// Two back presses leave this cuisine's screens before the next card is chosen.
			Escape();
			Escape();
		}
	}

	// The market once opened and closed, Next after a won level 3 opens it again on the food tab alone,
	// with its tutorial; the framed paneer card buys its first level, the tutorial ends and the back key closes the market.
	[Fact]
	public void NextAfterLevelThreeOpensTheMarketAgainOnTheFoodTutorialThatBuysThePaneer()
	{
		ReturningPlayer(3, 2);
		// Removing tutorial 3 marks the market tutorial as unseen, so it can run after this level.
		Player.CuisinData[0].listUiTutorialID.Remove(3);
		// Level 3 not played yet, as for a new player.
		Player.CuisinData[0].totalLevelPlayed = 2;
		StartGame(6f);
		Kitchen k = Kitchen.Load();
		// The market is opened and closed once before the level, as the test requires.
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(0.5f);
		Root.market.OnClose();
		Engine.RunSeconds(0.5f);
		Play(3, 80, 10);
		// The level's tap-and-hold tutorial: its customer held, the recipe closed.
		Engine.RunSeconds(6f);
		// Holding the waiting customer plays the tap-and-hold step; the recipe popup it opens is
		// closed below.
		k.Player.OnPress(k.Seat.getCustomer().gameObject);
		Engine.RunSeconds(3f);
		Root.popups.foodProcess.OnCloseButton();
		meGameController.controller.ReportTimeOver();
		// Four seconds let the result screen finish before Next.
		Engine.RunSeconds(4f);

		Root.resultScreen.OnNextButton();
		Engine.RunSeconds(1f);
		Assert.False(Root.resultScreen.root.activeSelf);
		Assert.Equal(new[] { false, false, true, false }, TabsShown());
		Assert.Equal("Open the food upgrades.", Root.tutorial.txDialog.text);

		// The tutorial advances on a pointer click, so the tap is sent as OnPointerClick rather
		// than onClick.Invoke.
		Root.market.foodbutn.OnPointerClick(null);
		Engine.RunSeconds(1f);
		Assert.Equal("Upgrade the paneer to earn more for it.", Root.tutorial.txDialog.text);
		// The tutorial's second object is the button it frames, and it must be the paneer card's
		// upgrade button.
		Button framed = Root.tutorial.arryObjects[1].GetComponent<Button>();
		Assert.Same(FoodCard("Paneer").btButton, framed);
		int coins = Player._coins;
		framed.OnPointerClick(null);
		// The tutorial's tap buys the first paneer level at 250 coins, the same price as a direct
		// purchase.
		Assert.Equal(coins - 250, Player._coins);
		Assert.Equal(1, meGameController.controller.GetItemUpgrade(2).upgradeLevel);
		// Tutorial 3 is recorded as seen again once the purchase is made.
		Assert.Contains(3, meGameController.CuisineInfo.listUiTutorialID);
		Engine.RunSeconds(1f);
		Assert.False(Root.tutorial.root.activeSelf);
		Escape();
		Engine.RunSeconds(1f);
		Assert.False(Root.market.root.activeSelf);
	}

	[Fact]
	public void SettingsMuteTheMusicShowCreditsAndOpenLinks()
	{
		StartAsPlayer();
		// A null URL makes it visible whether a link is opened and when.
		Application.lastOpenedURL = null;
		Root.homeScreen.OnSettingsButton();
		UISettingsPanel settings = Root.popups.settings;
		Assert.True(settings.root.activeSelf);

		settings.OnMusicClick();
		Assert.True(Player.isMusicDisabled);
		// The toggle shows its active state once the music is off.
		Assert.True(settings.toggleMusic.activeState.activeSelf);
		Assert.True(Root.globalAudio.Source.mute);
		settings.OnSFXClick();
		Assert.True(Player.isSFXDisabled);
		Assert.True(settings.toggleSFX.activeState.activeSelf);

		settings.OnCreditsButton();
		Assert.True(Root.credit.root.activeSelf);
		// The back key closes only the credits, and the settings stay open.
		Escape();
		Assert.False(Root.credit.root.activeSelf);
		Assert.True(settings.root.activeSelf);

		settings.OnFbButton();
		// The link is not opened at once but after a delay, within 0.2 seconds.
		Assert.Null(Application.lastOpenedURL);
		Engine.RunSeconds(0.2f);
		Assert.Equal("https://social.example/gamepage", Application.lastOpenedURL);
	}

	[Fact]
	public void SignOutThenSignInAgainFromSettings()
	{
		StartGame(6f);
		Root.homeScreen.OnSettingsButton();
		UISettingsPanel settings = Root.popups.settings;
		// The player starts signed in.
		Assert.True(meGpsController.instance.CheckUserLoggedIn());

		settings.OnGooglePlayButtonClick();
		Assert.True(settings.signOutPanel.activeSelf);
		// Confirming signs the player out straight away.
		settings.onSignOutYesButtonClick();
		Assert.False(meGpsController.instance.CheckUserLoggedIn());

		// Closing the panel and pressing the button again signs the player back in after a second.
		settings.onSignOutNoButtonClick();
		settings.OnGooglePlayButtonClick();
		Engine.RunSeconds(1f);
		Assert.True(meGpsController.instance.CheckUserLoggedIn());
	}

	[Fact]
	public void DataResetRestartsWithANewPlayerKeepingUnlimitedSupplies()
	{
		StartAsPlayer(3, 3);
		Player._coins = 999;
		// The unlimited-supplies purchase must survive the reset, unlike the coins and levels.
		Player.isUnlimitedLifePurchased = true;
		Root.homeScreen.OnSettingsButton();
		Root.popups.settings.onDataReset();
		Assert.True(Root.popups.settings.dataResetPanel.activeSelf);

		Root.popups.settings.onDataResetYesButtonClick();
		// The reset restarts the game; six seconds let the home screen come up.
		Engine.RunSeconds(6f);
		Assert.True(Root.homeScreen.root.activeSelf);
		// The new player's 200 coins replace the 999.
		Assert.Equal(200, Player._coins);
		Assert.Empty(Player.CuisinData[0].levels);
		Assert.True(Player.isUnlimitedLifePurchased);
		// After the restart there is exactly one game controller, not an extra one.
		Assert.Single(Object.FindObjectsOfType<meGameController>());
	}

	[Fact]
	public void BackKeyAndTheAppGoingToTheBackgroundPauseALevel()
	{
		AtNorthernLevelSelect();
		Play(2, 0, 0);
		// Four seconds let the level's clock start before the pause.
		Engine.RunSeconds(4f);
		Escape();
		Assert.True(Root.popups.pausemenu.menu.root.activeSelf);
		Assert.Equal(meGameController.GameState.Pause, meGameController.controller.gameState);
		Escape();
		Engine.RunSeconds(1f);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);

		// Engine.Pause(true) sends the app to the background, which pauses the level like the back
		// key does.
		Engine.Pause(true);
		Assert.True(Root.popups.pausemenu.menu.root.activeSelf);
		Assert.Equal(meGameController.GameState.Pause, meGameController.controller.gameState);
	}

	[Fact]
	public void QuittingFromPauseEndsTheLevelAsLost()
	{
		AtNorthernLevelSelect();
		Play(3, 80, 0);
		// The level's clock starts 4 s after play.
		Engine.RunSeconds(4f);
		int forceQuits = 0;
		// Counts force-quit events from here on, so only the quit below is counted.
		Events.onGameForceQuit += () => forceQuits++;

		Root.hud.onPauseButtonClicked();
		Assert.True(Root.popups.pausemenu.menu.root.activeSelf);
		// Pausing stops time; the time scale is 0 until the quit.
		Assert.Equal(0f, Time.timeScale);
		Root.popups.pausemenu.onCloseButtonClicked();
		// The warning popup opens after the pause menu closes, within 0.6 seconds.
		Engine.RunSeconds(0.6f);
		Assert.True(Root.popups.warning.root.activeSelf);

		// Confirming marks the quit as made in the middle of the level, sends one force-quit event
		// and restores the time scale to 1.
		Root.popups.warning.OnYesButton();
		Assert.True(Root.preLevelSelect.isGameQuitFromMiddle);
		Assert.Equal(1, forceQuits);
		Assert.Equal(1f, Time.timeScale);
		Engine.RunSeconds(0.7f);
		Assert.Equal(meGameController.GameState.End, meGameController.controller.gameState);
		// The quit level shows as lost even with 80 coins earned, enough for 2 stars in a finished
		// level 3.
		Assert.True(Root.resultScreen.gameLoseObject.activeSelf);
		Assert.False(Root.resultScreen.gameWinObject.activeSelf);
		Assert.False(Root.popups.warning.root.activeSelf);
		Assert.False(Root.popups.pausemenu.menu.root.activeSelf);
	}

	[Fact]
	public void BackKeyClosesOnlyThePreLevelScreen()
	{
		AtNorthernLevelSelect();
		// The pre-level screen is opened over the level select.
		Root.levelSelect.OnLevelSelect(Card(3));
		Engine.RunSeconds(0.5f);

		Escape();
		Engine.RunSeconds(0.5f);
		// Back closes the pre-level screen but not the level select under it.
		Assert.False(Root.preLevelSelect.root.activeSelf);
		Assert.True(Root.levelSelect.root.activeSelf);
	}

	[Fact]
	public void BackKeyOnTheHomeScreenAsksBeforeQuitting()
	{
		StartAsPlayer();
		// Quit requests are counted from here, so only this test's request is seen.
		int quits = Application.quitRequests;
		Escape();
		Assert.True(Root.gameQuitPanel.root.activeSelf);

		Root.gameQuitPanel.OnQuitGame();
		// The quit does not happen at once; it is requested once within 0.7 seconds.
		Assert.Equal(quits, Application.quitRequests);
		Engine.RunSeconds(0.7f);
		Assert.Equal(quits + 1, Application.quitRequests);
	}

	/// A player at the Northern level select taps the event button, with these event levels won before.
	void AtEventMap(int levelsWon)
	{
		AtNorthernLevelSelect();
		// The event's data is found through GetCuisineIndex rather than a fixed index.
		PlayerData.CuisineData holi = Player.CuisinData[Player.GetCuisineIndex(EnumCusine.SpecialEventCuisine)];
		// Event levels 1 to levelsWon are saved with 3 stars each.
		for (int i = 1; i <= levelsWon; i++) holi.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		// The event button must be visible at the Northern level select before it is tapped.
		Assert.True(Root.holiEventButton.activeSelf);
		Root.holiEventButton.GetComponent<Button>().onClick.Invoke();
		Engine.RunSeconds(1f);
	}

	[Fact]
	public void EventOpensFromTheLevelSelectAndTheBackKeyLeavesIt()
	{
		AtEventMap(0);
		// Entering the event switches the current cuisine and loads the event kitchen.
		Assert.Equal(EnumCusine.SpecialEventCuisine, meGameController.CurrentCusine);
		Assert.Equal("HoliKitchen", meSectionGeomatry.geomatry.name);
		Assert.True(Root.holiLevelSelect.root.activeSelf);
		Assert.False(Root.levelSelect.root.activeSelf);
		Assert.False(Root.holiEventButton.activeSelf);

		Escape();
		Engine.RunSeconds(1f);
		Assert.False(Root.holiLevelSelect.root.activeSelf);
		Assert.True(Root.homeScreen.root.activeSelf);
		// Leaving the event restores the Northern cuisine and kitchen and goes to the home screen.
		Assert.Equal(EnumCusine.Northen, meGameController.CurrentCusine);
		Assert.Equal("NorthernKitchen", meSectionGeomatry.geomatry.name);
	}

	[Fact]
	public void EventGiftAtLevelThreeIsClaimedOnTheMap()
	{
		// With three event levels won, the gift popup for level 3 is open when the map appears.
		AtEventMap(3);
		HoliRewardUnlockPopup gift = Root.popups.holiRewardPopup;
		Assert.True(Root.holiLevelSelect.root.activeSelf);
		Assert.True(gift.root.activeSelf);
		Assert.False(gift.claimButton.activeSelf);
		int coins = Player._coins;

		// The claim button appears only after about 2.3 seconds.
		Engine.RunSeconds(2.3f);
		Assert.True(gift.claimButton.activeSelf);
		Assert.Equal("20000", gift.reward1CoinTxt.text);
		gift.ClaimButton();
		Assert.False(gift.claimButton.activeSelf);
		Engine.RunSeconds(0.5f);
		Assert.Equal(coins + 20000, Player._coins);
		// The claimed status is saved as 3, and the level-3 gift on the map shows as claimed.
		Assert.Equal(3, PlayerPrefs.GetInt("HoliRewardStatus"));
		Assert.True(Root.holiLevelSelect.gift3Claimed.activeSelf);
		Assert.False(gift.root.activeSelf);
	}

	[Fact]
	public void EventInfoAndWarningPopupsCloseByTheBackKey()
	{
		AtEventMap(0);
		// The loop runs twice: with null it takes the info screen's root and opens it through
		// OnSettingsButton; with the warning popup it calls OnShow.
		foreach (UIBaseProperty popup in new UIBaseProperty[] { null, Root.popups.holiEventWarningPopup })
		{
			GameObject shown = popup == null ? Root.popups.holiEventInfoScreen.root : popup.root;
			if (popup == null) Root.popups.holiEventInfoScreen.OnSettingsButton(); else Root.popups.holiEventWarningPopup.OnShow();
			Assert.True(shown.activeSelf);
			Escape();
			Engine.RunSeconds(1f);
			// Each back press closes only the popup, and the event map stays open.
			Assert.False(shown.activeSelf);
			Assert.True(Root.holiLevelSelect.root.activeSelf);
		}
	}

	/// Plays the next event level from the map and ends it with these coins earned.
	static UIResultScreen PlayEventLevel(int coins)
	{
		// Plays the next event level from the map; the pre-level screen must be open before play
		// is pressed.
		Root.holiLevelSelect.OnPlayLevel();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.holiPreLevelSelect.root.activeSelf);
		Root.holiPreLevelSelect.OnPlayButton();
		Engine.RunSeconds(1f);
		// The counter is cleared and then set, so the result reads exactly the given coins.
		MeCoinCounter.resetCoins();
		MeCoinCounter.IncrementCoinScore(coins);
		meGameController.controller.ReportTimeOver();
		Engine.RunSeconds(3f);
		// An event level ends on the event's own result screen, never on the main one.
		Assert.True(Root.holiUIResultScreen.root.activeSelf);
		Assert.False(Root.resultScreen.root.activeSelf);
		return Root.holiUIResultScreen;
	}

	[Fact]
	public void WonEventLevelShowsNextBackToTheMap()
	{
		AtEventMap(0);
		UIResultScreen result = PlayEventLevel(500);
		// Eight seconds let the result finish until the Next button's animator gets its Pop
		// trigger.
		Engine.RunSeconds(8f);
		Assert.Contains("Pop", result.nextButtonObject.GetComponent<Animator>().triggers);
		result.OnNextButton();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.holiLevelSelect.root.activeSelf);
		Assert.False(Root.popups.holiStreakPopup.root.activeSelf);
		// The win saves exactly one event level, level 1, and no streak popup is shown.
		Assert.Equal(1, meGameController.CuisineInfo.levels.Single().levelNumber);
	}

	[Fact]
	public void LostEventLevelStartsTheEventAgain()
	{
		AtEventMap(0);
		UIResultScreen result = PlayEventLevel(0);
		// 0 coins make the level a loss.
		Assert.True(result.gameLoseObject.activeSelf);
		result.OnNextButton();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.holiLevelSelect.root.activeSelf);
		Assert.True(Root.popups.holiStreakPopup.root.activeSelf);
		// After the loss, Next shows the streak popup and clears every saved event level.
		Assert.Empty(meGameController.CuisineInfo.levels);
	}
}
