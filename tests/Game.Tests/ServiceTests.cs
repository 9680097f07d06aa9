/*
 * Checks the game's services: store products and packs, restore, rewarded and forced ads,
 * notifications, remote config and the cloud save. Each test starts the game, presses the UI
 * through Root and checks currencies, flags and HUD text. Store purchases are credited only after
 * UnityPurchasing.SetPaidForTest marks a product paid, so several tests press once unpaid and once
 * paid. The constructor resets the static state of the ad, notification and remote config fakes
 * and hooks the Unity log into log, and Dispose unhooks it before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Firebase.RemoteConfig;
using GoogleMobileAds.Api;
using Prime31;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// The services around the game: the store and its packs, restore, rewarded and forced ads,
/// notifications, remote config and the cloud save.
public class ServiceTests : GameTest, IDisposable
{
	/// <summary>
	/// This holds every Unity log message of the test, and the forced-ad test counts its "Ads ::
	/// forced ad shown" entries.
	/// </summary>
	readonly List<string> log = new List<string>();

	public ServiceTests()
	{
		// These are statics, so without clearing, a previous test's defaults, load failure or
		// notifications would carry into this one.
		FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object>());
		RewardBasedVideoAd.FailNextLoad = false;
		EtceteraAndroid.ScheduledNotifications.Clear();
		OneSignal.PostedNotifications.Clear();
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string text, string stackTrace, LogType type) { log.Add(text); }

	/// <summary>
	/// Without this, the static log event would keep calling OnLog on this finished test object and
	/// keep filling its list.
	/// </summary>
	public new void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		base.Dispose();
	}

	/// The title of the info popup while it is up.
	static string Popup { get { return Root.popups.infopopup.root.activeSelf ? Root.popups.infopopup.txHeader.text : null; } }

	/// <summary>
	/// Creates a bare GameObject carrying only T, used to fill a hand-built card's fields.
	/// </summary>
	static T Widget<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	// ---- 10. Shops, packs and offers ----

	[Fact]
	public void CoinOfferShowsPricesAndCreditsOnlyAPaidPurchase()
	{
		MenuTests.ReturningPlayer();
		StartGame();
		int coins = Player._coins;
		Root.coinOffer.CoinOffer().ShowCoinOffer(0);
		UICoinOfferCard card = Root.coinOffer.coinOfferCards[0];
		Assert.Equal("$0.99", card.txCostDiscounted.text);
		Assert.Equal("$1.99", card.txCostActual.text);
		Assert.Equal("+ 5000", card.description.text);

		// The first purchase is unpaid: no coins, no purchase counted, and the offer stays open.
		// The paid one adds the card's 5000 coins, counts one purchase and closes the offer.
		Root.coinOffer.PurchaseOffer();
		Engine.RunSeconds(0.5f);
		Assert.Equal(coins, Player._coins);
		Assert.Equal(0, Player.TotalIAPMade);
		Assert.True(Root.coinOffer.root.activeSelf);

		UnityPurchasing.SetPaidForTest("recommended_coin_offer_1");
		Root.coinOffer.PurchaseOffer();
		Engine.RunSeconds(0.5f);
		Assert.Equal(coins + 5000, Player._coins);
		Assert.Equal((coins + 5000).ToString(), Root.hud.worldHud.txCoins.text);
		Assert.Equal(1, Player.TotalIAPMade);
		Assert.False(Root.coinOffer.root.activeSelf);
	}

	/// Remote config sent no catalog (""): parsing it fails as in Unity, and the shop keeps the scene's.
	[Fact]
	public void HudCoinButtonOpensTheShopWithTheScenesCatalogWhenRemoteSentNone()
	{
		MenuTests.ReturningPlayer();
		StartGame();
		Root.hud.OnCoinButton();
		Assert.True(Root.iapData.root.activeSelf);
		Assert.True(Root.iapData.coinPanel.activeSelf);
		Assert.False(Root.iapData.gemsPanel.activeSelf);
		// The scene's catalog has 24 products, and product 2 sells for $4.99.
		Assert.Equal(24, Root.iapData.allProduct.products.Count);
		Assert.Equal("$4.99", Root.iapData.GetProductPrice(2));
		// Its cards, each a product with its price; a buy goes to the store, which answers unpaid.
		UIIapCard[] cards = Root.iapData.coinPanel.GetComponentsInChildren<UIIapCard>();
		Assert.Equal(6, cards.Length);
		Assert.Equal("$4.99", cards[2].iapPriceValue.text);
		Assert.Equal("6500", cards[2].coinCount2.text);
		int coins = Player._coins;
		// The store answers unpaid, so the click leaves the coins as they were.
		cards[2].GetComponent<Button>().onClick.Invoke();
		Assert.Equal(coins, Player._coins);
		Root.homeScreen.PackButton();
		UIIapCard pack = Root.iapData.packPanel.GetComponentsInChildren<UIIapCard>()[1];
		Assert.Equal("$9.99", pack.iapPriceValue.text);
		// The pack panel's second card costs $9.99, and its second currency line reads 250.
		Assert.Equal("250", pack.packCardSpecific[0].setOf_3_CurrencyText[1].text);
	}

	[Fact]
	public void StarterPackShowsItsRewardsAndClosesTheComboShopOncePaid()
	{
		StartGame();
		Root.comboShop.ComboShop().ShowComboShop();
		UIComboCard card = Root.comboCard;
		Assert.Equal("$1.99", card.buyText.text);
		Assert.Equal("5000", card.coinText.text);
		Assert.Equal("50", card.supplyText.text);
		int coins = Player._coins, supplies = Player._supplies;

		// Once paid, the starter pack adds 5000 coins and 50 supplies, marks combo 1 bought and
		// closes the combo shop.
		UnityPurchasing.SetPaidForTest("combo_1");
		card.OnPurchaseButtonPress();
		Engine.RunSeconds(0.5f);
		Assert.Equal(coins + 5000, Player._coins);
		Assert.Equal(supplies + 50, Player._supplies);
		Assert.True(Player.isCombo1Purchased);
		Assert.False(Root.comboShop.root.activeSelf);
	}

	/// A supplies reward of 0 is the unlimited pack; bought in the supply shop it shows no restore toast.
	[Fact]
	public void UnlimitedSuppliesBoughtInTheSupplyShopEndTheSupplyCount()
	{
		MenuTests.ReturningPlayer();
		StartGame();
		Root.hud.OnSupplyClick();
		Assert.True(Root.iapData.supplyPanel.activeSelf);
		UnityPurchasing.SetPaidForTest("supplies_unlimited");
		// With supplies_unlimited paid, pressing card 15 empties the supply text and shows the
		// unlimited icon in its place.
		Root.iapData.OnPurchaseButtonClicked(15);

		Assert.True(Player.isUnlimitedLifePurchased);
		Assert.Equal("", Root.hud.worldHud.txSupplies.text);
		Assert.True(Root.hud.worldHud.unlimitedSupplyIcon.activeSelf);
		Assert.False(Root.popups.restoreToast.root.activeSelf);
	}

	[Fact]
	public void SuppliesPopupAndSpecialOfferBuyTheirProducts()
	{
		StartGame();
		int coins = Player._coins, gems = Player._gems, supplies = Player._supplies;
		UnityPurchasing.SetPaidForTest("supplies_pack_1");
		// The first card buys the 25-supply pack.
		Root.popups.outofSupplies.OnFirstCardSelected();
		Assert.Equal(supplies + 25, Player._supplies);

		UnityPurchasing.SetPaidForTest("combo_Diwali_Starter");
		// The special offer adds 10000 coins, 200 gems and 100 supplies; with the pack bought
		// before it, supplies are up 25 + 100 = 125.
		Root.popups.specialOff.onBuyNowButtonClicked();
		Assert.Equal(coins + 10000, Player._coins);
		Assert.Equal(gems + 200, Player._gems);
		Assert.Equal(supplies + 125, Player._supplies);
	}

	/// The older shop's products are not in the catalog: the store answers to the card that sells them.
	[Fact]
	public void OlderShopCardBuysTheBasketUpgrade()
	{
		StartGame();
		// The card is built by hand, with only the fields that SetShopCard and the purchase use.
		GameObject go = new GameObject("BasketCard");
		UIShopCard card = go.AddComponent<UIShopCard>();
		card.root = go;
		card.txCost = Widget<Text>("Cost");
		card.txPurchasePoints = Widget<Text>("Points");
		card.imIcon = Widget<Image>("Icon");
		card.SetShopCard(UIShopCard.ShopCurrencyType.SUPPLY, new UIShop.ShopCardData { productID = products.supplies_basket_upgrade, productPrice = "$2.99", productDescription = "Bigger basket" });
		Assert.Equal("$2.99", card.txCost.text);

		// Unpaid, the press changes nothing. Paid, it marks the basket upgrade, raises the supply
		// cap to MaxSupplyCapping and sets supplies to 100.
		card.OnPurchaseButtonPress();
		Assert.False(Player.isBaskedUpgradePurchased);

		UnityPurchasing.SetPaidForTest("supplies_basket_upgrade");
		card.OnPurchaseButtonPress();
		Assert.True(Player.isBaskedUpgradePurchased);
		Assert.Equal(meGameController.controller.MaxSupplyCapping, Player.supplyMaxAmount);
		Assert.Equal(100, Player._supplies);
	}

	// ---- 11. Restore purchases ----

	[Fact]
	public void RestorePurchasesAnswersByPlatformAndNeedsAConnection()
	{
		StartGame();
		// Each answer depends on the state set before it: the default platform answers "Restore
		// Complete" and iPhone "Purchases Restored", while with no network "No Internet" wins over
		// the platform's answer.
		Root.popups.settings.RestorePurchaseButton();
		Assert.Equal("Restore Complete", Popup);

		Application.platform = RuntimePlatform.IPhonePlayer;
		Root.popups.settings.RestorePurchaseButton();
		Assert.Equal("Purchases Restored", Popup);

		Application.internetReachability = NetworkReachability.NotReachable;
		Root.popups.settings.RestorePurchaseButton();
		Assert.Equal("No Internet", Popup);
	}

	/// Unlimited supplies reported by the store outside the supply shop (a restored purchase) shows the toast.
	[Fact]
	public void UnlimitedSuppliesArrivingOutsideTheShopShowTheRestoreToast()
	{
		StartGame();
		UnityPurchasing.SetPaidForTest("supplies_unlimited");
		// Bought by id rather than through the supply shop, the unlimited pack shows the restore
		// toast, which hides itself within 2.5 seconds.
		Root.iapData.BuyProductById("supplies_unlimited");
		Assert.True(Player.isUnlimitedLifePurchased);
		Assert.True(Root.popups.restoreToast.root.activeSelf);
		Engine.RunSeconds(2.5f);
		Assert.False(Root.popups.restoreToast.root.activeSelf);
	}

	// ---- 16. Rewarded and forced ads ----

	/// Northern level 3 played by a player who won levels 1 and 2, ended with 80 coins earned: the result screen counts them.
	void WinLevelThreeWith80Coins()
	{
		var save = new PlayerData();
		save.Init();
		for (int i = 1; i <= 2; i++) save.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		save.CuisinData[0].totalLevelPlayed = 3;
		save.CuisinData[0].rawItemIds.AddRange(new[] { 2, 3 });
		save.CuisinData[0].listUiTutorialID.AddRange(new[] { 2, 3, 10 });
		meGameController.playerDaya = save;
		meGameController.CurrentCusine = EnumCusine.Northen;
		StartGame(6f);
		Kitchen.Load();
		// Child 2 of the first day is the third card, level 3.
		Root.levelSelect.OnLevelSelect(Root.levelSelect.dayObjs[0].transform.GetChild(2).GetComponent<UILevelCard>());
		Engine.RunSeconds(0.5f);
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(1f);
		// The coin counter is cleared and set to 80 before the time runs out, so the result screen
		// counts exactly 80.
		MeCoinCounter.resetCoins();
		MeCoinCounter.IncrementCoinScore(80);
		meGameController.controller.ReportTimeOver();
		Engine.RunSeconds(5f);
	}

	[Fact]
	public void DoubleRewardVideoPaysTheLevelsCoinsAgain()
	{
		WinLevelThreeWith80Coins();
		int coins = Player._coins;
		Assert.True(Root.resultScreen.reward2XButton.activeSelf);
		// The video pays the 80 coins a second time and hides the button.
		Root.resultScreen.OnDoubleReward();
		Engine.RunSeconds(3f);
		Assert.Equal(coins + 80, Player._coins);
		Assert.Equal((coins + 80).ToString(), Root.hud.worldHud.txCoins.text);
		Assert.False(Root.resultScreen.reward2XButton.activeSelf);
	}

	[Fact]
	public void GemVideoButtonGivesAGemOnlyOnline()
	{
		MenuTests.ReturningPlayer();
		StartGame();
		int gems = Player._gems;
		// Online, the video gives one gem at once, and 3.5 seconds later no popup is up. Offline,
		// the press gives nothing and shows "No Internet".
		Root.hud.OnGemNetworkButton();
		Assert.Equal(gems + 1, Player._gems);
		Engine.RunSeconds(3.5f);
		Assert.Null(Popup);

		Application.internetReachability = NetworkReachability.NotReachable;
		Root.hud.OnGemNetworkButton();
		Assert.Equal(gems + 1, Player._gems);
		Assert.Equal("No Internet", Popup);
	}

	[Fact]
	public void SuppliesVideoGivesSuppliesAndAFailedLoadShowsVideoNotAvailable()
	{
		StartGame();
		int supplies = Player._supplies;
		// The second card's video adds 10 supplies.
		Root.popups.outofSupplies.OnSecondCardSelected();
		Assert.Equal(supplies + 10, Player._supplies);

		// The loaded video is shown and the next load is set to fail, so the second press finds no
		// video: no supplies, and "Video Not Available" appears.
		RewardBasedVideoAd.Instance.Show();
		RewardBasedVideoAd.FailNextLoad = true;
		Root.popups.outofSupplies.OnSecondCardSelected();
		Assert.Equal(supplies + 10, Player._supplies);
		Assert.Equal("Video Not Available", Popup);
	}

	/// A market card (the tandoor, 400 coins for its next level) pressed with 100 coins: the popup offers a video.
	[Fact]
	public void UpgradeVideoMakesUpTheShortfall()
	{
		StartGame();
		Player.initCuisineData(EnumCusine.Northen);
		UIUpgradeCard card = Root.popups.inSufficientCoinPopup.uiUpgradeCard;
		// Going from level 0 to 1 costs upgrades[1].icost, which is 400; 100 coins leave the
		// player 300 short, so the popup offers the video.
		card.SetCurrentAppliance(new MarketCard { id = 1, stName = "Tandoor", upgrades = new[] { new MarketUpgrade(), new MarketUpgrade { icost = 400 } } }, 0, null);
		Player._coins = 100;
		card.OnUpgradeButton();
		Assert.True(Root.popups.inSufficientCoinPopup.watchAd.activeSelf);

		Root.popups.inSufficientCoinPopup.OnVideoAdButton();
		// After the video the upgrade goes through and the 100 coins are spent, leaving level 1
		// and 0 coins.
		Assert.Equal(1, meGameController.controller.GetApplianceUpgrade(1).upgradeLevel);
		Assert.Equal(0, Player._coins);
	}

	/// A player past three levels whose forced ad is due on the next level played (the 8th).
	static void SaveWithForcedAdDue()
	{
		var save = new PlayerData();
		save.Init();
		for (int i = 1; i <= 3; i++) save.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		save.cuisine1MaxCompletedLevel = 3;
		// 7 levels are played with nextLevelToShowAds at 8, so the next level played is the one
		// that is due.
		save.totalTimesLevelPlayed = 7;
		save.nextLevelToShowAds = 8;
		meGameController.playerDaya = save;
		PlayerPrefs.SetInt("FirstTimeForceAds", 1);
	}

	[Fact]
	public void ForcedAdPlaysWhenDueButNotAfterARewardedAdOrAPurchase()
	{
		SaveWithForcedAdDue();
		StartGame();
		// Next is tapped on the result of a level chosen from its card.
		Kitchen.Load().SelectLevel(4);
		Root.resultScreen.OnNextButton();
		Assert.Single(log.FindAll(l => l == "Ads :: forced ad shown"));
		// One forced ad is shown, and the next one is due rateOfForcedAds levels after 8.
		Assert.Equal(8 + Player.rateOfForcedAds, Player.nextLevelToShowAds);

		Player.nextLevelToShowAds = Player.totalTimesLevelPlayed + 1;
		// A rewarded video before Next skips the due ad, so the count stays at one.
		Root.popups.outofSupplies.OnSecondCardSelected();
		Root.resultScreen.OnNextButton();
		Assert.Single(log.FindAll(l => l == "Ads :: forced ad shown"));

		Player.nextLevelToShowAds = Player.totalTimesLevelPlayed + 1;
		// A coin pack bought before Next skips it too.
		UnityPurchasing.SetPaidForTest("coins_pack_1");
		Root.iapData.OnPurchaseButtonClicked(0);
		Root.resultScreen.OnNextButton();
		Assert.Single(log.FindAll(l => l == "Ads :: forced ad shown"));

		// With the coin pack flag cleared and the ad due, Next shows the second forced ad.
		Player.isCoinPackPurchase = false;
		Player.nextLevelToShowAds = Player.totalTimesLevelPlayed + 1;
		Root.resultScreen.OnNextButton();
		Assert.Equal(2, log.FindAll(l => l == "Ads :: forced ad shown").Count);
	}

	// ---- 21. Notifications ----

	[Fact]
	public void DailyRewardReminderIsScheduledAnHourBeforeTheReward()
	{
		StartGame();
		// 7200 seconds to the reward gives a reminder 3600 seconds from now, an hour before it.
		Player.totalSecondRemainingDR = 7200;
		meGameController.controller.pluginManager.notification.setDailyRewardNotification();
		EtceteraAndroid.ScheduledNotification reminder = Assert.Single(EtceteraAndroid.ScheduledNotifications);
		Assert.Equal(3600, reminder.secondsFromNow);

		// With 1800 seconds left, less than an hour, no new reminder is added.
		Player.totalSecondRemainingDR = 1800;
		meGameController.controller.pluginManager.notification.setDailyRewardNotification();
		Assert.Single(EtceteraAndroid.ScheduledNotifications);
	}

	[Fact]
	public void OneSupplyReminderStandsAtATimeAndAClaimedRewardLetsItsPushGoAgain()
	{
		StartGame(16f);
		// After 16 seconds, the daily reward push is marked as posted.
		Assert.Equal(1, PlayerPrefs.GetInt("DailyRewardOnesignalNoti"));
		Player._supplies = 10;
		// Three pause and resume cycles with 10 supplies still leave a single scheduled reminder.
		for (int i = 0; i < 3; i++)
		{
			Engine.Pause(true);
			Engine.Pause(false);
		}
		Assert.Single(EtceteraAndroid.ScheduledNotifications);

		Root.homeScreen.OnDailyRewardShow();
		Engine.RunSeconds(0.5f);
		Root.dailyRewardManager.OnPickReward(0);
		// Claiming the reward clears the mark, so its push can be posted again.
		Assert.Equal(0, PlayerPrefs.GetInt("DailyRewardOnesignalNoti"));
	}

	/// <summary>
	/// Returns today at the given hour if that is still ahead, otherwise tomorrow: at 11:00,
	/// Next(10) is tomorrow at 10:00 and Next(18) is today at 18:00.
	/// </summary>
	static DateTime Next(int hour)
	{
		DateTime at = DateTime.Today.AddHours(hour);
		return at > DateTime.Now ? at : at.AddDays(1);
	}

	static Dictionary<string, object> Push(string about)
	{
		// Finds the latest posted push whose English content contains the text, or null if there
		// is none.
		return OneSignal.PostedNotifications.FindLast(p => ((Dictionary<string, string>)p["contents"])["en"].Contains(about));
	}

	static DateTime SendAfter(Dictionary<string, object> push)
	{
		// AssumeUniversal reads a time without a zone as UTC and returns it in local time, so it
		// compares with local DateTime values.
		return DateTime.Parse((string)push["send_after"], CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal);
	}

	[Fact]
	public void PushesGoOutFor10And18OClockAndQuietHoursMoveThem()
	{
		var save = new PlayerData();
		save.Init();
		for (int i = 1; i <= 6; i++) save.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		save.cuisine1MaxCompletedLevel = 6;
		meGameController.playerDaya = save;
		StartGame(16f);
		Assert.Equal(2, OneSignal.PostedNotifications.Count);
		// Two pushes go out at start: the daily reward at the next 10:00 and the challenges at the
		// next 18:00, each within five seconds.
		Assert.InRange((SendAfter(Push("Daily Reward")) - Next(10)).TotalSeconds, -5, 5);
		Assert.InRange((SendAfter(Push("Daily Challenges")) - Next(18)).TotalSeconds, -5, 5);

		// As a new day's challenges do, allow the next challenge push.
		PlayerPrefs.SetInt("DailyChallengeOnesignalNoti", 0);
		DateTime due = DateTime.Now.AddHours(2);
		// The quiet hours span the due hour: with the push due at 15:20, the window runs from 14
		// to 16, and the asserted send time is 23:20, eight hours later.
		meNotifications._ref.NoNotifiationTimeStart = due.Hour - 1;
		meNotifications._ref.NoNotifiationTimeEnd = due.Hour + 1;
		meNotifications._ref.ScheduleNotification("DailyChallenge", 7200);
		Assert.Equal(3, OneSignal.PostedNotifications.Count);
		Assert.InRange((SendAfter(Push("Daily Challenges")) - due.AddHours(8)).TotalSeconds, -5, 5);
	}

	// ---- 22. Remote config ----

	[Fact]
	public void RemoteConfigValuesReplaceTheDefaults()
	{
		// The catalog is the bundled Products with product 20 repriced; the last assert, coin
		// offer 0 at $0.49, shows this remote catalog replacing the scene's.
		AllProducts catalog = JsonUtility.FromJson<AllProducts>(Resources.Load<TextAsset>("Products").text);
		catalog.products[20].iapValue = "$0.49";
		// The fake serves these defaults as fetched values: lists are comma-separated, the
		// supplies data sets cost 5, recharge 120 and cap 80, and the gem data makes the video
		// give 5 gems.
		FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object> {
			{ "isREmoteAllowed", "true" },
			{ "remoteCuisineUnlockStars", "0,12,24,36" },
			{ "remotePowerUPCostGemsList", "7,9" },
			{ "remoteCoinDiffAdOption", 300 },
			{ "remoteDailyChallengeCommonpercent", 55 },
			{ "remoteDailyChallengeRarePercent", 85 },
			{ "suppliesData", "{\"suppliesCostPerLevel\":5,\"suppliesRechargeRate\":120,\"suppliesUpperLimit\":80}" },
			{ "remoteVideoAdGemData", "{\"enableVideoButton\":true,\"dailyGemFeatureReward\":5}" },
			{ "remoteIapData", JsonUtility.ToJson(catalog) } });
		MenuTests.ReturningPlayer();
		StartGame();

		Assert.Equal(new[] { 0, 12, 24, 36 }, meLevelController.instance.iCusineUnlockLevels);
		Assert.Equal(7, meLevelController.instance.powerup1Cost);
		Assert.Equal(9, meLevelController.instance.powerup2Cost);
		Assert.Equal(300, Root.popups.VidAdAi.iCoinLimit);
		Assert.Equal(55, dcOperationManager.instance.PercentForCommon);
		Assert.Equal(85, dcOperationManager.instance.PercentForRare);
		Assert.Equal(5, Player._PerGameSupplyCost);
		Assert.Equal(120, Player.supplyunitGenerationTime);
		Assert.Equal(80, Player.supplyMaxAmount);
		Assert.Equal("+5", Root.hud.worldHud.dailyGemFeatureText.text);
		int gems = Player._gems;
		// The gem video now gives 5 gems instead of 1.
		Root.hud.OnGemNetworkButton();
		Assert.Equal(gems + 5, Player._gems);
		Root.coinOffer.CoinOffer().ShowCoinOffer(0);
		Assert.Equal("$0.49", Root.coinOffer.coinOfferCards[0].txCostDiscounted.text);
	}

	// ---- 23. Cloud save ----

	string CloudFile { get { return Path.Combine(dataPath, "CloudData"); } }

	/// <summary>
	/// Reads the CloudData file with BinaryFormatter as a PlayerData.
	/// </summary>
	PlayerData Cloud()
	{
		using (FileStream file = File.OpenRead(CloudFile))
			return (PlayerData)new BinaryFormatter().Deserialize(file);
	}

	void WriteCloud(PlayerData data)
	{
		using (FileStream file = File.Create(CloudFile))
			new BinaryFormatter().Serialize(file, data);
	}

	[Fact]
	public void CloudSaveSignsInAndSavesEveryMinuteAndOnPause()
	{
		StartGame(1f);
		Assert.True(meGpsController.instance.CheckUserLoggedIn());
		// Starting the game signs in and writes the CloudData file.
		Assert.True(File.Exists(CloudFile));

		Player._coins = 4321;
		// Changed coins are in the cloud file after a minute, and pausing writes them at once.
		Engine.RunSeconds(60f);
		Assert.Equal(4321, Cloud()._coins);

		Player._coins = 1234;
		Engine.Pause(true);
		Assert.Equal(1234, Cloud()._coins);
	}

	[Fact]
	public void CloudCopyWithMoreProgressLetsThePlayerChoose()
	{
		StartGame(1f);
		PlayerData cloud = Cloud();
		// The cloud copy gains three won levels and 999 coins, so it has more progress than the
		// local save.
		for (int i = 1; i <= 3; i++) cloud.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		cloud.cuisine1MaxCompletedLevel = 3;
		cloud._coins = 999;
		WriteCloud(cloud);
		meGpsController.instance.LoadCloudData();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.popups.cloudSyncPopup.root.activeSelf);
		// Keeping the local data closes the popup and writes the local save over the cloud copy,
		// so its max level is back to 0.
		Root.popups.cloudSyncPopup.onLocalDataButton();
		Engine.RunSeconds(1f);
		Assert.False(Root.popups.cloudSyncPopup.root.activeSelf);
		Assert.Equal(0, Cloud().cuisine1MaxCompletedLevel);

		WriteCloud(cloud);
		meGpsController.instance.LoadCloudData();
		Engine.RunSeconds(0.5f);
		// Taking the cloud copy loads its level 3 and 999 coins, returns to the home screen and
		// leaves a single meGameController.
		Root.popups.cloudSyncPopup.onCloudDataButton();
		Engine.RunSeconds(3f);
		Assert.Equal(3, Player.cuisine1MaxCompletedLevel);
		Assert.Equal(999, Player._coins);
		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<meGameController>());
	}
}
