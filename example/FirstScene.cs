// The host's part of loading the game's first scene: the objects the scene holds (the game controller
// with the managers the game finds at start, the UI root, the camera) and the data the scene's assets
// hold (the four cuisines' items, the popup texts). The engine stand-in fills every other serialized
// field the way a loaded scene leaves none unset.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using UnityStandardAssets.ImageEffects;

public static class FirstScene
{
	/// Builds the scene and runs EndScene (Awake, OnEnable); frames are the caller's.
	public static void Load()
	{
		Engine.SceneBuilder = Build;
		Engine.BeginScene();
		Build(0);
		Engine.EndScene();
	}

	public static void Build(object sceneId)
	{
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(BlurOptimized));
		camera.tag = "MainCamera";

		var game = new GameObject("GameController");
		game.AddComponent<meGameController>();
		foreach (System.Type manager in new[] {
			typeof(meAnalyticsManager), typeof(mePluginManager), typeof(meVideoAdcontroller),
			typeof(meGpsController), typeof(LoadingController), typeof(DataLoaderController), typeof(meFireCompleteTask),
			typeof(meRemoteDataController), typeof(meIAPData), typeof(meInAppController),
			typeof(LevelConfigure), typeof(meLevelController), typeof(mePowerUpController), typeof(meVFXController),
			typeof(dcOperationManager), typeof(meDailyChallengeController), typeof(AssignTask),
			typeof(TutorialController), typeof(meMainStory), typeof(UserAuthenticationManager), typeof(meFireLoadXmlOnLevelStart) })
			game.AddComponent(manager);

		// The notifications keep their own object: their Start keeps it when a scene loads, apart from the controller.
		new GameObject("Notifications").AddComponent<meNotifications>();

		var level = game.GetComponent<LevelConfigure>();
		level.northernData = LoadCuisine("Northern");
		level.southernData = LoadCuisine("Southern");
		level.coastalData = LoadCuisine("Coastal");
		level.indoChinaData = LoadCuisine("IndoChina");

		new GameObject("Background", typeof(SpriteRenderer), typeof(UIBGScale));
		new GameObject("AudioController", typeof(AudioSource), typeof(meAudioController));
		var levels = game.GetComponent<meLevelController>();
		levels.iCusineUnlockLevels = new[] { 0, 15, 30, 45 };
		levels.iCusineMaxStars = new[] { 180, 180, 288, 288 };
		levels.iCusineUnlockGems = new int[4];
		// The prefabs the level controller makes the player and the plates' raw items from.
		levels.playerPrefab_Android = PlayerPrefab();
		levels.rowItemPrefab_Android = Prefab("RawItem", typeof(SpriteRenderer), typeof(Animator), typeof(meFoodItem));
		levels.comboItemPrefab = Prefab("ComboItem", typeof(SpriteRenderer), typeof(meComboFoodItem));
		// The store's product catalog, as the shop's inspector list holds it.
		JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("Products").text, game.GetComponent<meIAPData>().allProduct);

		var vfx = game.GetComponent<meVFXController>();
		vfx.vfxObjectPrefabs = new[] {
			Effect<UIFlyToPos>("Coin_ToHUD"), Effect<UIFlyToPos>("supply"), Effect<UIFlyToPos>("diamond"),
			Effect<SkeletonAnimation>("BurntFood"), Effect<meEffect>("FoodReady"), Effect<meEffect>("ChoppingEffect"), Effect<meEffect>("Masala_Mix"),
			Effect<meEffect>("RiceStationVFX"), Effect<meEffect>("MomoStationSteamVFX"), Effect<meEffect>("Blacksauce_FX"), Effect<meEffect>("Redsauce_FX") };

		var ui = new GameObject("UIRoot");
		ui.AddComponent<AudioSource>();
		UIRoot root = ui.AddComponent<UIRoot>();
		// Panels the scene holds twice, for the cuisines and for the event, and the rows they hold more than once.
		root.preLevelSelect = Part<UIPreLevelSelect>("UIPreLevelSelection", ui);
		root.holiPreLevelSelect = Part<UIPreLevelSelect>("HoliPreLevelSelection", ui);
		foreach (UIPreLevelSelect pre in new[] { root.preLevelSelect, root.holiPreLevelSelect })
		{
			pre.powerBlock = Part<UIPowerupSlot>("PowerBlock1", pre.gameObject);
			pre.powerBlock2 = Part<UIPowerupSlot>("PowerBlock2", pre.gameObject);
			pre.powerBlock3 = Part<UIPowerupSlot>("PowerBlock3", pre.gameObject);
		}
		root.resultScreen = Part<UIResultScreen>("UIResultScreen", ui);
		root.holiUIResultScreen = Part<UIResultScreen>("HoliResultScreen", ui);
		foreach (UIResultScreen result in new[] { root.resultScreen, root.holiUIResultScreen })
		{
			result.Re_coins = Part<UIRewards>("Re_coins", result.gameObject);
			result.Re_coins_Lose = Part<UIRewards>("Re_coins_Lose", result.gameObject);
			result.Re_supply = Part<UIRewards>("Re_supply", result.gameObject);
		}
		root.worldMap = Part<UIWorldmap>("WorldMap", ui);
		root.holiLevelSelect = root.worldMap.gameObject.AddComponent<HoliUILevel>();
		UIPopupInfo info = Part<UIPopupInfo>("InfoPopup", ui);
		info.PopUpData = Resources.Load<TextAsset>("PopupTexts");
		// The recipe popup, with its two order rows (a combo fills both).
		UIFoodProcess recipe = Part<UIFoodProcess>("FoodProcess", ui);
		recipe.OrderLayerOne = Part<UIOrderElements>("OrderLayerOne", recipe.gameObject);
		recipe.OrderLayerTwo = Part<UIOrderElements>("OrderLayerTwo", recipe.gameObject);
		recipe.OrderLayerOne.id = 1;
		// The coin and trash labels over the tables and the bin, one per table.
		Part<UIFeedback>("Feedback", ui).feedbackObject = Widgets<Text>(6).Select(label => label.gameObject).ToArray();
		root.coinOffer = Part<UIPopupCoinOffer>("CoinOfferPopup", ui);
		root.coinOffer.coinOfferCards = Enumerable.Range(0, 3).Select(i => Part<UICoinOfferCard>("CoinOfferCard" + (i + 1), root.coinOffer.gameObject)).ToArray();
		root.comboShop = Part<UIShopCombo>("ComboShop", ui);
		root.comboCard = Part<UIComboCard>("StarterPackCard", root.comboShop.gameObject);

		Engine.FillUnsetFields();
		// The kitchen is the cuisine prefab's, loaded with a level: the first scene holds none of it.
		Object.DestroyImmediate(Object.FindObjectOfType<meSectionGeomatry>().gameObject);
		Object.DestroyImmediate(Object.FindObjectOfType<meKitchenControllerBase>().gameObject);
		// Panels and popups wait hidden until shown.
		foreach (UIBaseProperty panel in Object.FindObjectsOfType<UIBaseProperty>()) Hidden(panel.root, panel.animatorRoot);
		foreach (meUI.UIMonoProperty popup in Object.FindObjectsOfType<meUI.UIMonoProperty>()) Hidden(popup.root);
		// What the scene's widgets carry beyond their own fields.
		info.UIbonus = new[] { new UIPopupInfo.UIDailyBonusReward { root = new GameObject("Bonus"), icon = Widgets<Image>(1)[0], txCount = Widgets<Text>(1)[0] } };
		info.popUpSprite = Enumerable.Range(0, 12).Select(i => new PopUpTitleImage()).ToList();
		root.popups.warning.btnYes.gameObject.AddComponent<Image>();
		root.popups.warning.btnNo.gameObject.AddComponent<Image>();
		root.popups.pausemenu.menu.root.AddComponent<Animator>();
		root.popups.unlockCuisinePopup.contentText = new[] { "", "", "", "" };
		root.popups.unlockCuisinePopup.iconCuisine = Blanks<Sprite>(4);
		root.dailyRewardManager.rewards = new[] { new UIPopupInfo.DailyBonusCount { type = UIDailyBonusType.COINS, count = 100 } };
		IngameHud inGame = root.hud.ingameHud;
		inGame.lineFills = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
		inGame.starsFill = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
		inGame.progressLine = Widgets<Image>(3).Select(i => i.GetComponent<RectTransform>()).ToArray();
		inGame.customerReferencePoint = Enumerable.Range(0, 6).Select(i => new GameObject("Customer" + i)).ToArray();
		inGame.timerRoot.AddComponent<Animator>();
		inGame.headStartGreenEffect.AddComponent<Animator>();
		inGame.pauseButton.AddComponent<Button>();
		// The supply refill time sits in its own box, which the supply timer shows and hides.
		var supplyBox = new GameObject("SupplyTimer");
		supplyBox.transform.SetParent(root.hud.transform);
		root.hud.worldHud.txTimeSupplyReplnish.transform.SetParent(supplyBox.transform);
		// Each recipe row: the raw item and up to five steps and the dish, with the arrows between them.
		foreach (UIOrderElements row in new[] { recipe.OrderLayerOne, recipe.OrderLayerTwo })
			foreach (UIProcess steps in new[] { row.Initial, row.Dependent, row.Combined })
			{
				steps.processImages = Widgets<Image>(7);
				steps.processIcons = Widgets<Image>(6);
			}
		// The topping marks a recipe row shows on a dish: salad, rice and the event's item.
		foreach (UIOrderElements row in new[] { recipe.OrderLayerOne, recipe.OrderLayerTwo }) row.coastalAddonObject = new[] { new GameObject("Salad"), new GameObject("Rice"), new GameObject("EventItem") };
		// The level's start and end banners: their animations and Spine titles.
		UIGameInfo banners = root.popups.gameInfo;
		banners.startObject.AddComponent<Animator>();
		banners.endObject.AddComponent<Animator>();
		// The end banners (the event's too) wait hidden until a level ends.
		Hidden(banners.endObject, root.popups.holiGameInfo.endObject);
		banners.startAnimationName = "Start"; banners.idleAnimationName = "Idle"; banners.levelWinANimationName = "Win"; banners.levelLoseANimationName = "Lose";
		Hidden(banners.startObject, banners.endObject);
		foreach (UIResultScreen result in new[] { root.resultScreen, root.holiUIResultScreen })
		{
			result.stars = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.vfxStars = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starsTouch = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starEffects = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starLineFills = Widgets<Image>(3).Select(i => i.GetComponent<RectTransform>()).ToArray();
			result.starLineFillsLose = Widgets<Image>(3).Select(i => i.GetComponent<RectTransform>()).ToArray();
			// The stars light as the bar reaches them, which grows 10 units a frame (the whole bar in under 2 s).
			foreach (GameObject star in result.stars.Concat(result.vfxStars)) star.SetActive(false);
			foreach (GameObject touch in result.starsTouch) touch.GetComponent<Image>().enabled = false;
			result.increamentVal = 10f;
			result.rewardBox.AddComponent<Image>();
			foreach (GameObject button in new[] { result.homeButton, result.replayButtonObject, result.nextButtonObject }) button.AddComponent<Button>();
			result.nextButtonObject.AddComponent<Animator>();
			result.potVfx.AddComponent<ParticleSystem>();
			foreach (UIRewards row in new[] { result.Re_coins, result.Re_coins_Lose, result.Re_supply })
				row.txquantity.gameObject.AddComponent<ScoreCounter>();
		}
		mePowerUpController powerUps = game.GetComponent<mePowerUpController>();
		// The ten power-ups, the pre-cooked meal once per cuisine at the places the controller reads it from.
		EnumPowerUps[] kinds = { EnumPowerUps.Cooking_Boost, EnumPowerUps.Fast_Priya, EnumPowerUps.Guranteed_Tip, EnumPowerUps.Precooked_Meal,
			EnumPowerUps.Precooked_Meal, EnumPowerUps.No_Burn, EnumPowerUps.Double_Tip, EnumPowerUps.Head_Start, EnumPowerUps.Precooked_Meal, EnumPowerUps.Precooked_Meal };
		EnumCusine[] meals = { EnumCusine.Northen, EnumCusine.Northen, EnumCusine.Northen, EnumCusine.Southern, EnumCusine.Northen,
			EnumCusine.Northen, EnumCusine.Northen, EnumCusine.Northen, EnumCusine.Coastal, EnumCusine.IndoChiense };
		powerUps.PowerData = kinds.Select((kind, i) => new PowerUpsData { id = i, typePower = kind, typeCusine = meals[i], name = kind.ToString(), iPercentageIncrease = 20 }).ToArray();
		powerUps.availablePowerUps = new PowerUpsData[3];
		root.splash.disableTime = 2f;
		// The splash hands over to the loading screen, hidden until then, whose bar ends the loading.
		root.splash.LoadiingScreen = root.loadingScreen.root;
		root.loadingScreen.root.SetActive(false);
		root.loadingScreen.root.AddComponent<UIProgressbar>();
		root.homeScreen.continueCurrentcuisine = Blanks<Sprite>(4);
		Object.FindObjectOfType<UIBGScale>().spriteImage.sprite = Resources.Load<Sprite>("MainBG");
		root.levelSelect.dayObjs = Enumerable.Range(0, 8).Select(LevelDay).ToArray();
		root.levelSelect.cardImageSprite = root.levelSelect.levelScreenBG = Blanks<Sprite>(4);
		root.shop.SupplyTextTimer.AddComponent<Text>();
		root.loadingScreen.playObject.AddComponent<Animator>();
		root.levelSelect.panel.AddComponent<ScrollRect>().content = new GameObject("Days").GetComponent<RectTransform>();
		root.levelSelect.panel.AddComponent<ScrollSnapRect>();
		meSpecialOffer offer = Object.FindObjectOfType<meSpecialOffer>();
		offer.pddata.SetOf1Text2 = new int[1]; offer.pddata.SetOf2Text2 = new int[2]; offer.pddata.SetOf3Text2 = new int[3]; offer.pddata.SetOf4Text2 = new int[4];
		offer.spdData.SetOf1Text = Widgets<Text>(1); offer.spdData.SetOf2Text = Widgets<Text>(2); offer.spdData.SetOf3Text = Widgets<Text>(3); offer.spdData.SetOf4Text = Widgets<Text>(4);
		// The store's products the offers and the supplies popup sell (Products.json).
		offer.specialOfferProductId = "combo_Diwali_Starter";
		root.popups.outofSupplies.supply_1_id = "supplies_pack_1";
		root.popups.outofSupplies.OutOfSupplyValue = 10;
		root.coinOffer.coinOfferCards[0].productID = products.recommended_coin_offer_1;
		root.coinOffer.coinOfferCards[1].productID = products.recommended_coin_offer_2;
		root.coinOffer.coinOfferCards[2].productID = products.recommended_coin_offer_3;
		root.comboCard.productID = products.combo_1;
		// The restore toast waits hidden until a restored purchase shows it.
		Hidden(root.popups.restoreToast.root);
		// The tutorial overlays and the story wait hidden; the focus frame, inside the overlay, carries its pointer, the arrow its
		// hand animation, the tap-and-hold slider its filling bar.
		Hidden(root.tutorial.root, root.tutorial.tapAndHoldSlider, root.uiCustomTutorial.root, root.hand.root, root.progressiveStory.root, root.storyTextPanel);
		root.tutorial.rectangularFocus.SetParent(root.tutorial.root.transform);
		new GameObject("Pointer_Spine").transform.SetParent(root.tutorial.rectangularFocus);
		root.tutorial.arrowObj.AddComponent<Spine.Unity.SkeletonGraphic>();
		// Each market tab holds its grid of cards, which its sizer fits to the cards shown; the tab chosen shows alone.
		UIMarket market = root.market;
		GameObject[] tabs = { market.applianceMarket, market.foodMarket, market.decorMarket, market.recommendedMarket };
		UIScaleDelta[] grids = tabs.Select(tab => Part<GridLayoutGroup>("Grid", tab).gameObject.AddComponent<UIScaleDelta>()).ToArray();
		market.applicanceDelta = grids[0]; market.foodDelta = grids[1]; market.decoreDelta = grids[2]; market.recommendedDelta = grids[3];
		for (int i = 0; i < 3; i++) tabs[i].AddComponent<ScrollRect>().content = grids[i].GetComponent<RectTransform>();
		foreach (GameObject tab in tabs) tab.SetActive(false);
		root.cuisineScreen.cardButtonAnim = Widgets<Animator>(4);
		// The quit dialog and the daily reward wait hidden, the reward's two panels inside it.
		Hidden(root.gameQuitPanel.root, root.dailyRewardManager.root);
		root.dailyRewardManager.rewardPanel.transform.SetParent(root.dailyRewardManager.root.transform);
		root.dailyRewardManager.waitingPanel.transform.SetParent(root.dailyRewardManager.root.transform);
		// The cloud-sync choice and the settings' sign-in, sign-out and data-reset panels wait hidden.
		Hidden(root.popups.cloudSyncPopup.root, root.popups.settings.signInPanel, root.popups.settings.signOutPanel, root.popups.settings.dataResetPanel);
		// The 50-supply gift waits hidden; its message line is a text.
		info.AnimationPrefeb.SetActive(false);
		info.suplyTextFeedback.AddComponent<Text>();
		// The daily challenge: its master task list, the refresh hour (18:00), the rarity shares, and the popup's three slots.
		game.GetComponent<meDailyChallengeController>().taskMasterList = DailyTasks();
		var challenge = game.GetComponent<dcOperationManager>();
		challenge.nextChestOpen = 18; challenge.PercentForCommon = 60; challenge.PercentForRare = 90;
		UIDailyChallengePopUp slots = root.dailyChallenges;
		slots.chestSlot = Widgets<Image>(3); slots.taskFillImage = Widgets<Image>(3); slots.cardImage = Widgets<Image>(3); slots.knifes = Widgets<Image>(3);
		slots.chestText = Widgets<Text>(3); slots.taskCompleteStatus = Widgets<Text>(3); slots.coinCount = Widgets<Text>(3);
		slots.claimPress = Objects(3); slots.taskBar = Objects(3); slots.slot = Objects(3); slots.slotRoot = Objects(3); slots.coinParticle = Objects(3); slots.completedText = Objects(3);
		// The four cuisine cards: stars, button art, lock and the unlock animation; their star and gem texts.
		root.cuisineScreen.card = Enumerable.Range(0, 4).Select(i => new Cards { txStars = Widgets<Text>(1)[0], btn = new GameObject(CardNames[i], typeof(Image)).AddComponent<Button>(),
			anim = Widgets<Animator>(1)[0], btnImage = Widgets<Image>(1)[0], unlockGraphics = Widgets<SkeletonGraphic>(1)[0], StarsRoot = new GameObject("StarsRoot"), lockObject = new GameObject("Lock"), unlockGemsCostTxt = Widgets<Text>(1)[0] }).ToArray();
		root.cuisineScreen.cardDetails = Enumerable.Range(0, 4).Select(i => new CardDetails { mxStars = Widgets<Text>(1)[0], unlockStars = Widgets<Text>(1)[0], unlockGems = Widgets<Text>(1)[0] }).ToArray();
		root.cuisineScreen.introducedSprite = Blanks<Sprite>(4);
		// The market's tab buttons show their state by sprite.
		foreach (GameObject tab in new[] { root.market.appliancebutton, root.market.recommdendbasebtn.gameObject, root.market.decorbasebtn.gameObject, root.market.foodbasebtn.gameObject }) tab.AddComponent<Image>();
		// The market's card slots, as many as the largest cuisine fills: appliances, raw items, decor, and the recommended ones.
		root.market.AppliancesCards = Enumerable.Range(1, 11).Select(i => Part<UIUpgradeCard>("ApplianceCard" + i, grids[0].gameObject)).ToArray();
		root.market.FoodCards = Enumerable.Range(1, 10).Select(i => Part<UIUpgradeCard>("FoodCard" + i, grids[1].gameObject)).ToArray();
		root.market.DecorCards = Enumerable.Range(1, 4).Select(i => Part<UIUpgradeCard>("DecorCard" + i, grids[2].gameObject)).ToArray();
		root.market.RecommendedCards = Enumerable.Range(1, 3).Select(i => Part<UIUpgradeCard>("RecommendedCard" + i, grids[3].gameObject)).ToArray();
		root.market.namesMarket = new[] { "UPGRADES", "APPLIANCE", "FOOD", "INTERIOR" };
		// Each cuisine's appliances by station id, as its kitchen holds them, three levels each, dearer in each later
		// cuisine (the drinks open with the dispenser at level 5, the others as a level first uses them).
		root.market.ApplianceNorthern = Appliances<DataConst.enNorthenAppliance>(200, 0, 1, 2, 3, 4, 5, 7);
		root.market.ApplianceSouthern = Appliances<DataConst.enSouhernAppliance>(1000, 0, 1, 2, 3, 4, 5);
		root.market.ApplianceCoastal = Appliances<DataConst.enSouhernAppliance>(4000, 4, 5, 6, 7, 8, 10);
		root.market.ApplianceIndoChina = Appliances<DataConst.enIndoChinaAppliance>(8000, 2, 3, 4, 5, 6, 7, 8);
		// The upgrades the market's first tab recommends from a level on, and the card icons (food, appliance, decor).
		market.recommendedNorthernData = Recommended((2, UpgradeCardType.ApplianceUpgrade, 1), (3, UpgradeCardType.FoodUpgrade, 2), (10, UpgradeCardType.DecorUpgrade, 0));
		market.recommendedSouthernData = Recommended((2, UpgradeCardType.ApplianceUpgrade, 1), (3, UpgradeCardType.FoodUpgrade, 0), (5, UpgradeCardType.ApplianceUpgrade, 2));
		market.recommendedCoastalData = Recommended((2, UpgradeCardType.ApplianceUpgrade, 4), (3, UpgradeCardType.ApplianceUpgrade, 5), (5, UpgradeCardType.ApplianceUpgrade, 6));
		market.recommendedIndoChinessData = Recommended((2, UpgradeCardType.ApplianceUpgrade, 2), (3, UpgradeCardType.FoodUpgrade, 2), (5, UpgradeCardType.ApplianceUpgrade, 3));
		market.cardIcon = Blanks<Sprite>(3);
		// The buttons as the inspector wires them: the home screen's cuisine button, the cuisine cards, the market's tabs,
		// close button and card buttons (named for the tutorials).
		var selectCuisine = Part<Button>("SelectCuisine", root.homeScreen.root);
		selectCuisine.onClick.AddListener(root.homeScreen.SelectCuisineButton);
		// The cuisine cards scroll in the screen's content; a locked card's lock, with its gem cost, offers the cuisine for gems.
		root.cuisineScreen.scrolRect.content = new GameObject("Cards").GetComponent<RectTransform>();
		root.cuisineScreen.scrolRect.content.SetParent(root.cuisineScreen.scrolRect.transform);
		for (int i = 0; i < 4; i++)
		{
			int cuisine = i + 1;
			root.cuisineScreen.card[i].btn.onClick.AddListener(() => root.cuisineScreen.OnCardSelectPlay(cuisine));
			root.cuisineScreen.card[i].lockObject.AddComponent<Button>().onClick.AddListener(() => root.cuisineScreen.OnSelectedCuisine(cuisine));
			root.cuisineScreen.card[i].unlockGemsCostTxt.transform.SetParent(root.cuisineScreen.card[i].lockObject.transform);
		}
		market.applianceBtn.onClick.AddListener(market.OnApplianceMarketButn);
		market.foodbutn.onClick.AddListener(market.OnFoodMarketButn);
		market.decorbutn.onClick.AddListener(market.OnDecorMarketButn);
		market.closeBtn.onClick.AddListener(market.OnClose);
		foreach (UIUpgradeCard card in market.AppliancesCards.Concat(market.FoodCards).Concat(market.DecorCards).Concat(market.RecommendedCards))
		{
			card.btButton = Part<Button>("UpgradeButton", card.gameObject);
			card.btButton.onClick.AddListener(card.OnUpgradeButton);
		}
		// The UI tutorials, each step pointing at its button; a market tutorial finds its card's button on the open tab.
		Button[] cards = root.cuisineScreen.card.Select(c => c.btn).ToArray();
		game.GetComponent<TutorialController>().tutorials = new[] {
			Steps(16, (selectCuisine, "Tap here to choose a cuisine!")),
			Steps(11, (cards[0], "Tap Northern Delight to start cooking!")),
			Steps(12, (cards[1], "Southern Delight is open: tap to cook there!")),
			Steps(14, (cards[2], "Coastal Delight is open: tap to cook there!")),
			Steps(15, (cards[3], "IndoChinese Delight is open: tap to cook there!")),
			Steps(2, (market.applianceBtn, "Open the appliances."), (null, "Upgrade the tandoor."), (market.closeBtn, "Close the market and play on!")),
			Steps(3, (market.foodbutn, "Open the food upgrades."), (null, "Upgrade the paneer to earn more for it.")),
			Steps(10, (market.decorbutn, "Open the interior."), (null, "Upgrade the table to please the customers.")) };
		// The power-up selection overlay's claim button takes its gems and closes it.
		UICustomTutorial overlay = root.uiCustomTutorial;
		Part<Button>("ClaimButton", overlay.transform.Find("powerUpSelectionTut").gameObject).onClick.AddListener(() => overlay.SendMessage("OnClaimGemReward"));
		// Tap and hold on a customer fills the tutorial's slider.
		root.tutorial.tapAndHoldSlider.AddComponent<TapAndHoldProgressBar>().TSlider = root.tutorial.tapAndHoldSlider.AddComponent<Slider>();
		// The opening story and the pages as each later cuisine starts and after each cuisine's first day (level 12).
		game.GetComponent<meMainStory>().story.mainStoryText = new[] { "A small kitchen opens its doors.", "The first customers are at the door.", "Cook well and the whole town will come!" }
			.Select(line => new UIStory.Story { _story = line, storyTime = 2f }).ToArray();
		string[] kitchens = { "Northern", "Southern", "Coastal", "IndoChinese" };
		root.progressiveStory.stories = kitchens.Select((name, i) => new UIProgressiveStoryController.PStory { type = PStoryType.LevlComplete, cusine = (EnumCusine)(i + 1), level = 12,
			story = "A full day in the " + name + " kitchen: word of your cooking is spreading." }).Concat(kitchens.Skip(1).Select((name, i) => new UIProgressiveStoryController.PStory {
			type = PStoryType.CusineStart, cusine = (EnumCusine)(i + 2), story = "A new kitchen opens: " + name + " Delight! New dishes wait to be learnt." })).ToArray();
		// The shop's cards: each product of the catalog in its panel (coins, gems, supplies, value packs), its button buying it.
		meIAPData shop = game.GetComponent<meIAPData>();
		string[] shelves = { "coins_", "gems_", "supplies_", "value_" };
		GameObject[] panels = { shop.coinPanel, shop.gemsPanel, shop.supplyPanel, shop.packPanel };
		for (int id = 0; id < shop.allProduct.products.Count; id++)
		{
			int shelf = System.Array.FindIndex(shelves, shop.allProduct.products[id].productId.StartsWith), product = id;
			if (shelf < 0) continue;
			UIIapCard card = Part<UIIapCard>("IapCard" + (id + 1), panels[shelf]);
			card.cardId = id;
			card.gameObject.AddComponent<Button>().onClick.AddListener(() => shop.OnPurchaseButtonClicked(product));
			card.isPack = shelf == 3;
			if (card.isPack) card.packCardSpecific = new[] { new PackCardSpecific { setOf_2_IconsImages = Widgets<Image>(2), setOf_3_IconsImages = Widgets<Image>(3),
				setOf_2_CurrencyText = Widgets<Text>(2), setOf_3_CurrencyText = Widgets<Text>(3), saleTag = new GameObject("SaleTag"),
				setOf1 = PackSet(1, card.gameObject), setOf2 = PackSet(2, card.gameObject), setOf3 = PackSet(3, card.gameObject) } };
		}
		// The settings' four switches, each its own; the event gift box's three opening animations.
		UISettingsPanel settings = root.popups.settings;
		settings.toggleMusic = Part<UIToggle>("MusicToggle", settings.root);
		settings.toggleSFX = Part<UIToggle>("SFXToggle", settings.root);
		settings.togglePushNoti = Part<UIToggle>("PushToggle", settings.root);
		settings.toggleGPG = Part<UIToggle>("GPGToggle", settings.root);
		root.hud.worldHud.dailyChallengeButton.gameObject.AddComponent<Animator>();
		// The shop and the pause menu wait hidden until opened.
		Hidden(root.iapData.root, root.popups.pausemenu.menu.root);
		root.popups.holiRewardPopup.gift1Anim = "Gift1_Open";
		root.popups.holiRewardPopup.gift2Anim = "Gift2_Open";
		root.popups.holiRewardPopup.gift3Anim = "Gift3_Open";
		// The event runs: the level select shows its button, whose tap opens the event's map.
		root.holiLevelSelect.isHoliButtonActive = true;
		root.holiEventButton.AddComponent<Button>().onClick.AddListener(root.holiLevelSelect.OnEventButton);
		Kitchens.Register();
	}

	/// The daily challenge's tasks, as the controller's inspector lists them: all open from the first Northern level,
	/// rarer tasks asking more for more coins.
	static System.Collections.Generic.List<meTask> DailyTasks()
	{
		var tasks = new[] {
			(DailyTaskName.earnStars, "Earn 5 stars", 5), (DailyTaskName.serveDrink, "Serve 10 drinks", 10), (DailyTaskName.readRecipe, "Read 3 recipes", 3),
			(DailyTaskName.collectTip, "Collect 30 coins of tips", 30), (DailyTaskName.burnNoItem, "Finish 2 levels burning nothing", 2), (DailyTaskName.trashNoItem, "Finish 2 levels trashing nothing", 2),
			(DailyTaskName.earn3Stars, "Win 2 levels with 3 stars", 2), (DailyTaskName.useHeadStart, "Use a head start", 1) };
		return tasks.Select((t, i) => new meTask { id = i + 1, name = t.Item1.ToString(), taskName = t.Item1, description = t.Item2, taskQuantity = t.Item3,
			taskType = (TaskType)(i / 3 + 1), rewardCoinCount = new[] { 50, 100, 200 }[i / 3], cusineNumber = 1, levelNumber = 1 }).ToList();
	}

	static readonly string[] CardNames = { "NorthernDelight", "SouthernDelight", "CoastalDelight", "IndoChinese" };

	/// The market cards of a cuisine's appliances, named as the station ids, at 0, price and 2.5 × price coins a level.
	static MarketCard[] Appliances<T>(int price, params int[] ids)
	{
		return ids.Select(id => new MarketCard { id = id, stName = System.Enum.GetName(typeof(T), id), iActiveLvl = id == 0 ? 5 : 0,
			upgrades = new[] { 0, price, price * 5 / 2 }.Select(cost => new MarketUpgrade { icost = cost }).ToArray() }).ToArray();
	}

	/// A cuisine's recommended upgrades: from the level given, the first level of that appliance, raw item or decor slot.
	static RecommendedMap[] Recommended(params (int level, UpgradeCardType type, int id)[] entries)
	{
		return entries.Select(e => new RecommendedMap { iLevelNum = e.level, type = e.type, ID = e.id, iSujectUpgradeLvl = 1 }).ToArray();
	}

	static TutorialController.TutorialData Steps(int id, params (Component button, string dialog)[] steps)
	{
		return new TutorialController.TutorialData { id = id,
			DataUnit = steps.Select(step => new TutorialController.DataUnit { obj = step.button == null ? null : step.button.gameObject, dialog = step.dialog }).ToArray() };
	}

	/// A pack card's row of one, two or three rewards, hidden until the card shows it.
	static GameObject PackSet(int count, GameObject card)
	{
		packSetInfo set = Part<packSetInfo>("SetOf" + count, card);
		set.icons = Widgets<Image>(count).ToList();
		set.countIcons = Widgets<Image>(count).ToList();
		set.gameObject.SetActive(false);
		return set.gameObject;
	}

	/// Plain objects of a widget row, each with its animator.
	static GameObject[] Objects(int count)
	{
		return Widgets<Animator>(count).Select(a => a.gameObject).ToArray();
	}

	/// A day page of the level select: twelve level cards, each with its stars.
	static GameObject LevelDay(int day)
	{
		var page = new GameObject("Day" + (day + 1));
		for (int i = 0; i < 12; i++)
		{
			var card = new GameObject("Level" + (day * 12 + i + 1), typeof(Image), typeof(Button)).AddComponent<UILevelCard>();
			card.transform.SetParent(page.transform);
			card.currentLevel = day * 12 + i + 1;
			var stars = new GameObject("StarsCollections");
			stars.transform.SetParent(card.transform);
			card.stars = Widgets<Image>(3).Select(star => star.gameObject).ToArray();
			card.starsBase = Widgets<Image>(3).Select(star => star.gameObject).ToArray();
			foreach (GameObject star in card.stars.Concat(card.starsBase)) star.transform.SetParent(stars.transform);
		}
		return page;
	}

	/// The player: the character with her two hand plates and the hands-full sign.
	static GameObject PlayerPrefab()
	{
		meContainer hands = Prefab("Player", typeof(PlayerController), typeof(meContainer)).GetComponent<meContainer>();
		hands.leftHandPlate = Prefab("Player/LeftPlate", typeof(mePlayerPlate));
		hands.rightHandPlate = Prefab("Player/RightPlate", typeof(mePlayerPlate));
		hands.handFullObject = Prefab("Player/HandFull", typeof(Animator));
		foreach (GameObject part in new[] { hands.leftHandPlate, hands.rightHandPlate, hands.handFullObject }) part.transform.SetParent(hands.transform);
		hands.leftPlate = hands.leftHandPlate.GetComponent<mePlayerPlate>();
		hands.rightPlate = hands.rightHandPlate.GetComponent<mePlayerPlate>();
		return hands.gameObject;
	}

	/// A prefab of the project (an asset, outside the scene until instantiated) with its components.
	static GameObject Prefab(string name, params System.Type[] components)
	{
		GameObject prefab = Resources.Load<GameObject>("Prefabs/" + name);
		foreach (System.Type type in components) if (prefab.GetComponent(type) == null) prefab.AddComponent(type);
		return prefab;
	}

	/// A part of the scene with its own object, under parent.
	static T Part<T>(string name, GameObject parent) where T : Component
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// An effect prefab of the VFX pool.
	static meVFXController.VFXObject Effect<T>(string name) where T : Component
	{
		GameObject prefab = Resources.Load<GameObject>("Effects/" + name);
		if (prefab.GetComponent<T>() == null) prefab.AddComponent<T>();
		return new meVFXController.VFXObject { vfxPrefab = prefab, amountToPool = 10 };
	}

	static void Hidden(params GameObject[] roots)
	{
		foreach (GameObject r in roots)
		{
			if (r.GetComponent<Animator>() == null) r.AddComponent<Animator>();
			r.SetActive(false);
		}
	}

	/// Blank art, as the engine stand-in gives for art that is not there.
	static T[] Blanks<T>(int count) where T : Object
	{
		return Enumerable.Range(0, count).Select(i => Resources.Load<T>(typeof(T).Name + i)).ToArray();
	}

	static T[] Widgets<T>(int count) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => new GameObject(typeof(T).Name + i).AddComponent<T>()).ToArray();
	}

	/// A cuisine's item data, as the scene's data assets hold it.
	public static CusineData LoadCuisine(string name)
	{
		string json = Resources.Load<TextAsset>("CuisineData/" + name).text;
		var data = ScriptableObject.CreateInstance<CusineData>();
		data.foodListObject = ScriptableObject.CreateInstance<meFoodItemList>();
		data.comboItemList = ScriptableObject.CreateInstance<meComboItemList>();
		data.rawItemList = ScriptableObject.CreateInstance<meRawItemList>();
		JsonUtility.FromJsonOverwrite(json, data.foodListObject);
		JsonUtility.FromJsonOverwrite(json, data.comboItemList);
		JsonUtility.FromJsonOverwrite(json, data.rawItemList);
		foreach (object list in new object[] { data.foodListObject, data.comboItemList, data.rawItemList }) BlankArt(list);
		return data;
	}

	/// The items' pictures: the data names none, so each is a blank texture of its own.
	static void BlankArt(object data)
	{
		foreach (System.Reflection.FieldInfo field in data.GetType().GetFields())
		{
			object value = field.GetValue(data);
			if (field.FieldType == typeof(Texture2D) && value == null) field.SetValue(data, new Texture2D(128, 128) { name = field.Name });
			var list = value as System.Collections.IList;
			if (list != null)
				for (int i = 0; i < list.Count; i++)
				{
					if (field.FieldType == typeof(Texture2D[]) && list[i] == null) list[i] = new Texture2D(128, 128) { name = field.Name };
					else if (list[i] != null && !(list[i] is Object) && !(list[i] is string) && list[i].GetType().IsClass) BlankArt(list[i]);
				}
			else if (value != null && !(value is Object) && !(value is string) && value.GetType().IsClass) BlankArt(value);
		}
	}
}
