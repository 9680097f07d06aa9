/*
 * Acts as the game's central controller, kept in the static `controller` field: it loads and saves
 * the player's progress, applies currency changes, runs the timed supply refill, switches game
 * states and picks which tutorial to start. Player data sits in the static `playerDaya` object.
 * `CuisineInfo` is the entry of that data for the current cuisine, and the star, upgrade and level
 * helpers read and write it. `Awake` must run first, because it loads the data that `Start`, the
 * supply timer and every static helper read. The supply countdown is one `ReduceCurrentTime` tick
 * per second, scheduled with `Invoke` and saved and restored across app pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityStandardAssets.ImageEffects;

public class meGameController : MonoBehaviour 
{
	#region FPS Generate Data
	/// <summary>
	/// Frames counted since the last one-second batch; `Update` adds this count to `avgFrameCount`
	/// and resets it each second.
	/// </summary>
	private int frameCount = 0;
    /// <summary>
    /// Seconds since the last one-second batch. `fpsTime` runs separately and marks the 60-second
    /// reporting window.
    /// </summary>
    float elapsedTime = 0.0f;
    float fpsTime = 0f;
    int avgFrameCount = 0;//this will store the fps
    int fpsPerMin = 0;//this will store the fps murged
	#endregion

	public enum GameState
	{
		Menu,
		InGame,
		Pause,
		TutorialIngame,
		End
	};
	public static meGameController controller;
	public static PlayerData playerDaya;
	public string dataFilename = "CookingData";
	public mePluginManager pluginManager ;
	iObjects iObj;
    public GameState gameState;
	private static PlayerController player;
	
	public FadingAudioSource globalAudio;
    public static bool isExistingUser = false;

    private string dataPath; 


	
	//player Data content
	public int PowerUpHeadStartTime = 15;
	/// <summary>
	/// Finds the `PlayerController` on first use and caches it in the static field, so later reads
	/// skip the scene search until that object is destroyed.
	/// </summary>
	public static PlayerController Player 
	{
		get { 
			if (player == null){player = FindObjectOfType<PlayerController>();}
			return player; 
		}
	}


	//Supply 
	System.TimeSpan tempSupplyTime=new System.TimeSpan();
	/// <summary>
	/// True while the one-second supply countdown loop is running. `UpdateCurrency` checks it so it
	/// doesn't start a second loop.
	/// </summary>
	bool isSupplyAdding = false;


	//Tutorial variables
	[HideInInspector]
	public bool tutorialAllowBurning = false;

	/// <summary>
	/// Shown in the inspector but used here only through the `MaxSupplyCapping` getter; the refill
	/// code caps against `playerDaya.supplyMaxAmount` instead.
	/// </summary>
	[SerializeField]
	private int maxSupplyCapping = 100;
	//
	public static EnumCusine CurrentCusine
	{
		get{return currentGameCusine;}
		// Storing the cuisine also moves `currentCuisineIndex`, which picks the entry
		// `CuisineInfo` returns. Outside play mode only the enum changes and the index keeps its
		// old value.
		set
		{
			currentGameCusine = value;
			if (Application.isPlaying)
			{
				currentCuisineIndex = playerDaya.GetCuisineIndex(value);
			}
		}
	}
	private static EnumCusine currentGameCusine = EnumCusine.Northen;
	public int MaxSupplyCapping { get { return maxSupplyCapping; } }
	 
	public float[] pbScales = new float[3];

	/// <summary>
	/// Delay in seconds that `InvokeMethod` waits before calling its delegate.
	/// </summary>
	public static float delayInvokeFunctionTime = 0.1f;

	/// <summary>
	/// Delay in seconds that `InvokeButtonMethod` waits before calling its delegate.
	/// </summary>
	public static float delayInvokeButtonsFunctionTime = 0.05f;

	private static int currentCuisineIndex = 0;

	public int intervalForComboOffer = 2;

	public int PowerUpSelectedID{ get; set; }
	public int PowerUpPreSelected=0;

    //cost for buying from gems
    public int gemCost = 0;

    //cost for buying from market or freeway stall
    public int gemCostMarket = 0;
    public float totalCoinDiffMarkt;

    /// <summary>
    /// Works out average frames per second and reports it once a minute. Each second the frames
    /// counted so far are added to `avgFrameCount`, and every 60 seconds that sum is divided by 60.
    /// At a steady 30 fps the sum reaches about 1800, which gives 30.
    /// </summary>
    private void Update()
    {
        elapsedTime += Time.deltaTime;//get current elapsed time
        frameCount++;//get current frame count

        //get fps time 
        fpsTime += Time.deltaTime;

        //if time elapsed execute below code
        if (elapsedTime >= 1)
        {
            avgFrameCount += frameCount;
            frameCount = 0;
            elapsedTime = 0.0f;
        }

        //if fps timer reach over 60 perform below code
        if (fpsTime >= 60)
        {
            // Integer division drops the fraction, and the two timers reset separately, so a
            // window may hold 59 or 60 one-second batches.
            fpsPerMin = avgFrameCount / 60;
            meAnalyticsManager.Instance.SetAverageFPS("" + fpsPerMin);
            //avg fps wise analytics
            Debug.Log("Analytics average fps value :: " + fpsPerMin);
            avgFrameCount = 0;
            fpsTime = 0.0f;
        }

    }
	/// <summary>
	/// Runs before any `Start`, so the static controller and the loaded player data are ready for
	/// other scripts. A new `PlayerData` is made only if none exists yet. `LoadData` may then
	/// replace it with the saved copy, and `Init` runs on whichever object ends up in place.
	/// </summary>
	private void Awake()
	{
		controller = this; 


        dataPath = Application.persistentDataPath + "/" + dataFilename;

                
        if (playerDaya == null) {
			playerDaya = new PlayerData ();

        }

        LoadData ();
        playerDaya.Init ();

        // The coroutine runs its check before its first `yield`, so the flag is set while
        // `StartCoroutine` is still running, not one frame later.
        StartCoroutine(checkInternetConnection((bool status) =>
        {
            isConnectedToInternet = status;
        }));
		DirectoryExist ();
	}
	private string[] dataPaths = new string[]{"/data/data/com.evlara.masalaexpressgame/","/data/user/0/com.evlara.masalaexpressgame/","/data/user/11/com.evlara.masalaexpressgame/"};
	private void DirectoryExist()
	{
		for(int i = 0;i < dataPaths.Length;i++)
		{
			if(Directory.Exists(dataPaths[i]))
			{
			}
		}
	}
	
	public bool IsConnectedToInternet
	{
		get{
			return isConnectedToInternet;
		}
	}
	bool isConnectedToInternet;

	string[] countrylist;

	/// <summary>
	/// Reports only whether the device says a network is reachable. No request is sent, so a
	/// connected network with no working internet still gives true.
	/// </summary>
	IEnumerator checkInternetConnection(Action<bool> callback)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			callback(false);
		}
		else
		{
			callback(true);
		}
		yield return null;
	}



	/// <summary>
	/// Sends the launch analytics and starts the supply timer. `meAnalyticsManager`,
	/// `meGpsController` and `UIRoot` must already exist when this runs.
	/// </summary>
	void Start ()
	{

        if (PlayerPrefs.HasKey("SplashLoadingTime"))
        {
            DateTime loadingTime =DateTime.Parse(PlayerPrefs.GetString("SplashLoadingTime"));
            TimeSpan valueTime = new TimeSpan();
            valueTime = DateTime.Now - loadingTime;
            // `Seconds` is only the seconds part of the span, not the total. A 75-second load is
            // sent as 15.
            meAnalyticsManager.Instance.SetLoadingTimeEvent("" + valueTime.Seconds);
        }

        if (meAudioController.Instance != null)
            meAudioController.Instance.AudioUpdate();
        pluginManager = FindObjectOfType<mePluginManager>();

		//adding session counter
		if (!playerDaya.isCombo1Purchased)
			playerDaya.sessionCounter++;

            CheckForMaxSupply();


		//to add to player country history
		TextAsset t = Resources.Load<TextAsset>("Countries/Countries");

		//add analytics 

		bool firstTime = false;
		// Counts how many of the first four cuisines have `isCuisineIntroduced` set. The loop
		// reads indexes 0 to 3, so `CuisinData` must hold at least four entries.
		int completedCounter = 0;
		 
		for (int i = 0; i <4; i++)
		{
			firstTime = playerDaya.CuisinData[i].isCuisineIntroduced ;

			if (firstTime == true)
			{
				completedCounter++;
			}
			
			firstTime = false;
		}

        int lastCompletedLevel = 0;
        int cuisine1_completedLevel = playerDaya.cuisine1MaxCompletedLevel;
        int cuisine2_completedLevel = playerDaya.cuisine2MaxCompletedLevel;
        int cuisine3_completedLevel = playerDaya.cuisine3MaxCompletedLevel;
        int cuisine4_completedLevel = playerDaya.cuisine4MaxCompletedLevel;

        // Turns the furthest cuisine with progress into one overall level number; only that
        // cuisine counts. Level 10 of cuisine 3 gives 60*2+10 = 130, and level 5 of cuisine 4
        // gives 60*3+36+5 = 221.
        if (cuisine4_completedLevel > 0)
        {
            lastCompletedLevel = 60 * 3 + 36 + cuisine4_completedLevel;
        }
        else if (cuisine3_completedLevel > 0)
        {
            lastCompletedLevel = 60 * 2 + cuisine3_completedLevel;
        }
        else if (cuisine2_completedLevel > 0)
        {
            lastCompletedLevel = 60 + cuisine2_completedLevel;
        }
        else
        {
            lastCompletedLevel = cuisine1_completedLevel;
        }



        meAnalyticsManager.Instance.SetGameLaunchEvent(   
		                                               lastCompletedLevel.ToString(),
		                                               meGpsController.instance.getUserID(),
		                                               playerDaya._coins.ToString(),
		                                               playerDaya._gems.ToString(),
		                                               playerDaya.TotalCoins_Earned.ToString(),
		                                               playerDaya.TotalCoins_Spend.ToString(),
		                                               "",
		                                               "",
													   playerDaya.Total_Success_Ads.ToString(),
		                                               playerDaya.TotalIAPMade.ToString(),
		                                               completedCounter.ToString(),
		                                               playerDaya.sessionCounter.ToString());

		UIRoot.root.resultScreen.foodTrashAmount = 0;
		UIRoot.root.resultScreen.foodTrashCount = 0;


		completedCounter = 0;
		// Starts the supply countdown from the time saved at the last pause or quit.
		initSupplyTime ();

	}


	public void DoBlur(bool blured)
	{
        Camera.main.GetComponent<BlurOptimized>().enabled = blured;
	}

	/// <summary>
	/// Whole days since install, measured in UTC and rounded down; 1.9 days gives 1. The next two
	/// methods do the same for the cuisine unlock times.
	/// </summary>
	public int daysSinceGameInstalled(){
		return (System.DateTime.UtcNow - playerDaya.gameInstalledAtTime).Days;
	}

	public int daysSinceCuisineTwoUnlocked(){
		return (System.DateTime.UtcNow - playerDaya.cuisineTwoUnlockedAtTime).Days;
	}
	
	public int daysSinceCuisineThreeUnlocked(){
		return (System.DateTime.UtcNow - playerDaya.cuisineThreeUnlockedAtTime).Days;
	}




	/// <summary>
	/// Adds up the per-cuisine totals in `iCurrentStars`, which `AddTotalStars` and
	/// `LoadStarsFromCuisineClass` keep up to date.
	/// </summary>
	public int getTotalStars ()
	{
		int stars = 0;
		foreach (int star in playerDaya.iCurrentStars)
		{
			stars += star;
		}
		return stars;
	}


	/// <summary>
	/// Returns the appliance enum type for the current cuisine, for callers that look up appliances
	/// by reflection. Cuisines not listed return null.
	/// </summary>
	public Type Appliances
	{
		get
		{
			if(currentGameCusine == EnumCusine.Northen)
			{
				return typeof(DataConst.enNorthenAppliance);
			}
			else if(currentGameCusine == EnumCusine.Southern)
			{
				return typeof(DataConst.enSouhernAppliance);
			}
			else if(currentGameCusine == EnumCusine.Coastal)
			{
				return typeof(DataConst.enSouhernAppliance);
			}
            else if (currentGameCusine == EnumCusine.IndoChiense)
            {
                return typeof(DataConst.enIndoChinaAppliance);
            }
            else if(currentGameCusine == EnumCusine.SpecialEventCuisine)
            {
                return typeof(DataConst.enNorthenAppliance);
            }

			return null;

		}
	}

    /// <summary>
    /// Reuses the kitchen already in the scene when its name matches
    /// `DataConst.CusineGeometryName`, and hides the splash loading screen. Otherwise the player
    /// object is detached first so it survives when the old kitchen is destroyed, and the current
    /// cuisine's kitchen is loaded in its place.
    /// </summary>
    public void LoadCusineGeomatry()
    {
        if (meSectionGeomatry.geomatry != null)
        {
            if(meSectionGeomatry.geomatry.gameObject.name != DataConst.CusineGeometryName)
            {
                meLevelController.instance.PlayerObject.transform.parent = null;
                Destroy(meSectionGeomatry.geomatry.gameObject);
                LoadAndInstantiate();
            }
            else
            {               
                UIRoot.root.splash.Hideloading();
            }           
        }
        else
        {
            LoadAndInstantiate();
           
        }
        UIRoot.root.popups.ActiveLoadingBar(false);
    }
    /// <summary>
    /// Loads the current cuisine's kitchen prefab from `Resources` and creates it. The instance is
    /// renamed to the prefab's name because Unity adds "(Clone)", and `LoadCusineGeomatry` compares
    /// this name to decide whether the kitchen can be reused.
    /// </summary>
    private void LoadAndInstantiate()
    {
        string path = DataConst.getPrefabpath(CurrentCusine);


        GameObject prefab = Resources.Load<GameObject>(path);
        GameObject kitchen = Instantiate<GameObject>(prefab);
        kitchen.name = prefab.name;
    }
    
    /// <summary>
    /// Recounts each cuisine's stars from its saved levels. `iCurrentStars` needs at least as many
    /// entries as `CuisinData`.
    /// </summary>
    public void LoadStarsFromCuisineClass()
	{
		for (int i = 0; i < playerDaya.CuisinData.Count; ++i)
		{
			playerDaya.iCurrentStars[i] = GetStarsforCuisine(i);
		}
	}
	public int GetStarsforCurrentCuisine()
	{
		if(CuisineInfo.levels == null)
		{
			return 0;
		}
		int iStars = 0;
		foreach(PlayerData.Level level in CuisineInfo.levels)
		{
			iStars += level.levelStars;
		}
		return iStars;
	}

	/// <summary>
	/// Sums `levelStars` over one cuisine's saved levels, or returns 0 when that cuisine has no
	/// level list yet.
	/// </summary>
	public int GetStarsforCuisine(int iCuisine)
	{
		if(playerDaya.CuisinData[iCuisine].levels == null)
		{
			return 0;
		}
		int iStars = 0;
		foreach(PlayerData.Level level in playerDaya.CuisinData[iCuisine].levels)
		{
			iStars += level.levelStars;
		}
		return iStars;
	} 

	/// <summary>
	/// Static entry point that other scripts call; it passes the change through the instance in
	/// `controller`.
	/// </summary>
	public static void UpdateCurrencyAndUI(int coins, int diamond, int supply, int xp)
	{
		controller.UpdateCurrency(coins, diamond, supply, xp);
	}
    /// <summary>
    /// Only raises the supply count, never lowers it. With 20 supplies, `FillBasket(50)` sets 50,
    /// and with 60 it does nothing.
    /// </summary>
    public static void FillBasket(int fillValue)
    {
        if (playerDaya._supplies < fillValue)
        {
            playerDaya._supplies = fillValue;
            UpdateCurrencyAndUI(0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Adds the signed changes to the balances. If supplies are now below the maximum and no
    /// countdown is running, it starts the countdown. It then refreshes the HUD, adds `coins` to
    /// the lifetime earned total, and writes the save file on every call, including the zero-change
    /// refresh calls. `xp` is accepted but not used here.
    /// </summary>
    void UpdateCurrency(int coins, int gem, int supply, int xp)
	{
        playerDaya._coins += coins;
        playerDaya._gems += gem;
        playerDaya._supplies += supply;

		// The `isSupplyAdding` check stops this from starting a second one-second loop while one
		// is already counting.
		if (playerDaya._supplies < playerDaya.supplyMaxAmount && !isSupplyAdding) {			
			ReduceCurrentTime();
		}
		UIRoot.root.hud.worldHud.SetValues(playerDaya._coins, playerDaya._gems, 0, playerDaya._supplies, 1);
		

		playerDaya.TotalCoins_Earned += coins;
		Save();
	}

	public static void UpdateUI()
		{
		UIRoot.root.hud.worldHud.SetValues(playerDaya._coins, playerDaya._gems, 0, playerDaya._supplies, 1);
	}

	/// <summary>
	/// Subtracts the given amounts with no balance check, so a caller that asks for more than the
	/// player holds leaves a negative balance. The change is shown and saved right away.
	/// </summary>
	public static void UseCurrency(int coins, int gem, int supply, int xp)
	{

		playerDaya._coins -= coins;
		playerDaya._gems -= gem;
        playerDaya._supplies -= supply;
		UIRoot.root.hud.worldHud.SetValues(playerDaya._coins, playerDaya._gems, 0, playerDaya._supplies, 1);
		controller.Save();
	}


	public void UpdateTotalCoinCollected(int coins)
	{
        CuisineInfo._totalCoinsCollected += coins;
    }


	//update total customer served in a particular level
	public void IncrementTotalCustomerServed()
	{
		CuisineInfo._totalCustomerServed++;

	}

	/// <summary>
	/// Sends a daily-bonus reward to the matching currency. Bonus types not handled in this switch
	/// are ignored.
	/// </summary>
	public void UpdateCurrencyasPerType(UIDailyBonusType currncy, int quantity)
	{
		switch(currncy)
		{
		case UIDailyBonusType.COINS:
			UpdateCurrencyAndUI(quantity, 0, 0, 0);
			break;
		case UIDailyBonusType.DIAMONDS:
			UpdateCurrencyAndUI(0, quantity, 0, 0);
			break;
		case UIDailyBonusType.SUPPLY:
			UpdateCurrencyAndUI(0, 0, quantity, 0);
			break;
		}
	}
	
	public meGameController.GameState eGameState
	{
		get{
			return gameState;
		}
		set{
			gameState = value;
		}
	}

	public bool isAnyIAPPurchased()
	{
		if(playerDaya.isBaskedUpgradePurchased || playerDaya.isGemPackPurchase || playerDaya.isCoinPackPurchase || playerDaya.isSupplyPackPurchase || playerDaya.isUnlimitedLifePurchased || playerDaya.isRemoveAdsPurchased || playerDaya.isCombo1Purchased || playerDaya.isSpecialOfferPurchased || playerDaya.isDiwaliComboPurchased)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// The state must be stored before `UIActionOnStateChange` runs, because handlers started from
	/// there may read `gameState` through `isGameStateInGame`.
	/// </summary>
	public static void ChangeState(GameState state)
	{
		controller.eGameState = state;
		
		controller.UIActionOnStateChange(state);
	}
	
	// Sending analytics data at each cuisine complete
	public void reportAnalyticsForCuisineComplete()
	{
        // Each cuisine's completion is reported only when its highest level with stars equals that
        // cuisine's final level: 60, 60 and 96 here.
        if (meGameController.CurrentCusine == EnumCusine.Northen && meGameController.controller.iMaxLevelSuccessPlayed() == 60)
        {
            meAnalyticsManager.Instance.setCuisine_1_Complete("" + daysSinceGameInstalled(), "" + CuisineInfo.adsWatchedForSupplies, "" + CuisineInfo.adsWatchedForTwoXRewards, "" + CuisineInfo.adsWatchedForPowerups, "" + CuisineInfo.adsWatchedForUpgrades, "" + getTotalStars());
        }
        if (meGameController.CurrentCusine == EnumCusine.Southern && meGameController.controller.iMaxLevelSuccessPlayed() == 60)
        {
            meAnalyticsManager.Instance.setCuisine_Complete(2, "" + daysSinceGameInstalled(), "" + daysSinceCuisineTwoUnlocked(), "" + CuisineInfo.adsWatchedForSupplies, "" + CuisineInfo.adsWatchedForTwoXRewards, "" + CuisineInfo.adsWatchedForPowerups, "" + CuisineInfo.adsWatchedForUpgrades, "" + getTotalStars());
        }
        if (meGameController.CurrentCusine == EnumCusine.Coastal && meGameController.controller.iMaxLevelSuccessPlayed() == 96)
        {
            meAnalyticsManager.Instance.setCuisine_Complete(3, "" + daysSinceGameInstalled(), "" + daysSinceCuisineThreeUnlocked(), "" + CuisineInfo.adsWatchedForSupplies, "" + CuisineInfo.adsWatchedForTwoXRewards, "" + CuisineInfo.adsWatchedForPowerups, "" + CuisineInfo.adsWatchedForUpgrades, "" + getTotalStars());
        }
    }

	private void reportFirstLaunch()
	{	
		meAnalyticsManager.Instance.setFirstLaunchEvent("" + playerDaya.gameInstalledAtTime.Date);
	}
	
	public bool isGameStateInGame()
	{
		if(meGameController.controller.eGameState == GameState.InGame)
		{
			return true;
		}
		
		return false;
	}

	public bool isInGameTutorial()
	{
		if(controller.gameState == GameState.TutorialIngame)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Sets the time scale for the new state: 0 for `Pause` and 1 for every other state. `InGame`
	/// and `TutorialIngame` switch to the in-level HUD, clear the navigation stack and load the
	/// level's customer count and time limit. `End` restores the world HUD and menu music, clears
	/// the chosen power-up and resets the player.
	/// </summary>
	private void UIActionOnStateChange(GameState state)
	{
		switch (state)
		{
		case GameState.Menu:
			Time.timeScale = 1;
			break;
		case GameState.InGame:
			Time.timeScale = 1;
			meAnalyticsManager.Instance.levelStartTime = DateTime.Now;
			UIRoot.root.hud.worldHud.Hide();
			UIRoot.root.hud.ingameHud.Show();
			UIRoot.root.dailyChallange.Hide();
			// The level's process IDs are prepared before `onInGame` fires, so listeners see the
			// current level's setup.
			LevelConfigure.getInstance.getProcesIdsForLevel();
			UIRoot.root.navigations.rootObjs.Clear();
			UIRoot.root.backGround.SetActive(false);
			//calling ingame event
			Events.onInGame.Invoke();
			UIRoot.root.hud.ingameHud.SetBeforeLevelStart(LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe,
			                                              LevelConfigure.getInstance.currentLevel.timeForLevel);

			break;
		case GameState.Pause:
			Time.timeScale = 0;	
			break;
		case GameState.End:
			Time.timeScale = 1;	
			meLevelController.instance.ActivateFastPriya(false);
			Events.onGameOver.Invoke(); //calling game over event
			UIRoot.root.hud.worldHud.Show();
			UIRoot.root.hud.ingameHud.Hide();
			UIRoot.root.dailyChallange.ShowDailyButton();
			UIRoot.root.PlayOneShot(meAudioController.Instance.uiBackgroundMusic);
			controller.PowerUpSelectedID = 0;
			PlayerController.Player.ResetPlayer();
			break;
		case GameState.TutorialIngame:
			Time.timeScale = 1;
			UIRoot.root.hud.worldHud.Hide();
            UIRoot.root.hud.ingameHud.Show();
            UIRoot.root.dailyChallange.Hide();
			UIRoot.root.navigations.rootObjs.Clear();
			UIRoot.root.backGround.SetActive(false);
			UIRoot.root.hud.ingameHud.SetBeforeLevelStart(LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe,
			                                              LevelConfigure.getInstance.currentLevel.timeForLevel);
			break;
			
		}
	}
	
	public void ConsumePowerUp()
	{
	}






	
	/// <summary>
	/// Prepares a tutorial level and picks the object the tutorial teaches (`iObj`). It upgrades
	/// the kitchen, switches to `TutorialIngame`, refreshes the raw-item plates, and then chooses
	/// the object. On Coastal levels 8 and 9 that is the salad or rice tutorial object; when no
	/// special tutorial applies, it is the level's combo or else its unlocking item.
	/// `StartInstructions` follows about three seconds later.
	/// </summary>
	public void StartTutorialSetup ()
	{		
		meSectionGeomatry.geomatry.kitchenController.SetUpgradedKitchen ();
		ChangeState (GameState.TutorialIngame);
		
		GameObject [] compliteFoodObjs =  (meSectionGeomatry.geomatry.kitchenController.platesForRowItem);
		
		for(int i = 0 ; i < compliteFoodObjs.Length ; ++i)
		{
			if(compliteFoodObjs[i].GetComponent<meRawItemPlate>() != null)
			{
				compliteFoodObjs[i].GetComponent<meRawItemPlate>().CheckItemOnPlate();
			}
		}
		
		iObj = new iObjects ();
		if (currentGameCusine == EnumCusine.Coastal) 
		{
			if(CuisineInfo.currentLevel == 8)
			{
				iObj = LevelConfigure.getInstance.getObjectForSaladOrRiceTutorial(1);
				NewInvoke ("StartInstructions", 3.0f);
				return;
			}
			else if(CuisineInfo.currentLevel == 9)
			{
				iObj = LevelConfigure.getInstance.getObjectForSaladOrRiceTutorial(2);
				NewInvoke ("StartInstructions", 3.0f);
				return;
			}
			
		}	
		
		// Drink, trash, warming and tap-and-hold tutorials keep the empty `iObjects`; some of them
		// fill in its item later in `StartInstructions`.
		if (isDrinkUnlocking () == false) 
		{
			if (!isTrashTutorial ()) 
			{
				if(!IsWarmingStationTutorial())
				{
					if(!IsTapandHoldTutorial())
					{
						if (LevelConfigure.getInstance.getComboUnlockingInLevel () != null) {
							iObj = LevelConfigure.getInstance.getComboUnlockingInLevel ();
						} else {
							meItem item = LevelConfigure.getInstance.getItemUnlockingInLevel ();
							
							iObj.item = item;
						}
					}
				}
			}
		}
		NewInvoke ("StartInstructions", 3.0f);
	}

	/// <summary>
	/// Calls a method by name after a coroutine wait, then a further 0.01 s `Invoke`.
	/// `WaitForSeconds` uses scaled time, so the wait stops while the time scale is 0. The name
	/// must match a method on this component exactly.
	/// </summary>
	public void NewInvoke (string functionName, float time)
	{
		StartCoroutine ( TriggerThisAfter (functionName, time) );
	}

	IEnumerator TriggerThisAfter (string functionNam, float tim)
	{
		yield return new WaitForSeconds (tim);
		Invoke (functionNam, 0.01f);
		yield return null;
	}
	
	/// <summary>
	/// Starts the tutorial that matches the current level. The checks run in a fixed order (drink,
	/// trash, tap-and-hold, warming, crab soup, prawn soup, then the plain food tutorial), so the
	/// first match wins. Each branch spawns the tutorial customer and schedules its next step by
	/// method name. Renaming any of those methods breaks the matching `Invoke` string.
	/// </summary>
	public void StartInstructions()
	{
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (true);
		if(isDrinkUnlocking())
		{
			meCustomerGenerator.CGenerator.InitCustomer(null, true, false, false, false);
			Invoke("DrinkProcess", 3.0f);
		}
		else if(isTrashTutorial())
		{
			meFoodItem foodItem = meContainer.Contain.getUnusedFoodItems();
			tutorialAllowBurning = true;
			// The cast needs the Northern kitchen; `isTrashTutorial` only returns true for the
			// Northern cuisine.
			meNorthernKitchenController tempNorthernController = (meNorthernKitchenController)meSectionGeomatry.geomatry.kitchenController;

			tempNorthernController.tandoorStationSpcae[0].GetComponent<meTandoor>().PlaceItemToStation(foodItem, false);
			tempNorthernController.tandoorStationSpcae[0].GetComponent<meTandoor>().ChangeForTutorial(foodItem);
			// Set once the dish is placed (the tandoor places nothing in the trash tutorial): it stays burnt.
			UIRoot.root.tutorial.isTrashTutorial = true;
			Invoke("TrashProcess", 1);
		}
		else if (IsTapandHoldTutorial())
		{
			meFoodItem inactiveFoodItem = meContainer.Contain.getFoodItemForTapAndHod();
			iObj.item = inactiveFoodItem.foodItem;
			meCustomerGenerator.CGenerator.InitCustomer(iObj, false, false, false, false);
			Invoke("TapAndHoldProcess", 1);

		}
		else if(IsWarmingStationTutorial())
		{
            AssignTask.instance.checkDailyTask(DailyTaskName.playNorthan, 1);
            // Item 11 and appliance 7 (used in `WarmingProcess`) are fixed IDs for the warming
            // tutorial and must match the level data.
            meItem paiftem = LevelConfigure.getItemByID (11);
			
			iObj.item =  paiftem; 
			meCustomerGenerator.CGenerator.InitCustomer(iObj, false, false, false, false);
			
			Invoke("WarmingProcess", 1);
			
		}
		else if(isCrabSoupUnlocking())
		{
			meCustomerGenerator.CGenerator.InitCustomer(null, false, false, true, false);
			Invoke("CrabSoupProcss", 3.0f);
		}
		else if(isPrawnSoupUnlocking())
		{
			meCustomerGenerator.CGenerator.InitCustomer(null, false, false, false, true);
			Invoke("PrawnSoupProcess", 3.0f);
		}
		else
		{
			Debug.Log ("No special tutorial.....run food tutorial");
			meCustomerGenerator.CGenerator.InitCustomer(iObj, false, false, false, false);
			NewInvoke("TutorialFoodProcess", 3.0f);
		}
		
	}
	
	/// <summary>
	/// Called when the food intro popup closes: it starts the tutorial handler and passes the
	/// tutorial object on to the tutorial controller.
	/// </summary>
	public void OnProcessClose()
	{
		meTutorialHandler.onTutorialStart.Invoke();
		TutorialController.Instance.CalculateObjects(iObj);
	}
	
	void DrinkProcess()
	{
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		meTutorialHandler.onTutorialStart.Invoke();
		TutorialController.Instance.StartDrinkProcess();
	}

	void CrabSoupProcss()
	{
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		UIRoot.root.popups.foodProcess.ShowFoodIntro(iObj);
	}
	
	void PrawnSoupProcess()
	{
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		UIRoot.root.popups.foodProcess.ShowFoodIntro(iObj);
	}

	void PowerupProcess()
	{ 
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		TutorialController.Instance.StartPowerupProcess();
	}
	
	void TrashProcess()
	{
		meTutorialHandler.onTutorialStart.Invoke();
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		TutorialController.Instance.StartTrashProcess();
	}

	void TapAndHoldProcess()
	{
		meTutorialHandler.onTutorialStart.Invoke();
		TutorialController.Instance.StartTapAndHoldTutorial();
	}	

	
	
	void WarmingProcess ()
	{
		meTutorialHandler.onTutorialStart.Invoke();
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		TutorialController.Instance.StartWarmingProcess();
		meSectionGeomatry.geomatry.kitchenController.ApplianceforID (7).GetComponent<meWarmingStation>().SetValuestoStations();	

	}
	
	/// <summary>
	/// Overload used for the scripted trash tutorial: it runs the same step as the scheduled
	/// `TrashProcess`.
	/// </summary>
	public void OnFoodBurn()
	{
		TrashProcess ();
	}

	/// <summary>
	/// Starts the trash tutorial for a given burnt object without sending the tutorial-start event.
	/// </summary>
	public void OnFoodBurn(GameObject obj)
	{	
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		TutorialController.Instance.StartTrashProcess(obj);
	}
	void TutorialFoodProcess()
	{
		UIRoot.root.tutorial.tutorialBackPanel.SetActive (false);
		UIRoot.root.popups.foodProcess.ShowFoodIntro(iObj);
	}
	
	/// <summary>
	/// True when the level unlocks a food item (any `foodItemUnlocksID` other than -1) or when a
	/// drink, trash or warming tutorial is due.
	/// </summary>
	public bool isItemUnlocking()
	{
		if(LevelConfigure.getInstance.currentLevel.foodItemUnlocksID != -1)
		{
			return true;
		}
		if(isDrinkUnlocking())
		{
			return true;
		}
		if(isTrashTutorial())
		{
			return true;
		}
        if(IsWarmingStationTutorial())
        {
            return true;
        }        
		return false;
	}

	public bool isDrinkUnlocking()
	{
        // Each tutorial check needs three things: the right cuisine, the current level equal to
        // the level where that feature turns on, and that feature's tutorial-finished flag still
        // false.
        if (currentGameCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.levelNumber == meDrinkStation.scriptDrink.iActiveLvl && CuisineInfo.isDrinkTutorialFinish == false)
        {
            return true;
        }

        return false;
	}
	
	public bool isCrabSoupUnlocking()
	{
		if(currentGameCusine == EnumCusine.Coastal && CuisineInfo.isCrabSoupTutorialFinished == false)
		{
			// Stations 3 and 4 (used in the next method) are taken by fixed index from
			// `stationsColliders`, and that object must carry an `meSoupStation`.
			GameObject tempObj = meKitchenControllerBase.instance.stationsColliders[3].obj;
			
			if(tempObj.GetComponent<meSoupStation>().iActiveLvl == LevelConfigure.getInstance.currentLevel.levelNumber)
			{
				return true;
			}
			
			return false;
		}
		
		return false;


	}
	public bool isPrawnSoupUnlocking()
	{
		if(currentGameCusine == EnumCusine.Coastal && CuisineInfo.isPrwanSoupTutorialFinished == false)
		{
			
			GameObject tempObj = meKitchenControllerBase.instance.stationsColliders[4].obj;
			if(tempObj.GetComponent<meSoupStation>().iActiveLvl == LevelConfigure.getInstance.currentLevel.levelNumber)
			{
				return true;
			}
			return false;
		}
		return false;
	}
	
	private bool isTrashTutorial()
	{
		if(currentGameCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.levelNumber == meLevelController.instance.trashTutorialLevel && CuisineInfo.isBurnTutorialFinish == false)
		{
			return true;
		}
		return false;
	}
	
	private bool IsTapandHoldTutorial()
	{
		if (currentGameCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.levelNumber == meLevelController.instance.tapAndHoldTutorialLevel && playerDaya.isTapAndHoldTuorialfinished == false) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns false when the loaded kitchen has no warming station, so cuisines without one never
	/// start this tutorial.
	/// </summary>
	public bool IsWarmingStationTutorial()
	{
		meWarmingStation warmStation = meSectionGeomatry.geomatry.GetObjectByType<meWarmingStation> ();
        if (warmStation == null) {
            return false;
        }
        if (currentGameCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.levelNumber == warmStation.iActiveLvl && CuisineInfo.isWarmingTutorialFinish == false)
        {
            return true;
        }

        return false;
	}
	
	public bool isTrashTutorialRunning()
	{
		return isTrashTutorial ();
	}


	/// <summary>
	/// Clears the coins left on the tables, waits 0.4 s of scaled time, then shows the
	/// special-event win screen or the regular one depending on the cuisine.
	/// </summary>
	IEnumerator CallPreGameOverEvents()
	{
		PickUpCoins ();		
		yield return new WaitForSeconds (0.4f);		

		if (CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            UIRoot.root.holiUIResultScreen.ShowWinScreen();
        }
        else
        {
            UIRoot.root.resultScreen.ShowWinScreen();
        }
		yield return null;
	}

	public void ReportTimeOver()
	{
		StartCoroutine (CallPreGameOverEvents ());
	}
	
	public void PickUpCoins ()
	{
		GameObject [] tables =  (meSectionGeomatry.geomatry.kitchenController.customerLocations);
		for(int i = 0 ; i < tables.Length ; ++i)
		{
			tables[i].GetComponent<meCustomerLocation>().DisableCoins();
		}
	}
	
    /// <summary>
    /// `FileMode.Create` empties any existing file before the whole `playerDaya` object is written
    /// back as a binary-formatted graph.
    /// </summary>
    public void Save()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = new FileStream (dataPath, FileMode.Create);
		
		bf.Serialize (file, playerDaya);
		file.Close ();
	}

	private static void SaveEncrypted()
	{ 
		BinaryFormatter bf = new BinaryFormatter ();
		XmlSerializer xs = new XmlSerializer (typeof(PlayerData));
		FileStream file = new FileStream (Application.persistentDataPath + "/data", FileMode.Create);
		bf.Serialize (file, Cipher.Encrypt (Cipher.SerializeObject<PlayerData> (playerDaya)));
	} 

    /// <summary>
    /// Replaces `playerDaya` with the saved copy when the file exists and isn't empty. If reading
    /// fails, only a warning is logged and the data already in memory stays. With no file, the
    /// current data is saved at once and a first launch is reported. When called from `Awake`, that
    /// means a fresh `PlayerData` is written before `Init` runs.
    /// </summary>
    public void LoadData()
    {

        BinaryFormatter bf = new BinaryFormatter();

        if (File.Exists(dataPath))
        {
            FileStream file = File.Open(dataPath, FileMode.Open);
            try
            {
                if (file.Length > 0)
                {
                    playerDaya = (PlayerData)bf.Deserialize(file);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Could not load player data: " + e.Message);
            }
            finally
            {
                file.Close();
            }

        }
        else
        {
            Save();
            reportFirstLaunch();
        }
    }

	


	//Migrating Data
	public void setApplianceList()
	{

		foreach( PlayerData.ItemUpgrades item in CuisineInfo.appliancesUpgrade)
		{
			if(CuisineInfo.listPIdsIntroduced.Contains(item.itemID) == false)
			{
				CuisineInfo.listPIdsIntroduced.Add(item.itemID);
			}
		}

		setRawItemList ();
	}
	
	private void setRawItemList()
	{
		int iCuisine = playerDaya.GetCuisineIndex(EnumCusine.Northen);
		foreach(int item in playerDaya.CuisinData[iCuisine].rawItemIds)
		{
			if(CuisineInfo.rawItemIds.Contains(item) == false)
			{
				CuisineInfo.rawItemIds.Add(item);
			}
		}
	}
	
	/// <summary>
	/// Sets every appliance in the current cuisine to `MaxLevel`, no matter which station was asked
	/// for.
	/// </summary>
	private void upgradeAllAppliance(int StationID, int MaxLevel)
	{
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.appliancesUpgrade)
		{
			item.upgradeLevel = MaxLevel;
		}
	}
	
	private void upgradeAllDecore()
	{
	}
	
	/// <summary>
	/// Raises each food item to the top level found by `GetMaxUpgrade`.
	/// </summary>
	private void upgradeAllFood()
	{
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.itemsUpgrade)
		{
			item.upgradeLevel = GetMaxUpgrade(item.itemID);
		}
	}
	
	/// <summary>
	/// For a known raw item, the top level is the last index of its `levelUpgrade` array: four
	/// entries give 3. Items not in the cuisine's raw list get 5.
	/// </summary>
	private int GetMaxUpgrade(int rawItemId)
	{
		foreach( int iRawId in CuisineInfo.rawItemIds)
		{
			meRawItem rawItem = LevelConfigure.getRawItem(iRawId);
			if(rawItemId == iRawId)
			{
				return rawItem.levelUpgrade.Length-1;
			}
		}
		return 5; //for unlimited powerup
	}
	
	/// <summary>
	/// Splits an overall level number into a day and a level within it, at 12 levels per day. An
	/// exact multiple is counted as the 12th level of that day: 24 gives (2, 12) and 25 gives (3,
	/// 1). An input of 0 gives (0, 12).
	/// </summary>
	public Vector2 GetDaynLevelInfo(int totalLevelNum)
	{
		int day = (totalLevelNum/12);
		int level = (totalLevelNum%12);

		if (level == 0)
            return new Vector2(day, 12);
        else
            return new Vector2(day + 1, level);
	}

	public string GetCuisineName()
	{
		if(currentGameCusine == EnumCusine.Northen)
		{
			return "NORTHERN DELIGHT";
		}
		else if(currentGameCusine == EnumCusine.Southern)
		{
			return "SOUTHERN DELIGHT";
		}
		else if(currentGameCusine == EnumCusine.Coastal)
		{
			return "COASTAL DELIGHT";
		}
        else if (currentGameCusine == EnumCusine.IndoChiense)
        {
            return "INDOCHINESE DELIGHT";
        }

        return null;
	}
	
	/// <summary>
	/// Returns the saved entry for the level. If there is none, it adds a new entry with no stars
	/// and returns it, so even a lookup can grow `CuisineInfo.levels`. That list must not be null.
	/// </summary>
	public PlayerData.Level GetLevelData(int levelNumber)
	{
		PlayerData.Level findlevel = new PlayerData.Level();
		findlevel.isLevelObjCompleted = false;
		findlevel.levelNumber = levelNumber;
		findlevel.levelStars = 0;

		if(CuisineInfo.levels.Count > 0)
		{
			foreach(PlayerData.Level playerLevel in CuisineInfo.levels)
			{
				if(playerLevel.levelNumber == levelNumber)
				{
					return playerLevel;
				}
			}
		}
		CuisineInfo.levels.Add (findlevel);
		return findlevel;
	}

	public void AddXP(int xp)
	{
	}
	
	/// <summary>
	/// When the level is already saved, its stars and objective flag are overwritten, and only a
	/// rise in stars is added to the cuisine total. A level not saved yet is appended as given,
	/// without touching the star totals.
	/// </summary>
	public void SaveLevelData (PlayerData.Level lvl)
	{
		bool isExist = false;
		if(CuisineInfo.levels.Count > 0)
		{
			foreach(PlayerData.Level playerLevel in CuisineInfo.levels)
			{
				if(playerLevel.levelNumber == lvl.levelNumber)
				{
					AddTotalStars(lvl.levelStars - playerLevel.levelStars);
					playerLevel.levelStars = lvl.levelStars;
					playerLevel.isLevelObjCompleted = lvl.isLevelObjCompleted;
					isExist = true;
				}
			}
		}

		// `totalLevelPlayed` only goes up, except that level 1 is always reapplied; either way the
		// market is rebuilt for the cuisine.
		if(lvl.levelNumber > CuisineInfo.totalLevelPlayed ||(lvl.levelNumber == 1 && lvl.levelNumber == CuisineInfo.totalLevelPlayed))
		{
			CuisineInfo.totalLevelPlayed = lvl.levelNumber;
			UIRoot.root.market.SetCuisineMarket();
		}

		if(isExist) return; // if level exist modify the properties and exit to save
		else 
			CuisineInfo.levels.Add (lvl);// add to new level
	}
	
	/// <summary>
	/// Adds stars to the current cuisine's total at index (enum value - 1), so this treats the enum
	/// values as starting at 1. If the list is too short, zeros are added one per recursive call:
	/// with the value 3 and one entry, two zeros are added and index 2 gets the stars. Zero or
	/// negative changes are ignored.
	/// </summary>
	private void AddTotalStars(int iNewStars)
	{
		if(iNewStars <= 0)
		{
			return;
		}
		if( playerDaya.iCurrentStars.Count >= (int)currentGameCusine)
		{
			playerDaya.iCurrentStars[(int)currentGameCusine-1] += iNewStars;
		}
		else
		{
			playerDaya.iCurrentStars.Add(0);
			AddTotalStars(iNewStars);
		}
	}
	
	public int iMaxLevelPlayed()
	{
		if(CuisineInfo.levels == null || CuisineInfo.levels.Count == 0)
		{
			return 0;
		}
		int iTemp = 0;
		foreach(PlayerData.Level level in CuisineInfo.levels)
		{
			if(level.levelNumber > iTemp)
			{
				iTemp = level.levelNumber;
			}
		}
		return iTemp;
	}
	
	/// <summary>
	/// Unlike `iMaxLevelPlayed`, only levels with at least one star count, so a failed attempt at a
	/// later level doesn't raise the result.
	/// </summary>
	public int iMaxLevelSuccessPlayed()
	{
		if(CuisineInfo.levels == null || CuisineInfo.levels.Count == 0)
		{
			return 0;
		}
		int iTemp = 0;
		foreach(PlayerData.Level level in CuisineInfo.levels)
		{
			if(level.levelNumber > iTemp && level.levelStars > 0)
			{
				iTemp = level.levelNumber;
			}
		}
		return iTemp;
	}

	/// <summary>
	/// Adds up the current levels over the maximum levels and rounds the percentage up. Levels 2
	/// and 3 out of 5 and 5 give 50, and 1 out of 3 gives 34. An empty or null list gives 0. The
	/// food and decor methods below work the same way.
	/// </summary>
	public int getAppliancesUpgradePercentage()
	{
		int totalAppliancesMaxUpgradeValues = 0;
		int upgradedAppliancesValue = 0;
		if(CuisineInfo.appliancesUpgrade != null && CuisineInfo.appliancesUpgrade.Length > 0)
		{
			for (int i = 0; i < CuisineInfo.appliancesUpgrade.Length; i++)
			{
				totalAppliancesMaxUpgradeValues = totalAppliancesMaxUpgradeValues + CuisineInfo.appliancesUpgrade[i].maxLevel;
				upgradedAppliancesValue = upgradedAppliancesValue + CuisineInfo.appliancesUpgrade[i].upgradeLevel;
			}
			
			float percentageSum = (float)upgradedAppliancesValue / (float)totalAppliancesMaxUpgradeValues;
			
			
			return Mathf.CeilToInt(percentageSum * 100);
		}
		return 0;
	}
	
	public int getFoodUpgradePercentage()
	{
		int totalFoodMaxUpgradeValues = 0;
		int upgradedFoodValue = 0;
		if(CuisineInfo.itemsUpgrade != null && CuisineInfo.itemsUpgrade.Length > 0)
		{
			for (int i = 0; i < CuisineInfo.itemsUpgrade.Length; i++)
			{
				totalFoodMaxUpgradeValues = totalFoodMaxUpgradeValues + CuisineInfo.itemsUpgrade[i].maxLevel;
				upgradedFoodValue = upgradedFoodValue + CuisineInfo.itemsUpgrade[i].upgradeLevel;
			}
			
			float percentageSum = (float)upgradedFoodValue / (float)totalFoodMaxUpgradeValues;
			
			
			return Mathf.CeilToInt(percentageSum * 100);
		}
		return 0;
	}
	
	public int getDecoreUpgradePercentage()
	{
		int totalDecoreMaxUpgradeValues = 0;
		int upgradedDecoreValue = 0;
		if(CuisineInfo.decorUpgrade != null && CuisineInfo.decorUpgrade.Length > 0)
		{
			for (int i = 0; i < CuisineInfo.decorUpgrade.Length; i++)
			{
				totalDecoreMaxUpgradeValues = totalDecoreMaxUpgradeValues + CuisineInfo.decorUpgrade[i].maxLevel;
				upgradedDecoreValue = upgradedDecoreValue + CuisineInfo.decorUpgrade[i].upgradeLevel;
			}
			
			float percentageSum = (float)upgradedDecoreValue / (float)totalDecoreMaxUpgradeValues;
			
			
			return Mathf.CeilToInt(percentageSum * 100);
		}
		return 0;
	}
	//Supply Handling
	void OnApplicationQuit()
	{
		FinishDataSaving();
        SaveSupplyTime();
        Save();

    }

	/// <summary>
	/// When the app goes to the background, the game is paused, the supply countdown is saved and
	/// the data is written. When it returns, `initSupplyTime` counts the supplies earned while away
	/// and restarts the countdown.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
        
        if (pause)
		{
            PauseGameOnMinimization();
			FinishDataSaving();
			SaveSupplyTime();
            Save(); 
            
        }
		else
		{
			initSupplyTime();
        }
	}

	/// <summary>
	/// Opens the pause menu only during normal play: in game, not in the trash tutorial, and with
	/// neither the level start nor end info popup open. The special-event cuisine checks its own
	/// pair of popups.
	/// </summary>
	public void PauseGameOnMinimization()
	{
        if (CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            if (gameState == GameState.InGame && !UIRoot.root.tutorial.isTrashTutorial && !UIRoot.root.popups.holiGameInfo.startObject.activeSelf && !UIRoot.root.popups.holiGameInfo.endObject.activeSelf)
            {
                UIRoot.root.popups.pausemenu.Show();
                ChangeState(GameState.Pause);
            }
        }
        else
        {
            if (gameState == GameState.InGame && !UIRoot.root.tutorial.isTrashTutorial && !UIRoot.root.popups.gameInfo.startObject.activeSelf && !UIRoot.root.popups.gameInfo.endObject.activeSelf)
            {
                UIRoot.root.popups.pausemenu.Show();
                ChangeState(GameState.Pause);
            }
        }
	}

	public void FinishDataSaving()
	{
	}

    /// <summary>
    /// Works out the supplies earned while the app was closed. Elapsed time minus the cycle time
    /// that was left gives the overtime. With a 300 s cycle and 100 s left at save, being away 700
    /// s gives 600 s over: floor(600/300) = 2 whole cycles plus the cycle that was running, so 3
    /// units are granted, and the next cycle is a full 300 s. Being away only 50 s gives -50, so
    /// the countdown resumes with 50 s.
    /// </summary>
    public void initSupplyTime()
	{
        TimeSpan currentTimeLeft = DateTime.Now - playerDaya.supplysavingTime;
        currentTimeLeft = currentTimeLeft - playerDaya.supplytimeLeft;
        if (currentTimeLeft > TimeSpan.Zero)
        {
            // player harve enough supplies for few times remove that for give back supplies
            int suppliesMoreToAdd = (int)Math.Floor(currentTimeLeft.TotalSeconds / (double)playerDaya.supplyunitGenerationTime);
            TimeSpan currentCycleTimeLeft = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime) - TimeSpan.FromSeconds(currentTimeLeft.TotalSeconds % (double)playerDaya.supplyunitGenerationTime);
            int supplyToAdd = (playerDaya.supplyGenerationUnits * (suppliesMoreToAdd + 1));
            AddSupply(supplyToAdd);
            // `lastSupplyUpdate` holds the time when the current cycle ends. `SaveSupplyTime`
            // reads a future value as time still to wait.
            lastSupplyUpdate = DateTime.Now + currentCycleTimeLeft;
            // This cancels every pending `Invoke` on this component, including any running
            // `ReduceCurrentTime` loop, so the restart doesn't leave two loops ticking.
            CancelInvoke();
            StartUpdatingSupply(currentCycleTimeLeft);
        }
        else
        {
            TimeSpan currentCycleTimeLeft = new TimeSpan(Math.Abs(currentTimeLeft.Ticks));
            lastSupplyUpdate = DateTime.Now + currentCycleTimeLeft;
            CancelInvoke();
            StartUpdatingSupply(currentCycleTimeLeft);
        }
    }
      /// <summary>
      /// Stores how long the current supply cycle has left. If `lastSupplyUpdate` is in the past
      /// (the last unit was granted then), the time left is one full cycle minus the time since
      /// then. If it is in the future (a cycle end set by `initSupplyTime`), the time left is the
      /// gap until then. After that, the supply-full notification is scheduled again.
      /// </summary>
      public void SaveSupplyTime()
    {
        TimeSpan calculateTime = DateTime.Now - lastSupplyUpdate;
        if (calculateTime > TimeSpan.Zero)
        {
            playerDaya.supplytimeLeft = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime) - (DateTime.Now - lastSupplyUpdate);
            playerDaya.supplysavingTime = DateTime.Now;
        }
        else
        {
            playerDaya.supplytimeLeft = new TimeSpan(Math.Abs(calculateTime.Ticks));
            playerDaya.supplysavingTime = DateTime.Now;
        }
        // The reminder set at the last pause or quit gives way to this one.
        pluginManager.notification.CancelNotifications();
        pluginManager.notification.setSuppluFullTimeNotification();
    }
	public void SendDailyChallengeNotification()
	{
		SetLocalNotificationTimmer();
		// Runs only on Northern level 6 once at least six levels have been played. It asks for the
		// notification once per completed but unclaimed task, so several such tasks mean several
		// calls.
		if (CurrentCusine == EnumCusine.Northen && CuisineInfo.currentLevel == 6 && CuisineInfo.totalLevelPlayed >= 6) {
				for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++) {
						if (meDailyChallengeController.dailyData.currentList [i].isTaskCompleted && !meDailyChallengeController.dailyData.currentList [i].isTaskClaimed) {

								Debug.Log ("Notification :: setDailyChallengeNotification checking");
								pluginManager.notification.setDailyChallegneNotification ();

						}
				}
		}
    }
	public void SendDailyRewardNotification()
	{
		SetLocalNotificationTimmer ();
        if (playerDaya.isDailyRewardReady && DailyRewardManager.instance.rewardState == DailyRewardManager.RewardState.DefaultState)
        {
            Debug.Log("Notification :: setDailyRewardNotification checking");
            pluginManager.notification.setDailyRewardNotification();
        }
    }
	//set timmer for notification
	public void SetLocalNotificationTimmer()
	{
		Debug.Log ("Notification :: Set Timmer or DailyChallengeHour Count :"+dcOperationManager.instance.hourCount +" Minute Count : "+dcOperationManager.instance.minuteCount +" Second count : "+dcOperationManager.instance.secondCount);

		Debug.Log ("Notification :: Set Timmer or DailyRewardHour Count :"+DailyRewardManager.instance.hourCount +" Minute Count : "
				+ DailyRewardManager.instance.minuteCount+" Second count : "+DailyRewardManager.instance.secondCount);
		playerDaya.totalSecondRemainingDC = dcOperationManager.instance.hourCount*3600+dcOperationManager.instance.minuteCount*60+ dcOperationManager.instance.secondCount;
		playerDaya.totalSecondRemainingDR = DailyRewardManager.instance.hourCount * 3600 + DailyRewardManager.instance.minuteCount * 60 + DailyRewardManager.instance.secondCount;
				
	}

	/// <summary>
	/// Grants one refill cycle's units, unless unlimited supplies have been bought. It stamps the
	/// grant time for `SaveSupplyTime` and caps the total at the maximum. Every
	/// `UpdateCurrencyAndUI` call here also saves.
	/// </summary>
	public void AddSupply()
	{
        
        if (playerDaya.isUnlimitedLifePurchased)
		{
			return;
		}
		lastSupplyUpdate = DateTime.Now;

		if (playerDaya._supplies < playerDaya.supplyMaxAmount)
		{
			UpdateCurrencyAndUI(0, 0, playerDaya.supplyGenerationUnits, 0);
			
			//this will happen if the supply is not dividable because it is minutes dependent   
			if (playerDaya._supplies > playerDaya.supplyMaxAmount)
			{
				playerDaya._supplies = playerDaya.supplyMaxAmount;
			}
			UpdateCurrencyAndUI(0, 0, 0, 0);
		}

		UpdateCurrencyAndUI(0, 0, 0, 0);
	}
	
    /// <summary>
    /// Adds supplies only while below the maximum, then caps them. With a maximum of 100, 95 + 10
    /// becomes 100.
    /// </summary>
    public void AddSupply(int value)
    {
        if (playerDaya._supplies < playerDaya.supplyMaxAmount)
        {
            UpdateCurrencyAndUI(0, 0, value, 0);
            if (playerDaya._supplies > playerDaya.supplyMaxAmount)
            {
                playerDaya._supplies = playerDaya.supplyMaxAmount;
            }           
        }
        UpdateCurrencyAndUI(0, 0, 0, 0);
    }
    DateTime lastSupplyUpdate;


	/// <summary>
	/// Sets the countdown, shows it, and runs the first tick of the one-second `ReduceCurrentTime`
	/// loop.
	/// </summary>
	public void StartUpdatingSupply(TimeSpan timeLeft)
	{
		tempSupplyTime = timeLeft;
		SetSupplyOnUI();
		ReduceCurrentTime();
    }


    /// <summary>
    /// At or above the maximum supply, the refill timer is hidden and reset to a full cycle, and
    /// the running flag is cleared.
    /// </summary>
    void CheckForMaxSupply()
    {
        if (playerDaya._supplies >= playerDaya.supplyMaxAmount)
        {
            UIRoot.root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject.SetActive(false);
            UIRoot.root.shop.SupplyTextTimer.SetActive(false);
            tempSupplyTime = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime);
            isSupplyAdding = false;
        }
    }
    /// <summary>
    /// One tick of the supply countdown, run again through `Invoke` every second. Unlimited
    /// supplies or a full basket hide the timer and stop the loop. When the countdown reaches zero,
    /// a unit is granted and either the loop stops because the basket is full, or the countdown
    /// restarts with a full cycle. Otherwise the next tick is scheduled.
    /// </summary>
    void ReduceCurrentTime()
    {

        if (playerDaya.isUnlimitedLifePurchased)
        {
            UIRoot.root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject.SetActive(false);
            UIRoot.root.shop.SupplyTextTimer.SetActive(false);
            tempSupplyTime = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime);
            isSupplyAdding = false;
            return;
        }

        if (!isSupplyAdding)
        {
            UIRoot.root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject.SetActive(true);
            UIRoot.root.shop.SupplyTextTimer.SetActive(true);
        }
        isSupplyAdding = true;
        // The label is drawn before the second is taken off, so it shows the value from the start
        // of this tick.
        SetSupplyOnUI();
        tempSupplyTime = tempSupplyTime - TimeSpan.FromSeconds(1);
        if (playerDaya._supplies >= playerDaya.supplyMaxAmount)
        {
            UIRoot.root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject.SetActive(false);
            UIRoot.root.shop.SupplyTextTimer.SetActive(false);
            tempSupplyTime = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime);
            isSupplyAdding = false;
            return;
        }
        if (tempSupplyTime <= TimeSpan.Zero)
        {
            // `AddSupply` calls `UpdateCurrency`, but `isSupplyAdding` is already true here, so
            // that call does not start another loop.
            AddSupply();
            if (playerDaya._supplies >= playerDaya.supplyMaxAmount)
            {
                UIRoot.root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject.SetActive(false);
                UIRoot.root.shop.SupplyTextTimer.SetActive(false);
                tempSupplyTime = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime);
                isSupplyAdding = false;
                return;
            }
            tempSupplyTime = TimeSpan.FromSeconds((double)playerDaya.supplyunitGenerationTime);
            Invoke("ReduceCurrentTime", 1f);
        }
        else
        {
            Invoke("ReduceCurrentTime", 1f);
        }
    }



	/// <summary>
	/// Shows the countdown as minutes and seconds only. The hours part is left out, so a 1 h 5 m
	/// span shows as "05:00".
	/// </summary>
	public void SetSupplyOnUI()
	{
		UIRoot.root.hud.worldHud.txTimeSupplyReplnish.text = string.Format ("{0}:{1}", tempSupplyTime.Minutes.ToString ("00"), tempSupplyTime.Seconds.ToString ("00"));
		UIRoot.root.shop.SupplyTextTimer.GetComponent<Text>().text = "Next supply in : "+UIRoot.root.hud.worldHud.txTimeSupplyReplnish.text;
	}

	//Processing for upgradation
	public PlayerData.ItemUpgrades GetDecorUpgrade(int StationID)
	{
		
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.decorUpgrade)
		{
			if(item.itemID == StationID)
			{
				return item;
			}
		}
		return null;
	}
	
	/// <summary>
	/// For the special-event cuisine, every food item is first raised to its top level, so lookups
	/// always return fully upgraded items.
	/// </summary>
	public PlayerData.ItemUpgrades GetItemUpgrade(int StationID)
	{
		if (CurrentCusine == EnumCusine.SpecialEventCuisine)
			upgradeAllFood();

		foreach(PlayerData.ItemUpgrades item in CuisineInfo.itemsUpgrade)
		{
			if(item.itemID == StationID)
			{
				return item;
			}
		}
		return null;
	}

	public PlayerData.ItemUpgrades GetApplianceUpgrade(int StationID)
	{
		
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.appliancesUpgrade)
		{
			if(item.itemID == StationID)
			{
				return item;
			}
		}
		return null;
	}
	
	
	/// <summary>
	/// Also stores `MaxLevel` as the found appliance's maximum. For the special-event cuisine, all
	/// appliances are first set to that level.
	/// </summary>
	public PlayerData.ItemUpgrades GetApplianceUpgrade(int StationID, int MaxLevel )
	{
		if(CurrentCusine == EnumCusine.SpecialEventCuisine)
		{
			upgradeAllAppliance( StationID,  MaxLevel );
		}

		foreach(PlayerData.ItemUpgrades item in CuisineInfo.appliancesUpgrade)
		{
			if(item.itemID == StationID)
			{
				item.maxLevel = MaxLevel;
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Raises every matching entry by one without checking against `maxLevel`. The food and decor
	/// versions below work the same way.
	/// </summary>
	public void IncrementApplianceUpgrade(int StationID)
	{
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.appliancesUpgrade)
		{
			if(item.itemID == StationID)
			{
				item.upgradeLevel += 1;
			}
		}
	}
	
	public void IncrementFoodUpgrade(int FoodID)
	{
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.itemsUpgrade)
		{
			if(item.itemID == FoodID)
			{
				item.upgradeLevel += 1;
			}
		}
	}
	
	public void IncrementDecorUpgrade(int DecorID)
	{
		foreach(PlayerData.ItemUpgrades item in CuisineInfo.decorUpgrade)
		{
			if(item.itemID == DecorID)
			{
				item.upgradeLevel += 1;
			}
		}
	}

	/// <summary>
	/// according to cuisine   /// </summary>
    public static PlayerData.CuisineData CuisineInfo
    {
        get{return playerDaya.CuisinData [currentCuisineIndex];}
    }

	#region reference for delegate method
	public delegate void MethodDelegate();
	
	/// <summary>
	/// Runs the delegate after `delayInvokeFunctionTime`. The callback is held in one static field,
	/// so a second call before the delay ends replaces the first delegate, and only the newer one
	/// runs.
	/// </summary>
	public  void InvokeMethod(MethodDelegate method_)
	{
		methodDelegateCallback = method_;

		methodCoroutine = InvokeMethodEnum ();
		StartCoroutine (methodCoroutine);
	}

	//generic method
	/// <summary>
	/// This is the delegate for the buttons method that will be called
	/// </summary>
	public delegate void ButtonMethodDelegate();	
	/// <summary>
	/// Works like `InvokeMethod`, but uses the shorter button delay and its own static callback
	/// field.
	/// </summary>
	public void InvokeButtonMethod(ButtonMethodDelegate method_)
	{
		buttonMethodDelegateCallback = method_;
		buttonMethodCoroutine = InvokeButtonMethodEnum ();
		StartCoroutine (buttonMethodCoroutine);
	}
	IEnumerator methodCoroutine,buttonMethodCoroutine;
	public static MethodDelegate methodDelegateCallback;
	public static ButtonMethodDelegate buttonMethodDelegateCallback;

	//this is the generic methods that will work for any method in almost all cases runs
	IEnumerator InvokeMethodEnum()
	{
		yield return new WaitForSeconds(delayInvokeFunctionTime);

		//calling unique method with respective parameter
		if(methodDelegateCallback!=null)
			methodDelegateCallback();
		// The callback is cleared after it runs, so a coroutine that fires later finds null and
		// does nothing.
		methodDelegateCallback = null;
		
		StopCoroutine(methodCoroutine);
	}
	IEnumerator InvokeButtonMethodEnum()
	{
		yield return new WaitForSeconds(delayInvokeButtonsFunctionTime);
		
		//calling unique method with respective parameter
		if(buttonMethodDelegateCallback!=null)
			buttonMethodDelegateCallback();
		buttonMethodDelegateCallback = null;
		
		StopCoroutine(buttonMethodCoroutine);
	}
	#endregion
}
