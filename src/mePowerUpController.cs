/*
 * Chooses the power-up offered before a level, shows it in the pre-level power blocks, and applies
 * its effect when play starts. SetPowerUp fills selectedPower and three offer slots from the
 * PowerData table. isPowerUpActivated is a public field that this class only ever clears, and it
 * gates every effect. On the onInGame event, ApplyPowerUp runs TurnOnPowerUp at once or after a
 * delay; that call sets the effect flags and drops the level from the cuisine's power-up list. The
 * onGameOver event or ResetPowerupOnGameQuit clears the selection and all flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class mePowerUpController : MonoBehaviour {

	private static mePowerUpController instance;

	/// <summary>
	/// SetPowerUp indexes entries 0 to 9 directly, so this array needs at least ten entries. For
	/// Precooked_Meal, entries 4, 3, 8 and 9 are the ones used for Northen, Southern, Coastal and
	/// IndoChiense.
	/// </summary>
	public PowerUpsData[] PowerData;

	private PowerUpsData selectedPower;


	/// <summary>
	/// Three offer slots. A slot whose level power-up matches no PowerData entry keeps its previous
	/// value.
	/// </summary>
	public PowerUpsData[] availablePowerUps;
	public bool isPowerUpActivated=false;

	public bool isGurantedTip;
	public bool isNoBurn;
	public bool isDoubleTip;
	public bool isHeadStart;
	public bool isCookingBoost;

	/// <summary>
	/// Polled each frame. Update clears it before calling SuccessVideoAdPlay, so each request plays
	/// once rather than every frame.
	/// </summary>
	public bool givepowerup=false;

	public PowerUpsData SelectedPower
	{
		get{ return selectedPower; }
	}

	void Awake()
	{
		instance = this;

	}
	void Update()
	{
		if (givepowerup) {
			givepowerup = false;
			UIRoot.root.preLevelSelect.SuccessVideoAdPlay ();
		}
	}



	public static mePowerUpController getInstance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// An istars of 0 or 1 counts as one star, so istars 1 shows the offer even on a level not
	/// offered from start, while istars 2 does not. The list check only decides whether
	/// PowerUpLoaded runs.
	/// </summary>
	public void SetPowerUpDetails(bool isretryButn,int istars){
		bool checktherePowerupOn = false;
		if (meGameController.CuisineInfo.lvlswithPowerUps.Count != 0) {
			checktherePowerupOn = meGameController.CuisineInfo.lvlswithPowerUps.Contains (LevelConfigure.getInstance.currentLevel.levelNumber);
		}
		SetPowerUp (istars <= 1);

		if (checktherePowerupOn) {
			UIRoot.root.preLevelSelect.powerBlock.PowerUpLoaded ();
		}
	}
	/// <summary>
	/// Offers power-ups only when the level is offered from start or isOneStar is true, and the
	/// level's power-up is not NoPower. Otherwise it nulls the selection and hides the blocks.
	/// isPowerUpActivated is reset either way.
	/// </summary>
	public void SetPowerUp(bool isOneStar)
	{
		isPowerUpActivated = false;
		if (LevelConfigure.getInstance.currentLevel.isOfferedfromStart || isOneStar) {
			if (LevelConfigure.getInstance.currentLevel.powerUp != EnumPowerUps.NoPower) {

				GetPowerUptoLoad (LevelConfigure.getInstance.currentLevel.powerUp);
				// Slot 0: Precooked_Meal is replaced by the fixed cuisine entry; for example, on
				// Coastal it becomes PowerData[8] whatever index matched. Other types take the
				// matching entry, and since the loop never breaks, the last of several matches
				// wins. Slot 1 below repeats this for powerUp2.
				for (int i = 0; i <= 9; i++) {
					if (PowerData [i].typePower == LevelConfigure.getInstance.currentLevel.powerUp) {
							if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Northen) {
								availablePowerUps [0] = PowerData [4];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Southern) {
								availablePowerUps [0] = PowerData [3];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Coastal) {
								availablePowerUps [0] = PowerData [8];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.IndoChiense) {
								availablePowerUps [0] = PowerData [9];
							}else if (PowerData[i].typePower != EnumPowerUps.Precooked_Meal) {
								availablePowerUps [0] = PowerData [i];
							}
					}
				}
				for (int i = 0; i <= 9; i++) {
					if (PowerData [i].typePower == LevelConfigure.getInstance.currentLevel.powerUp2) {
							if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Northen) {
								availablePowerUps [1] = PowerData [4];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Southern) {
								availablePowerUps [1] = PowerData [3];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Coastal) {
								availablePowerUps [1] = PowerData [8];
							} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.IndoChiense) {
								availablePowerUps [1] = PowerData [9];
							}else if (PowerData[i].typePower != EnumPowerUps.Precooked_Meal) {
								availablePowerUps [1] = PowerData [i];
							}
					}
				}
					// Slot 2 uses powerUp3, and only the Precooked_Meal cases break at the first
					// match.
					for (int i = 0; i <= 9; i++) {
						if (PowerData [i].typePower == LevelConfigure.getInstance.currentLevel.powerUp3) {
								if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Northen) {
									availablePowerUps [2] = PowerData [4];
									break;
								}else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Southern) {
									availablePowerUps [2] = PowerData [3];
									break;
								} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.Coastal) {
									availablePowerUps [2] = PowerData [8];
									break;
								} else if (PowerData[i].typePower == EnumPowerUps.Precooked_Meal && meGameController.CurrentCusine == EnumCusine.IndoChiense) {
									availablePowerUps [2] = PowerData [9];
									break;
								}else if (PowerData[i].typePower != EnumPowerUps.Precooked_Meal) {
									availablePowerUps [2] = PowerData [i];
								}
						}
					}





				// The first slot is free. The others cost powerup1Cost and powerup2Cost, which
				// meRemoteDataController may override from remote config.
				UIRoot.root.preLevelSelect.powerBlock.SetPowerUp (availablePowerUps [0],0);
				UIRoot.root.preLevelSelect.powerBlock2.SetPowerUp (availablePowerUps [1],meLevelController.instance.powerup1Cost);
				UIRoot.root.preLevelSelect.powerBlock3.SetPowerUp (availablePowerUps [2],meLevelController.instance.powerup2Cost);
				if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine) {
					UIRoot.root.holiPreLevelSelect.powerBlock.SetPowerUp (selectedPower,0);
				}
				// Returning here skips the reset below, which would null the selection just made.
				return;
			}
		}
		selectedPower = null;
		UIRoot.root.preLevelSelect.powerBlock.deActivate ();
		if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine) {
			UIRoot.root.holiPreLevelSelect.powerBlock.deActivate ();
		}
	}

	void FindPremiumItem(PowerUpsData p)
	{
		if (meGameController.CurrentCusine == EnumCusine.Northen) {

		}
	}

	/// <summary>
	/// Takes the first entry of the given type; for Precooked_Meal, it takes the first whose
	/// typeCusine also equals the current cuisine. With no match, selectedPower becomes null.
	/// </summary>
	void GetPowerUptoLoad(EnumPowerUps pup){
		for (int i = 0; i < PowerData.Length; i++) {
			if (PowerData[i].typePower == pup) {
				if (pup == EnumPowerUps.Precooked_Meal) {
					if (getCurrentCuisine () == PowerData [i].typeCusine) {
						selectedPower = PowerData [i];
						return;
					}
				} else {
					selectedPower = PowerData[i];
					return;
				}
			}

		}
		selectedPower= null;
	}


	private EnumCusine getCurrentCuisine()
	{
		return meGameController.CurrentCusine;
	}

	void OnDisable()
	{
		Events.onInGame -= ApplyPowerUp;
		Events.onGameOver -= ResetPowerUp;
	}

	void OnEnable()
	{
		Events.onInGame += ApplyPowerUp;
		Events.onGameOver += ResetPowerUp;
	}
	/// <summary>
	/// Head_Start applies at once, and the &amp;&amp; reads selectedPower only when
	/// isPowerUpActivated is true. Other power-ups wait 0.7 s on a tutorial level and 3 s
	/// otherwise. Invoke finds TurnOnPowerUp by name, so renaming it breaks the delayed path
	/// without a compile error.
	/// </summary>
	void ApplyPowerUp ()
	{
	
		if (isPowerUpActivated && selectedPower.typePower== EnumPowerUps.Head_Start) {
			TurnOnPowerUp ();
		}else if(UIRoot.root.preLevelSelect.IsTutorialLevel){
			Invoke ("TurnOnPowerUp", 0.7f);
		}else{
			Invoke ("TurnOnPowerUp", 3f);
		}
	}

	public UIDrinkData GetSpecialDish()
	{
		UIDrinkData recipe = null;
		if (!isPowerUpActivated) {
			return recipe;
		}
		if (selectedPower.typePower == EnumPowerUps.Precooked_Meal) {
			recipe = meSectionGeomatry.geomatry.kitchenController.getDrinkDataForID(selectedPower.id);
		}
		return recipe;
	}
	/// <summary>
	/// Cooking_Boost raises every processing station by iPercentageIncrease. Guranteed_Tip,
	/// No_Burn, Double_Tip and Head_Start only set a public flag. All types but No_Burn also report
	/// a daily task.
	/// </summary>
	void TurnOnPowerUp()
	{
		if (!isPowerUpActivated) {
			Debug.Log ("return");
			return;
		}

		if (selectedPower.typePower == EnumPowerUps.Precooked_Meal) {
			mePowerUpTableStation powerUpTables = FindObjectOfType<mePowerUpTableStation> ();
			powerUpTables.SetPowerUpDrink (selectedPower.id);
			AssignTask.instance.checkDailyTask (DailyTaskName.usePremiumItem, 1);
		} else if (selectedPower.typePower == EnumPowerUps.Cooking_Boost) {
			meStationBase[] stations = meSectionGeomatry.geomatry.kitchenController.processingStations;
			for (int i = 0; i < stations.Length; i++) {
				stations [i].BoostProcessing (selectedPower.iPercentageIncrease);
			}
			AssignTask.instance.checkDailyTask (DailyTaskName.useCookingBoost, 1);
			isCookingBoost = true;
		} else if (selectedPower.typePower == EnumPowerUps.Fast_Priya) {
			meLevelController.instance.ActivateFastPriya (true);
			AssignTask.instance.checkDailyTask (DailyTaskName.useFastPriya, 1);
		} else if (selectedPower.typePower == EnumPowerUps.Guranteed_Tip) {
			isGurantedTip = true;
			AssignTask.instance.checkDailyTask (DailyTaskName.useGuaranteedTip, 1);
		} else if (selectedPower.typePower == EnumPowerUps.No_Burn) {
			isNoBurn = true;
		} else if (selectedPower.typePower == EnumPowerUps.Double_Tip) {
			isDoubleTip = true;
			AssignTask.instance.checkDailyTask (DailyTaskName.useDoubleTip, 1);
		} else if (selectedPower.typePower == EnumPowerUps.Head_Start) {
			isHeadStart = true;
			AssignTask.instance.checkDailyTask (DailyTaskName.useHeadStart, 1);
		}
		// Runs for every activated type, so later SetPowerUpDetails calls skip PowerUpLoaded for
		// this level.
		meGameController.CuisineInfo.lvlswithPowerUps.Remove (LevelConfigure.getInstance.currentLevel.levelNumber);
	}

	public void ResetPowerupOnGameQuit(){
		ResetPowerUp ();
	}
	/// <summary>
	/// The ActivateFastPriya(false) check reads selectedPower, so it must come before selectedPower
	/// is nulled.
	/// </summary>
	void ResetPowerUp ()
	{
		if (selectedPower != null && selectedPower.typePower == EnumPowerUps.Fast_Priya) {
			meLevelController.instance.ActivateFastPriya (false);
		}
		isGurantedTip = false;
		selectedPower = null;
		isPowerUpActivated = false;
		isNoBurn = false;
		isDoubleTip = false;
		isHeadStart = false;
		isCookingBoost = false;
	}

	public void SetSelectedPowerUp(PowerUpsData p){
		selectedPower = p;
	}
}

/// <summary>
/// Serializable so Unity stores and edits these rows inside PowerData. id names the drink for
/// Precooked_Meal, and iPercentageIncrease feeds BoostProcessing.
/// </summary>
[System.Serializable]
public class PowerUpsData  {

	public int id;
	public EnumPowerUps typePower;
	public EnumCusine typeCusine;
	public string name;
	public string details;
	public Sprite showIcon;
	public int iPercentageIncrease;
	public int coinValue;
}
