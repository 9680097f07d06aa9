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
			typeof(meRemoteDataController), typeof(meNotifications), typeof(meIAPData), typeof(meInAppController),
			typeof(LevelConfigure), typeof(meLevelController), typeof(mePowerUpController), typeof(meVFXController),
			typeof(dcOperationManager), typeof(meDailyChallengeController), typeof(AssignTask),
			typeof(TutorialController), typeof(meMainStory), typeof(UserAuthenticationManager), typeof(meFireLoadXmlOnLevelStart) })
			game.AddComponent(manager);

		var level = game.GetComponent<LevelConfigure>();
		level.northernData = LoadCuisine("Northern");
		level.southernData = LoadCuisine("Southern");
		level.coastalData = LoadCuisine("Coastal");
		level.indoChinaData = LoadCuisine("IndoChina");

		new GameObject("Background", typeof(SpriteRenderer), typeof(UIBGScale));
		var levels = game.GetComponent<meLevelController>();
		levels.iCusineUnlockLevels = new[] { 0, 15, 30, 45 };
		levels.iCusineMaxStars = new[] { 180, 180, 288, 288 };
		levels.iCusineUnlockGems = new int[4];

		var vfx = game.GetComponent<meVFXController>();
		vfx.vfxObjectPrefabs = new[] {
			Effect<UIFlyToPos>("Coin_ToHUD"), Effect<UIFlyToPos>("supply"), Effect<UIFlyToPos>("diamond"),
			Effect<SkeletonAnimation>("BurntFood"), Effect<meEffect>("FoodReady"), Effect<meEffect>("ChoppingEffect"), Effect<meEffect>("Masala_Mix") };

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
		foreach (UIResultScreen result in new[] { root.resultScreen, root.holiUIResultScreen })
		{
			result.stars = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.vfxStars = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starsTouch = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starEffects = Widgets<Image>(3).Select(i => i.gameObject).ToArray();
			result.starLineFills = Widgets<Image>(3).Select(i => i.GetComponent<RectTransform>()).ToArray();
			result.starLineFillsLose = Widgets<Image>(3).Select(i => i.GetComponent<RectTransform>()).ToArray();
			result.rewardBox.AddComponent<Image>();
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
		root.splash.LoadiingScreen.SetActive(false);
		root.splash.LoadiingScreen.AddComponent<UIProgressbar>();
		root.homeScreen.continueCurrentcuisine = Blanks<Sprite>(4);
		Object.FindObjectOfType<UIBGScale>().spriteImage.sprite = Resources.Load<Sprite>("MainBG");
		root.levelSelect.dayObjs = Enumerable.Range(0, 8).Select(LevelDay).ToArray();
		root.shop.SupplyTextTimer.AddComponent<Text>();
		root.loadingScreen.playObject.AddComponent<Animator>();
		root.levelSelect.panel.AddComponent<ScrollRect>().content = new GameObject("Days").GetComponent<RectTransform>();
		root.levelSelect.panel.AddComponent<ScrollSnapRect>();
		meSpecialOffer offer = Object.FindObjectOfType<meSpecialOffer>();
		offer.pddata.SetOf1Text2 = new int[1]; offer.pddata.SetOf2Text2 = new int[2]; offer.pddata.SetOf3Text2 = new int[3]; offer.pddata.SetOf4Text2 = new int[4];
		offer.spdData.SetOf1Text = Widgets<Text>(1); offer.spdData.SetOf2Text = Widgets<Text>(2); offer.spdData.SetOf3Text = Widgets<Text>(3); offer.spdData.SetOf4Text = Widgets<Text>(4);
	}

	/// A day page of the level select: twelve level cards, each with its stars.
	static GameObject LevelDay(int day)
	{
		var page = new GameObject("Day" + (day + 1));
		for (int i = 0; i < 12; i++)
		{
			var card = new GameObject("Level" + (day * 12 + i + 1), typeof(Image)).AddComponent<UILevelCard>();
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
		return data;
	}
}
