// The host's part of loading the game's first scene: the objects the scene holds (the game controller
// with the managers the game finds at start, the UI root, the camera) and the data the scene's assets
// hold (the four cuisines' items, the popup texts). The engine stand-in fills every other serialized
// field the way a loaded scene leaves none unset.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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

		var ui = new GameObject("UIRoot");
		ui.AddComponent<AudioSource>();
		ui.AddComponent<UIRoot>();
		var popupTexts = new GameObject("InfoPopup").AddComponent<UIPopupInfo>();
		popupTexts.transform.SetParent(ui.transform);
		popupTexts.PopUpData = Resources.Load<TextAsset>("PopupTexts");

		Engine.FillUnsetFields();
		// The kitchen is the cuisine prefab's, loaded with a level: the first scene holds none of it.
		Object.DestroyImmediate(Object.FindObjectOfType<meSectionGeomatry>().gameObject);
		Object.DestroyImmediate(Object.FindObjectOfType<meKitchenControllerBase>().gameObject);
		// What the scene's widgets carry beyond their own fields.
		UIRoot root = ui.GetComponent<UIRoot>();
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
