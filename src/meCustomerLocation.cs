/*
 * Runs one customer seat's serving spot. It checks dishes, combos and drinks handed to it against
 * what the seated customer wants, and adds the value of each accepted serve to coins. EnableCoins
 * works out a tip from that total and shows a coin pile. DisableCoins is reached through
 * CollectCoin, through any serve attempt while the pile is showing, or on game over. It hides the
 * pile, credits coins plus tips unless the game was quit midway, and half a second later clears
 * coins and frees the seat. The customer is looked up from the meSeat on tableRefPoint at each
 * call, while the ordered item is cached by SetItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class meCustomerLocation : MonoBehaviour, meInterface.IReference
{
	public GameObject tableRefPoint;
	/// <summary>
	/// Item the seated customer ordered, as cached by SetItem. isValidItem and getItemID compare
	/// against it, and null means no order is known.
	/// </summary>
	private meItem tLocationItem;
	/// <summary>
	/// The coin pile in use, picked from customerCoinsVariations. Its activeSelf is how the whole
	/// class tells that coins are waiting to be collected.
	/// </summary>
	public GameObject customerCoins;
	public GameObject[] customerCoinsVariations;
	public GameObject tipObject;
	public TextMesh tipText;
    public GameObject doubleTipText;
	public TableObject tableObject;
	private AudioSource source;
	/// <summary>
	/// Running value earned at this location. AddCoins adds to it, CalculateTips takes a percentage
	/// of it, and PlayCoinFeedback zeroes it after payout.
	/// </summary>
	public int coins;
	public int tips;
	/// <summary>
	/// Index into the HUD's customerReferencePoint array, used to place coin feedback and flying
	/// coins for this seat.
	/// </summary>
	public int locationIndex;
    Coroutine feedbackCO;

    /// <summary>
    /// Game-over handling is subscribed only while the component is enabled, so a disabled location
    /// ignores the event.
    /// </summary>
    private void OnDisable()
    {
        Events.onGameOver -= OnGameOver;
    }
    private void OnEnable()
    {
        Events.onGameOver += OnGameOver;
    }

    private void OnGameOver()
    {        
        tableObject.Hide();
        if (customerCoins.activeSelf)
        {
            DisableCoins();
        }
        tLocationItem = null;
    }


	void Start()
	{
        // Starts on the first variation; ActivateCoin can swap to another one later.
        customerCoins = customerCoinsVariations[0];
        source = GetComponentInParent<AudioSource>();
	}

	public void LocationCollider(bool isActive)
	{
		GetComponent<BoxCollider>().enabled = isActive;
	}

	public void PlayLocationAudio(bool inLoop)
	{
		// Plays only when the parent AudioSource found in Start has a clip assigned.
		if (source.clip != null)
		{
			source.loop = inLoop;
			source.Play();
		}
	}

	public void ActivateCoin(int index, bool activate)
	{
		customerCoins = customerCoinsVariations[index];
	}

	public void ShowTip(int tipVal)
	{
        
        tipObject.SetActive (true);
		// Concatenating with string.Empty turns the int into text.
		tipText.text = string.Empty + tipVal;
        if (doubleTipText != null) { 
            // The label follows the power-up state at display time; CalculateTips has already
            // doubled the number itself.
            if (mePowerUpController.getInstance.isDoubleTip)
            {
                doubleTipText.SetActive(true);
            }
            else
            {
                doubleTipText.SetActive(false);
            }
        }
       
	}

	public void SetItem()
	{
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		// With no customer or no order the cache is cleared, so isValidItem rejects every item
		// until SetItem runs again.
		if(cust == null || cust.getItem() == null){ tLocationItem = null; return; }
		tLocationItem = cust.getItem();
		cust.SetLocationReference(this);
	}

	public void SetLocationRef()
	{
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		if(cust == null)return;
		cust.SetLocationReference(this);
	}

	public bool customerHasComboItem()
	{
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		if(cust == null)return false;
		// True only while the customer holds a combo item and has not eaten it yet.
		return (cust.IsComboItemHolding && !cust.IsAte);
	}
	/// <summary>
	/// Gets the combo ID for the customer sitting on current location
	/// </summary>
	/// <returns>The combo I.</returns>
	public int getComboID()
	{
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		if(cust.getItemObject() != null)
			return cust.getItemObject().comboItem.comboID;
		return -1;
	}

	public int getItemID()
	{
		if(tLocationItem != null)
			return tLocationItem.itemId;
		return 0;

	}
	public bool isValidItem(meItem sItem)
	{
		// Only itemId is matched here; ServeItemToCustomer checks cooked state and add-on
		// separately.
		if(tLocationItem != null && tLocationItem.itemId == sItem.itemId)return true;
		return false;
	}
	public void ServeItemToCustomer(meFoodItem sItem)
	{
        ServeItemToCustomer(null, sItem);
    }


	/// <summary>
	/// A combo (itemObject) must match the customer's comboID and coastal_AddOn. A single item
	/// (sItem) must match the cached itemId, be COOKED and carry the same add-on. A match makes the
	/// customer eat, adds the price to coins and clears the plate.
	/// </summary>
	public void ServeItemToCustomer(iObjects itemObject , meFoodItem sItem)
	{
		// If coins are already waiting, the serve attempt acts as a tap to collect them and
		// nothing is served.
		if(customerCoins.activeSelf){
			DisableCoins();
			return;
		}
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		// No serve is accepted once the customer is in its last two seconds.
		if(cust != null && !cust.isLastTwoSeconds())
        {
            if (itemObject != null)
            {
                if (cust.getItemObject() != null && cust.getItemObject().comboItem.comboID == itemObject.comboItem.comboID && cust.getItemObject().coastal_AddOn == itemObject.coastal_AddOn)
                {
                    cust.Eat();
                    // Each ingredient's price is coinsPerPotion from its upgrade table, indexed by
                    // its current upgrade level. For example, 3 and 4 for the two parts, a topping
                    // worth 1 and no extra earning give AddCoins(8).
                    int coinsA = meLevelController.instance.getLevelUpgrade(itemObject.comboItem.combo[0].rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(itemObject.comboItem.combo[0].rawItemId)].coinsPerPotion;
                    int coinsB = meLevelController.instance.getLevelUpgrade(itemObject.comboItem.combo[1].rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(itemObject.comboItem.combo[1].rawItemId)].coinsPerPotion;
                    int toppingCoin = GetToppingdCoin(itemObject.comboItem.coastal_AddOn);
                    int additionalEarning = GetAdditionalEarning(itemObject, sItem);
                    ResetPlateItem(itemObject.comboItem);
                    AddCoins(coinsA + coinsB + toppingCoin+ additionalEarning);
                    if (meGameController.controller.isInGameTutorial())
                            meTutorialHandler.onProcessComplete();
                }
            }
            else if (sItem != null)
            {
                if (isValidItem(sItem.foodItem) && sItem.currentFoodState == meFoodItem.iStates.COOKED && cust.getItemObject().coastal_AddOn == sItem.coastal_AddOn)
                {
                    cust.Eat();
                    int toppingCoin = GetToppingdCoin(sItem.coastal_AddOn);
                    // itemObject is always null on this path, so GetAdditionalEarning takes its
                    // single-item branch.
                    int additionalEarning = GetAdditionalEarning(itemObject, sItem);
                    AddCoins(additionalEarning + toppingCoin + meLevelController.instance.getLevelUpgrade(sItem.foodItem.rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(sItem.foodItem.rawItemId)].coinsPerPotion);
                    ResetPlateItem(sItem);

                    // In a tutorial, Southern reports progress on every serve; other cuisines only
                    // past level 1.
                    if ((meGameController.CurrentCusine == EnumCusine.Southern || meGameController.CuisineInfo.currentLevel > 1) &&
                        meGameController.controller.isInGameTutorial())
                        meTutorialHandler.onProcessComplete();
                }
            }
              
		}

        // Runs after the serve attempt whether or not it matched, so these tutorial analytics fire
        // on every serve attempt during them.
        if (meGameController.controller.isInGameTutorial())
        {
            if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isPaneerTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_Served);
            }
            else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isChickenTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_Served);
            }
            else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isAlooTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level5_Serve_Customer_Aloo_Tikka_Tutorial);
                // Clearing the flag makes the aloo event fire only once.
                UIRoot.root.tutorial.isAlooTutorial = false;
            }
        }
    }

    /// <summary>
    /// Topping id 1 is priced as raw item 9 and id 2 as raw item 8, each at its current upgrade
    /// level. Any other id, including 0, earns nothing.
    /// </summary>
    private int GetToppingdCoin(int toppingId)
    {
        int toppingCoin = 0;
        if(toppingId == 1)
            toppingCoin = meLevelController.instance.getLevelUpgrade(9)[meContainer.Contain.GetItemUpgradeLevelByID(9)].coinsPerPotion;
        else if(toppingId == 2)
            toppingCoin = meLevelController.instance.getLevelUpgrade(8)[meContainer.Contain.GetItemUpgradeLevelByID(8)].coinsPerPotion;
        return toppingCoin;
    }

    int GetAdditionalEarning(iObjects itemObject , meFoodItem sItem)
    {
        // Cuisines other than IndoChiense get no extra earning.
        if(meGameController.CurrentCusine != EnumCusine.IndoChiense)
            return 0;

        if(itemObject != null) {
            if(itemObject.comboItem.combo[0].processIds[0] == 5) {
                int noodleCoin = meLevelController.instance.getLevelUpgrade(itemObject.comboItem.combo[0].rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(itemObject.comboItem.combo[0].rawItemId)].coinsPerPotion;
            } 
            if(itemObject.comboItem.combo[1].processIds[0] == 6) {
                int tofuCoin = meLevelController.instance.getLevelUpgrade(itemObject.comboItem.combo[1].rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(itemObject.comboItem.combo[1].rawItemId)].coinsPerPotion;
            }
        } else if(sItem != null) {
            // For a single item, processIds[0] of 5 earns item 6's coinsPerPotion, 6 earns item
            // 7's, and anything else earns 0.
            if(sItem.GetComponent<meFoodItem>().foodItem.processIds[0] == 5) {
                return meLevelController.instance.getLevelUpgrade(6)[meContainer.Contain.GetItemUpgradeLevelByID(6)].coinsPerPotion;
            } else if(sItem.GetComponent<meFoodItem>().foodItem.processIds[0] == 6) {
                return meLevelController.instance.getLevelUpgrade(7)[meContainer.Contain.GetItemUpgradeLevelByID(7)].coinsPerPotion;
            }
        }
        return 0;
    }
    /// <summary>
    /// Pays out first, then starts the flying-coin effect. The lassi check sits outside the
    /// tutorial test, so it runs whenever that flag is set.
    /// </summary>
    public void CollectCoin()
    {
        DisableCoins();
        StartCoroutine(CoinToInGameHUD());

        if (meGameController.controller.isInGameTutorial())
        {
            if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isPaneerTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_Collect);
            }
        }
        if (UIRoot.root.tutorial.isLassiTutorial)
        {
            meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_Tap_To_Vacate_Seat);
            UIRoot.root.tutorial.isLassiTutorial = false;
            UIRoot.root.tutorial.isLassiTutorialComplete = true;
        }
    }
    /// <summary>
    /// Spawns five coin effects 0.15 s apart, each flying from this seat's HUD point to the coin
    /// icon, so the last starts 0.6 s after the first.
    /// </summary>
    IEnumerator CoinToInGameHUD(){
        int couinter = 5;
        var scrPos = UIRoot.root.hud.ingameHud.customerReferencePoint[locationIndex].transform.position;
        while(couinter > 0){
            var cObj = meVFXController.PlayEffects("Coin_ToHUD" , scrPos);

            cObj.GetComponent<UIFlyToPos>().FlyToPos(scrPos ,UIRoot.root.hud.ingameHud.coinIcon);
            UIRoot.root.hud.PlayInGameFeedback();
            couinter--;
            yield return new WaitForSeconds(0.15f);
        }

    }


	/// <summary>
	/// Uses the same collect-instead-of-serve guard as food. A customer who doesn't want a drink
	/// leaves obj untouched and earns nothing.
	/// </summary>
	public void ServeDrinkToCustomer(GameObject obj)
	{
		if(customerCoins.activeSelf){
			DisableCoins();
			return;
		}
		if(obj == null)return;
		var cust = tableRefPoint.GetComponent<meSeat>().getCustomer();
		if(cust == null) return;
		if(cust.isCustomerWantsaDrink()){
            // Coastal: a special drink is priced by the customer's drink id, anything else as soup
            // by the drink's pid, and that case also counts toward the serveDrink daily task.
            if (meGameController.CurrentCusine == EnumCusine.Coastal)
            {
                if (obj.GetComponentInChildren<meDrink>().isSpecialDrink)
                {
                    AddCoins(meSectionGeomatry.geomatry.kitchenController.getDrinkCoinsForID(cust.GetDrinkID()));
                }
                else
                {
                    AssignTask.instance.checkDailyTask(DailyTaskName.serveDrink, 1);
                    AddCoins(meSectionGeomatry.geomatry.kitchenController.getSoupCoinsForID(obj.GetComponentInChildren<meDrink>().pid));
                }
            }
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                // Here the served object may carry a meFoodItem rather than a meDrink, hence the
                // extra component check; non-special items are priced as momo by raw item id.
                if (obj.GetComponentInChildren<meDrink>() && obj.GetComponentInChildren<meDrink>().isSpecialDrink)
                {
                    AddCoins(meSectionGeomatry.geomatry.kitchenController.getDrinkCoinsForID(cust.GetDrinkID()));
                }
                else
                {
                    AssignTask.instance.checkDailyTask(DailyTaskName.serveDrink, 1);
                    AddCoins(meSectionGeomatry.geomatry.kitchenController.getMoMoCoinsForID(obj.GetComponentInChildren<meFoodItem>().foodItem.rawItemId));
                }
            }
            else
            {
                // A nonzero drink id means a specific drink; otherwise the default drink pays the
                // drink station's upgraded coinGeneration.
                if (cust.GetDrinkID() != 0)
                {
                    AddCoins(meSectionGeomatry.geomatry.kitchenController.getDrinkCoinsForID(cust.GetDrinkID()));
                }
                else
                {
                    AssignTask.instance.checkDailyTask(DailyTaskName.serveDrink, 1);
                    if (meDrinkStation.scriptDrink != null)
                    {
                        AddCoins(meDrinkStation.scriptDrink.defaultValue.coinGeneration);
                    }
                    else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
                    {
                        AddCoins(meLevelController.instance.getLevelUpgrade(obj.GetComponentInChildren<meFoodItem>().foodItem.rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(obj.GetComponentInChildren<meFoodItem>().foodItem.rawItemId)].coinsPerPotion);
                    }
                }
            }
			cust.Drink();
			ResetPlateItem(obj);
		}
	}
	/// <summary>
	/// A single dish hides its parent plate slot, then is destroyed at once rather than at the end
	/// of the frame.
	/// </summary>
	private void ResetPlateItem(meFoodItem foodItem)
	{
        foodItem.transform.parent.gameObject.SetActive(false);
        Object.DestroyImmediate(foodItem.gameObject);
	}
	/// <summary>
	/// A combo plate is released through meContainer by its comboID.
	/// </summary>
	private void ResetPlateItem(meComboItem comboFood)
	{
		meContainer.DeactivatePlate(comboFood.comboID , true);
	}
	private void ResetPlateItem(GameObject obj)
	{
        meContainer.DestroyDrink(obj);
        obj.SetActive(false);
    }

	/// <summary>
	/// Called when the customer finishes, and counts one served customer. The tip is taken from
	/// coins as they stand, so every AddCoins for this customer must come first.
	/// </summary>
	public void EnableCoins(bool isTipAvialable , float tipValue)
	{
        meGameController.controller.IncrementTotalCustomerServed();
        if (isTipAvialable)
		{
			CalculateTips(tipValue);
            // Daily tip progress is credited with the tip amount, not a count.
            AssignTask.instance.checkDailyTask(DailyTaskName.collectTip, tips);
            ShowTip(tips);
		}
		else
		{
			tips = 0;
        }
		customerCoins.SetActive(true);
		if (meGameController.controller.isInGameTutorial())
			meTutorialHandler.onTutorialStationProcessed();
	}
	public bool isCoinAvailable()
	{
		return customerCoins.activeSelf;
	}
	public void DisableCoins()
	{
		
		// Returns early when the pile isn't showing, so repeated calls pay out once. It also
		// returns when this object is inactive, since StartCoroutine needs an active GameObject.
		if(!gameObject.activeSelf)return;
		if(!customerCoins.activeSelf)return;

		if(tipObject.activeSelf)
			tipObject.SetActive(false);
		if(meGameController.controller.isInGameTutorial())
			meTutorialHandler.onProcessComplete();

		StartCoroutine(PlayCoinFeedback());

		// After a mid-game quit nothing is credited and no feedback or sound plays, yet the pile
		// is still hidden and the seat still freed.
		if(!UIRoot.root.preLevelSelect.isGameQuitFromMiddle){
            // For example, coins 20 and tips 3 add 23 to the coin score and 3 to the tips score,
            // and the feedback shows 23.
            MeCoinCounter.IncrementCoinScore(coins + tips);
            MeCoinCounter.IncrementTipsScore(tips);
		UIFeedback.Instance.SetFeedbackAt(UIRoot.root.hud.ingameHud.customerReferencePoint[locationIndex].transform.position,false,coins+tips,locationIndex);
		meAudioController.Instance.PlayLocationAudio(source, source.clip,false);
		}
		customerCoins.SetActive(false);


	}
    /// <summary>
    /// coins stays readable for half a second after payout, then is zeroed and the seat released.
    /// </summary>
    IEnumerator PlayCoinFeedback() {
        yield return new WaitForSeconds(0.5f);
        coins = 0;
        ResetLocationRef();
    }

    /// <summary>
    /// Frees the seat, drops its customer and raises the customer-disappear event.
    /// </summary>
    void ResetLocationRef()
    {
        var seat = tableRefPoint.GetComponent<meSeat>();
		seat.isSeatAvailable = true;
		seat.SetCustomer(null);
		Events.onCustomerDisappear();
	}
	public void AddCoins(int coin){
		this.coins += coin;
	}
	public void ResetCoins(){
		coins = 0;
	}

	private void CalculateTips(float percent)
	{
        // percent is a percentage: coins 37 at 10 gives 3.7, which rounds to 4, and double tip
        // makes it 8.
        tips = Mathf.RoundToInt(coins * percent * 0.01f);
        if (mePowerUpController.getInstance.isDoubleTip)
        {
            tips *= 2;
        }
	}

}
