/*
 * Builds a level's customers up front as inactive instances and seats them at free tables over
 * time, then answers queries about whether a picked food, combo or drink matches what a seated
 * customer has ordered. When the in-game event fires, PoolCustomer fixes the customer count (with
 * any special-dish boost) and fills the customers pool in order. After a start delay, WaitAndCall
 * starts the HUD timer, a once-per-second end check and a coroutine that calls InitCustomer at
 * each interval. InitCustomer claims a free seat, moves the front customer of the pool into
 * activeCustomers and gives it an order. The order-matching methods scan only visible active
 * customers, and several leave the last inspected order in fObject for getComboImage and
 * getComboID. OnStart must run before any of this, because it creates activeCustomers and reads
 * the table list.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


/// <summary>
/// This class generates the customers of a level and seats them at the available tables
/// It has methods for checking whether picked items match an order of an active customer
/// </summary>
public class meCustomerGenerator : MonoBehaviour
{
	//The Singleton
	private static meCustomerGenerator cGenerator;
	
	/// <summary>
	/// Prefabs indexed by customer id; the iCustomerindexs arrays and each item's iCustomersIds
	/// hold indices into this array.
	/// </summary>
	public GameObject[] customerPrefabs;
	/// <summary>
	/// Prefabs already introduced at or before the current level, filled by getAvailableCustomers
	/// for the tutorial spawn.
	/// </summary>
	GameObject[] availableCustomers;
	Transform[] tableref;
	/// <summary>
	/// Pool of spawned but unseated customers, kept inactive and in spawn order; GetCustomer takes
	/// from the front.
	/// </summary>
	public List<GameObject> customers;
	/// <summary>
	/// Customers that have been taken from the pool and seated; the order-matching scans only look
	/// at these.
	/// </summary>
	List<GameObject> activeCustomers;
	/// <summary>
	/// Serve-time samples that the two GetAverage methods average; both lists are cleared on level
	/// reset and replaced in OnStart.
	/// </summary>
	public List<int> customerServeTimeDeltaWithDrink;
	public List<int> customerServeTimeDeltaWODrink;
	/// <summary>
	/// Most recently seated customer; getCustomerState reports Idle while it is null.
	/// </summary>
	meCustomer curentActiveCustomers = null;
	
	public int[] iCustomerindexsNorthenDrink;
	public int[] iCustomerindexsNorthenMeal;
	
	public int[] iCustomerindexsSouthernDrink;
	public int[] iCustomerindexsSouthernMeal;
	
	public int[] iCustomerindexsCoastalDrink;
	public int[] iCustomerindexsCoastalMeal;
	
	public int[] iCustomerindexsIndoChinaDrink;
	public int[] iCustomerindexsIndoChinaMeal;
	
	
	/// <summary>
	/// Handle of the spawn coroutine, so WaitAndCall starts it once and OnGameOver can stop it and
	/// clear it for the next level.
	/// </summary>
	Coroutine intervalCoroutine = null;
	int totalNumberOfCustomerToSpawn= 0;
	/// <summary>
	/// Extra seconds added to the level timer, set to 5 per boosted customer by
	/// CheckandApplyPowerUp and reset to 0 on game over.
	/// </summary>
	int bonusTimeForLevel = 0;
	public float drink_CustomerTimeBoostMultiplier;
	public float food_CustomerTimeBoostPercentage;
	/// <summary>
	/// Order of the customer most recently inspected by a matching scan; getComboImage and
	/// getComboID read it.
	/// </summary>
	iObjects fObject;

    public int totalDrinksCount { get; set; }

    public float customerGenerationTime { get; set; }
	
	public int decorUpgradePercent = 0;
	public bool customerGoneAngry = false;
    private bool checkForUrgentCustomer = false;
    public meFoodItem matchingWithItem;
	
	public static meCustomerGenerator CGenerator 
	{
		get { return cGenerator; }
	}

    public bool CheckForUrgentCustomer
    {
        get { return checkForUrgentCustomer; }
        set { checkForUrgentCustomer = value; }
    }

    public int TotalServedCustomers { get; set; }
	
	public int TotalServedCustomersWithHighPations { get; set; }

	public int TotalServedCustomersWithMedPations { get; set; }
	
	public int TotalCustomersApper { get; set; }
	
	public int TotalNumberOfCustomerToSpawn
	{
		get { return totalNumberOfCustomerToSpawn; }
		set { totalNumberOfCustomerToSpawn = value; }
	}

	/// <summary>
	/// True once served customers reach or pass the spawn target, so with 10 to spawn, 10 or 11
	/// served both return true.
	/// </summary>
	public bool isServedTotal()
	{
		if(TotalNumberOfCustomerToSpawn <= TotalServedCustomers)
			return true;
		return false;
	}

	public int getTotalNumberOfCustomerServed()
	{
		return TotalServedCustomers;
	}
	
	public int getTotalNumberOfCustomerApperd()
	{
		return TotalCustomersApper;
	}
	
	public int getTotalNumberOfCustomerServedWithHighPations()
	{
		return TotalServedCustomersWithHighPations;
	}
	
	public int getTotalNumberOfCustomerServedWithMedPations()
	{
		return TotalServedCustomersWithMedPations;
	}

	/// <summary>
	/// Unlike isServedTotal, this needs the served count to equal the target exactly and no
	/// customer to have left angry.
	/// </summary>
	public bool noAngryCustomers()
	{
		if(TotalNumberOfCustomerToSpawn == TotalServedCustomers && customerGoneAngry == false)
			return true;
		return false;
	}

	public bool noTrash = true;

	public bool noTrashesOnLevel()
	{
		if(TotalNumberOfCustomerToSpawn == TotalServedCustomers && noTrash == true)
			return true;
		return false;
	}
	
	/// <summary>
	/// Clears per-level counters and flags; the two lists must already exist, which OnStart
	/// ensures.
	/// </summary>
	public void ResetDataOnLoadlevel()
	{
		TotalServedCustomers = 0;
		TotalServedCustomersWithHighPations = 0;
		TotalServedCustomersWithMedPations = 0;
		TotalCustomersApper = 0;
		customerServeTimeDeltaWithDrink.Clear();
		customerServeTimeDeltaWODrink.Clear();
		customerGoneAngry = false;
		noTrash = true;
	}

	/// <summary>
	/// Only customerGenerationTime survives to play, because PoolCustomer later overwrites the
	/// spawn count from the level config in CheckandApplyPowerUp.
	/// </summary>
	public void SetWaveData(int totalCustomers, float waveSpeed)
	{
		TotalNumberOfCustomerToSpawn = totalCustomers;
		customerGenerationTime = waveSpeed;
	}
	
    void Awake()
    {
		// Registers the singleton that the static GetCustomer and RemoveActiveCustomer methods
		// rely on.
		cGenerator = this;
	}
	
	public static void Init()
	{
		// Finds the scene instance for callers that need the singleton before or without this
		// object's Awake.
		cGenerator = GameObject.FindObjectOfType<meCustomerGenerator>();
		
	}

    public void OnStart()
    {
        activeCustomers = new List<GameObject>();
        tableref = meTableRef.getTableRef();
		customerServeTimeDeltaWithDrink = new List<int>();
		customerServeTimeDeltaWODrink = new List<int>();
    }

    /// <summary>
    /// Unsubscribes exactly the handlers OnEnable added, so a disabled generator stops reacting to
    /// game events.
    /// </summary>
    void OnDisable()
    {
        Events.onGameOver -= OnGameOver;
        Events.onInGame -= StartCustomerEntry;
        Events.onCustomerDisappear -= OnCustomerDisappear;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
	}

	void OnTutorialStart()
	{
    }

	void OnEnable()
	{
		Events.onGameOver += OnGameOver;
		// The in-game event is what starts pool generation and the delayed spawn timeline.
		Events.onInGame += StartCustomerEntry;
		Events.onCustomerDisappear += OnCustomerDisappear;
		meTutorialHandler.onTutorialStart += OnTutorialStart;
	}

    private void OnCustomerDisappear()
    {
        // Spawns at once, outside the regular interval, when every seat is empty after a customer
        // leaves and a customer has been seated before.
        if (isAllTableAvailable() && checkForUrgentCustomer == true)
        {
            InitCustomer();
        }
    }

    /// <summary>
    /// Clears all spawning state: it destroys pooled and seated customers, cancels pending invokes,
    /// frees every seat and stops every coroutine, including any pending WaitWhile delays.
    /// </summary>
    void OnGameOver(){
		bonusTimeForLevel = 0;
		destroyCustomerPool();
		CancelInvoke("WaitAndCall");
		CancelInvoke("InitCustomer");
		CancelInvoke("CheckCustomerStatus");
		FreeCustomerTable();
		if(intervalCoroutine != null)
		{
			StopCoroutine(intervalCoroutine);
			// Cleared so that WaitAndCall in the next level starts a new spawn coroutine.
			intervalCoroutine = null;
		}
		StopAllCoroutines();
	}
	
	
	void PoolCustomer() {
		// The spawn count must be fixed before GenerateAndPool, because GenerateCustomers loops up
		// to totalNumberOfCustomerToSpawn.
		CheckandApplyPowerUp();
		GenerateAndPool();
	}
	
	meCustomer.CustomerState getCustomerState()
	{
		if(curentActiveCustomers == null)
		{
			return meCustomer.CustomerState.Idle;
		}
		else
		{
			return curentActiveCustomers.customerState;
		}
	}
	
	
	public bool isCustomerEating()
	{
		if(getCustomerState() == meCustomer.CustomerState.Eating)
		{
			return true;
		}
		return false;
	}

	public bool isCustomerDrinking()
	{
		if(getCustomerState() == meCustomer.CustomerState.Drinking)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sets the spawn count for the level, raised by a special dish when one is active, and tells
	/// LevelConfigure how many customers and which dish to plan drinks for.
	/// </summary>
	public void CheckandApplyPowerUp()
	{
		UIDrinkData special = mePowerUpController.getInstance.GetSpecialDish();
		if(special != null && special.id != 0)
		{
			int totalCustomers = LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;
			// Example: 20 customers and a 10 percent increase give 2; with a minimum addition of 3
			// this becomes 3, so 23 spawn and the timer gets 15 bonus seconds.
			int boostedCustomers = Mathf.RoundToInt(totalCustomers * special.PercentOfCustomerIncrease * 0.01f);
			if(boostedCustomers < special.MininimAdditon)
				boostedCustomers = special.MininimAdditon;
			totalCustomers += boostedCustomers;
			bonusTimeForLevel = boostedCustomers * 5;
			totalNumberOfCustomerToSpawn = totalCustomers;
			LevelConfigure.getInstance.SetDrinksProbability(totalNumberOfCustomerToSpawn,boostedCustomers,special.id);
			
		}
		else
		{
			// With no special dish, or one whose id is 0, the level's own count is used and no
			// boost is planned.
			totalNumberOfCustomerToSpawn = LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;
			LevelConfigure.getInstance.SetDrinksProbability(totalNumberOfCustomerToSpawn,0,0);
		}
	}
	
	/// <summary>
	/// Fills the pool first, then schedules the start: after a 4 second delay without a head start,
	/// or with a head start, the HUD countdown at 4 seconds and the real start once the head-start
	/// time has also passed.
	/// </summary>
	void StartCustomerEntry () {
		PoolCustomer();
		if(meGameController.controller.gameState == meGameController.GameState.InGame)
		{
			if(mePowerUpController.getInstance.isHeadStart){
				StartCoroutine(WaitWhile(4.0f, "DisplayTimer"));
				StartCoroutine(WaitWhile(meGameController.controller.PowerUpHeadStartTime + 4.0f, "WaitAndCall"));
			}
			else{
				StartCoroutine(WaitWhile(4.0f, "WaitAndCall"));
			}
		}
	}

	void DisplayTimer(){
		UIRoot.root.hud.StartHeadStart();
	}
		
	/// <summary>
	/// Starts the level timer with any bonus time, begins the once-per-second end check, and starts
	/// the spawn coroutine unless one is already running.
	/// </summary>
	void WaitAndCall(){
		UIRoot.root.hud.StopHeadStart();
		UIRoot.root.hud.startTimer((float)(LevelConfigure.getInstance.currentLevel.timeForLevel + bonusTimeForLevel));
		InvokeRepeating("CheckCustomerStatus",float.Epsilon, 1.0f);
		if(intervalCoroutine == null)
			intervalCoroutine = StartCoroutine(GenerateOnOnterval());
	}
    IEnumerator GenerateOnOnterval()
    {
        // The first deadline is one interval away, and one customer is seated at once before the
        // loop starts.
        float processingTime = customerGenerationTime + Time.time;
        InitCustomer();
        while (true)
        {
            if (processingTime <= Time.time && meGameController.controller.gameState == meGameController.GameState.InGame)
            {
                InitCustomer();
                // Advancing from the old deadline, not from the current time, keeps spawns on a
                // fixed cadence: with an interval of 8 and a deadline of 18 reached at 18.05, the
                // next deadline is 26.
                processingTime = processingTime + customerGenerationTime;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause)
            { 
                // While paused, the deadline moves forward by each frame's time, so paused time
                // does not count toward the interval: 3 seconds of pause push a deadline of 18 to
                // about 21.
                processingTime = processingTime + Time.deltaTime;
            }
            yield return null;
        }
	}
	
	/// <summary>
	/// Pause-aware one-shot delay that calls the named method on this object through Invoke once
	/// the wait has passed in the InGame state; like GenerateOnOnterval, it pushes the deadline
	/// back during Pause.
	/// </summary>
	IEnumerator WaitWhile(float waitTime, string methodCall){
		float processingTime = waitTime + Time.time;
		bool isRunning = true;
		while(isRunning)
		{
			if(processingTime <= Time.time && meGameController.controller.gameState == meGameController.GameState.InGame)
			{
				Invoke(methodCall, 0);
				isRunning = false;
			}
			else if(meGameController.controller.gameState == meGameController.GameState.Pause)
            { 
				processingTime = processingTime + Time.deltaTime;
            }
            yield return null;		
		}
	}

	public float GetAverageServeTimeWithdrinks()
	{
		float total = 0;
		customerServeTimeDeltaWithDrink.ForEach((obj)=>
		{
			total += obj;
		});
		// With no samples, this is 0 divided by 0 in float arithmetic, which gives NaN and not an
		// exception.
		total = total/customerServeTimeDeltaWithDrink.Count;
		return total;
	}

	public float GetAverageServeTimeWithoutdrinks()
	{
		float total = 0;
		customerServeTimeDeltaWODrink.ForEach((obj)=>
		{
			total += obj;
		});
		// Same as the with-drink average; an empty list yields NaN.
		total = total/customerServeTimeDeltaWODrink.Count;
		return total;
	}

	private void CheckCustomerStatus()
	{
		// Runs every second from WaitAndCall and reports the level over once the pool and the
		// seated list are both empty, unless the game was quit from the middle.
		if (hasAnyCustomerLeft() == false && !UIRoot.root.preLevelSelect.isGameQuitFromMiddle)
		{
			meGameController.controller.ReportTimeOver();
		}
	}

    private void GenerateAndPool()
    {
        GenerateCustomers();
    }

//This generates a customer only when a tutorial is going on 
	void GenerateTutorialCustomer()
	{
        availableCustomers = getAvailableCustomers();
        GameObject customer = (GameObject)GameObject.Instantiate(getRandomCustomer());
        customer.transform.parent = transform;
        customer.SetActive(false);
        customers.Add(customer);
	}
	
	/// <summary>
	/// Creates one inactive customer per planned slot, choosing the prefab from the slot's
	/// drink-probability entry in LevelConfigure.drinksList, so that list must hold at least
	/// totalNumberOfCustomerToSpawn entries.
	/// </summary>
	void GenerateCustomers()
	{
		int itemAdded = 0;
		for (int i = 0; i < totalNumberOfCustomerToSpawn; i++)
		{
			// Slot i of the drinks plan decides the customer type for spawn i; the plan is the one
			// CheckandApplyPowerUp just set.
			LevelConfigure.DrinkProablity proability = LevelConfigure.getInstance.drinksList[i];
			int customerid = 0;

			if(proability.isOnlyDrink)
			{
				if(LevelConfigure.getInstance.currentLevel.levelNumber >60)
				{
					customerid = iCustomerindexsSouthernDrink[UnityEngine.Random.Range(0,iCustomerindexsSouthernDrink.Length)];
				}
				else
				{
					customerid = iCustomerindexsSouthernDrink[UnityEngine.Random.Range(0,iCustomerindexsSouthernDrink.Length)];
				}
				
			}
			else if(proability.isOnlySpecialdDrink)
			{
				if(LevelConfigure.getInstance.currentLevel.levelNumber >60)
				{
					customerid = iCustomerindexsNorthenMeal[UnityEngine.Random.Range(0,iCustomerindexsNorthenMeal.Length)];
				}
				else
				{
					customerid = iCustomerindexsSouthernMeal[UnityEngine.Random.Range(0,iCustomerindexsSouthernMeal.Length)];
				}
				
			}
			else if(proability.isOnlyPrawnSoup || proability.isOnlyCrabSoup)
			{
				customerid = iCustomerindexsCoastalDrink[UnityEngine.Random.Range(0,iCustomerindexsCoastalDrink.Length)];
			}
			else if(proability.isChickenChillyOnly || proability.isChickenSoyaOnly || proability.isVegChillyOnly || proability.isVegSoyaOnly)
			{
				customerid = iCustomerindexsIndoChinaDrink[UnityEngine.Random.Range(0,iCustomerindexsIndoChinaDrink.Length)];
			}
			else
			{
				// configuredItems is indexed only by food slots: for a plan of food, drink, food,
				// the first food uses configuredItems[0] and the second configuredItems[1].
				iObjects fItem = LevelConfigure.getInstance.configuredItems[itemAdded];
				if (fItem.isComboitem)
				{
					// Copies the add-on flag from the inner combo or item onto the configured
					// wrapper before picking a prefab from that food's customer ids.
					fItem.hasAddOn = LevelConfigure.getInstance.configuredItems[itemAdded].comboItem.hasAddOn;
					customerid = fItem.comboItem.iCustomersIds[UnityEngine.Random.Range(0,fItem.comboItem.iCustomersIds.Length)];
				}
				else
				{
					fItem.hasAddOn = LevelConfigure.getInstance.configuredItems[itemAdded].item.hasAddOn;
					customerid = fItem.item.iCustomersIds[UnityEngine.Random.Range(0,fItem.item.iCustomersIds.Length)];
				}
				itemAdded++;
				
			}
			

			// Pool order matches spawn order, which is the order GetCustomer hands customers out.
			GameObject customer = (GameObject)GameObject.Instantiate(customerPrefabs[customerid]);
			customer.transform.parent = transform;
			customer.SetActive(false);
			customers.Add(customer);
		}

	}

	/// <summary>
	/// Seats the next pooled customer during normal play: it skips during Pause and the trash
	/// tutorial, claims a free seat, links customer and seat, and sets the order from a fresh draw
	/// of LevelConfigure.GetDrinksAvailability.
	/// </summary>
	void InitCustomer()
	{
		if(meGameController.controller.gameState == meGameController.GameState.Pause)
			return;

        if (UIRoot.root.tutorial.isTrashTutorial)
            return;

        if (isTableAvailable() && meGameController.controller.gameState == meGameController.GameState.InGame)
        {
			// Marks that a customer has been seated, which OnCustomerDisappear needs before it
			// spawns early.
			checkForUrgentCustomer = true;
			// getAvailableTable also marks the seat taken, so the seat is claimed before the pool
			// is checked.
			Transform table = getAvailableTable();
			GameObject customer = GetCustomer();

			if(customer == null)
				return;

			if (table == null)
				return;
			meCustomer cust = customer.GetComponent<meCustomer>();
			cust.currentSeat = table.GetComponent<meSeat>();
			// The customer needs its seat set before SetTableObjectRef, and the seat gets the
			// customer back so both sides refer to each other.
			cust.SetTableObjectRef();
			((meSeat) table.GetComponent<meSeat>()).SetCustomer(cust);
			customer.transform.position = table.position;
			
			LevelConfigure.DrinkProablity proability = LevelConfigure.getInstance.GetDrinksAvailability();
			// Drink-only and single-soup or sauce orders pass no sprite and true, with the third
			// argument picking the variant: 0 or 1 for the two soups and 0 to 3 for the four sauce
			// dishes.
			if(proability.isOnlyDrink){
				cust.SetTableObject(null, true, 0);
			}
			else if(proability.isOnlySpecialdDrink)
			{
				cust.SetTableObject(null, true, proability.specialDrinkID);
			}
			else if(proability.isOnlyPrawnSoup)
			{
				cust.SetTableObject(null, true, 0);
			}
			else if(proability.isOnlyCrabSoup)
			{
				cust.SetTableObject(null, true, 1);
			}
			else if(proability.isChickenChillyOnly)
			{
				cust.SetTableObject(null, true, 0);
			}
			else if(proability.isChickenSoyaOnly)
			{
				cust.SetTableObject(null, true, 1);
			}
			else if(proability.isVegChillyOnly)
			{
				cust.SetTableObject(null, true, 2);
			}
			else if(proability.isVegSoyaOnly)
			{
				cust.SetTableObject(null, true, 3);
			}
			else if(meGameController.CurrentCusine == EnumCusine.Coastal)
			{
				cust.SetItem(LevelConfigure.getItemForCustomers());
				if(proability.isCrabSoupWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isCrabSoupWithFood, 1);
				}
				else if(proability.isPrawnSoupWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isPrawnSoupWithFood, 0);
				}
				else
				{
					cust.SetTableObject(cust.getItemSprite(), false, 0);
				}
				
			}
			else if(meGameController.CurrentCusine == EnumCusine.IndoChiense)
			{
				cust.SetItem(LevelConfigure.getItemForCustomers());
				if(proability.isChickenChillyWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isChickenChillyWithFood, 0);
				}
				else if(proability.isChickenSoyaWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isChickenSoyaWithFood, 1);
				}
				else if(proability.isVegChillyWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isVegChillyWithFood, 2);
				}
				else if(proability.isVegSoyaWithFood)
				{
					cust.SetTableObject(cust.getItemSprite(), proability.isVegSoyaWithFood, 3);
				}
				else
				{
					cust.SetTableObject(cust.getItemSprite(), false, 0);
				}
				
			}
			else
			{
				cust.SetItem(LevelConfigure.getItemForCustomers());
				cust.SetTableObject(cust.getItemSprite(), proability.isDrinkwithFood, 0);
			}
		}
	}
	
	/// <summary>
	/// Inits a customer for the given item
	/// </summary>
	public void InitCustomer(iObjects item,bool isOnlyDrink, bool specialDrink, bool isOnlyCrabSoup, bool isOnlyPrawnSoup)
	{
		if(meGameController.controller.gameState == meGameController.GameState.Pause)
			return;

		if(isTableAvailable()){
			if(meGameController.controller.gameState == meGameController.GameState.TutorialIngame
				|| meGameController.controller.gameState == meGameController.GameState.InGame)
			{
				int customerid = 0;
				
				
				if(isOnlyDrink)
				{
					
					// Drink-only customers come from the Northern or Southern drink lists, split
					// at level 60.
					if(LevelConfigure.getInstance.currentLevel.levelNumber >60)
					{
						customerid = iCustomerindexsNorthenDrink[UnityEngine.Random.Range(0,iCustomerindexsNorthenDrink.Length)];
					}
					else
					{
						customerid = iCustomerindexsSouthernDrink[UnityEngine.Random.Range(0,iCustomerindexsSouthernDrink.Length)];
					}
					
				}else if(specialDrink)
				{
					if(LevelConfigure.getInstance.currentLevel.levelNumber >60)
					{
						customerid = iCustomerindexsNorthenMeal[UnityEngine.Random.Range(0,iCustomerindexsNorthenMeal.Length)];
					}
					else
					{
						customerid = iCustomerindexsSouthernMeal[UnityEngine.Random.Range(0,iCustomerindexsSouthernMeal.Length)];
					}
					
				}
				else if(isOnlyPrawnSoup || isOnlyCrabSoup)
				{
					customerid = iCustomerindexsCoastalDrink[UnityEngine.Random.Range(0,iCustomerindexsCoastalDrink.Length)];
				}
				else
				{
					if (item.isComboitem)
					{
						customerid = item.comboItem.iCustomersIds[UnityEngine.Random.Range(0,item.comboItem.iCustomersIds.Length)];
					}
					else
					{
						customerid = item.item.iCustomersIds[UnityEngine.Random.Range(0,item.item.iCustomersIds.Length)];
					}
				}
				// Prefab choice comes before seat claiming here, so a customer is only built when
				// getAvailableTable yields a seat.
				Transform table = getAvailableTable();
				if(table != null)
				{
					GameObject customer =(GameObject)GameObject.Instantiate(customerPrefabs[customerid]);
					customer.transform.parent = transform;
					CGenerator.curentActiveCustomers = customer.GetComponent<meCustomer>();
					if(customer == null)
						return;
					
					meCustomer cust = customer.GetComponent<meCustomer>();
					cust.currentSeat = table.GetComponent<meSeat>();
					cust.SetTableObjectRef();
					((meSeat) table.GetComponent<meSeat>()).SetCustomer(cust);
					customer.transform.position = table.position;
					if(isOnlyDrink)
					{
						cust.SetTableObject(null, true, 0);
					}
					else if(specialDrink)
					{
						cust.SetTableObject(null, true, 1);
					}
					else if(isOnlyPrawnSoup)
					{
						cust.SetTableObject(null, true, 0);
					}
					else if(isOnlyCrabSoup)
					{
						cust.SetTableObject(null, true, 1);
					}
					else
					{

						// In IndoChinese, single items with ids 19 to 22 become drink-only orders
						// whose variant is the id minus 19, so id 21 gives variant 2.
						if(meGameController.CurrentCusine == EnumCusine.IndoChiense && !item.isComboitem && item.item.itemId >= 19 && item.item.itemId <= 22)
						{
							if(item.item.itemId == 19)
							{
								cust.SetTableObject(null, true, 0);
							}
							if(item.item.itemId == 20)
							{
								cust.SetTableObject(null, true, 1);
							}
							if(item.item.itemId == 21)
							{
								cust.SetTableObject(null, true, 2);
							}
							if(item.item.itemId == 22)
							{
								cust.SetTableObject(null, true, 3);
							}
						}
						else
						{
							cust.SetItem(item);
							cust.SetTableObject(cust.getItemSprite(), false, 0);
							// For plain food orders the customer's colored bar child is hidden.
							customer.GetComponentInChildren<UIColoredBar> ().gameObject.SetActive (false);
						}
					}
				}
				Events.onCustomerAppear();
			}
		}
	}
	
	#region tableexchage
	/// <summary>
	/// Destroys pooled and seated customers, empties both lists, then removes the first remaining
	/// child of this transform if there is one.
	/// </summary>
	void destroyCustomerPool()
	{
		for (int i = 0; i < customers.Count; i++)
		{
			Destroy(customers[i]);
		}
			
		customers.Clear();
		
		RemoveAllActiveCustomer();

        if (transform.childCount > 0)
        {
            Transform tf = gameObject.transform.GetChild(0);
            Destroy(tf.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Picks uniformly from availableCustomers; Random.Range with ints excludes the upper bound, so
    /// every index is valid when the array is not empty.
    /// </summary>
    GameObject getRandomCustomer()
    {
        if (availableCustomers == null)
        {
            Debug.Log("avial customer is null");
        }
        return availableCustomers[UnityEngine.Random.Range(0, availableCustomers.Length)];
    }

    /// <summary>
    /// Keeps prefabs whose introduction level is at or below the current level: at level 5, a
    /// prefab introduced at level 7 is left out.
    /// </summary>
    GameObject[] getAvailableCustomers()
    {
        List<GameObject> cust = new List<GameObject>();
        foreach (GameObject item in customerPrefabs)
        {
			if(item.GetComponent<meCustomer>().indroducedInLevel <= LevelConfigure.getInstance.currentLevel.levelNumber)
				cust.Add(item);
        }
        return cust.ToArray();
    }

    #region Queue Handling
    /// <summary>
    /// Takes the front of the pool, activates it, moves it to activeCustomers, refreshes the HUD
    /// remaining count and records it as current; returns null when the pool is empty.
    /// </summary>
    public static GameObject GetCustomer()
    {
        if (cGenerator.customers.Count > 0)
        {
            GameObject customer = cGenerator.customers[0];
            customer.SetActive(true);
            CGenerator.activeCustomers.Add(customer);
            cGenerator.customers.Remove(customer);
			CGenerator.UpdateUI();
			CGenerator.curentActiveCustomers = customer.GetComponent<meCustomer>();
            return customer;
        }
        return null;
    }
	
	/// <summary>
	/// Like GetCustomer but takes the first pooled customer whose iCustomerID equals index,
	/// returning null if none matches.
	/// </summary>
	public static GameObject GetCustomer(int index)
    {
        if (cGenerator.customers.Count > 0)
        {
			GameObject customer = null;
			foreach (GameObject cust in cGenerator.customers)
			{
				meCustomer cScript = cust.GetComponent<meCustomer>();
				if(cScript.iCustomerID == index)
				{
					customer = cust;
					break;
				}
			}
			
			if(customer == null)
				return null;
			
			customer.SetActive(true);
            CGenerator.activeCustomers.Add(customer);
            cGenerator.customers.Remove(customer);
			CGenerator.UpdateUI();
			CGenerator.curentActiveCustomers = customer.GetComponent<meCustomer>();
            return customer;
        }
        return null;
    }
	void UpdateUI()
	{
		if(meGameController.controller.gameState == meGameController.GameState.InGame){
			// The HUD count is the number of customers still waiting in the pool, and it only
			// updates in the InGame state.
			UIRoot.root.hud.ingameHud.SetCustomerCount(customers.Count);
		}
	}
	
	public static void RemoveActiveCustomer(GameObject obj)
    {
        cGenerator.activeCustomers.Remove(obj);
    }
	
	/// <summary>
	/// Destroys every seated customer and empties the list; their seats are not freed here.
	/// </summary>
	public void RemoveAllActiveCustomer()
	{
		for (int i = 0; i < activeCustomers.Count; i++)
		{
			Destroy(activeCustomers[i]);
		}
		activeCustomers.Clear();
	}

	
	/// <summary>
	/// False only when no customer is seated and none is left in the pool.
	/// </summary>
	public bool hasAnyCustomerLeft()
	{
		if(activeCustomers.Count == 0 && customers.Count == 0){
			return false;
		}		
		return true;
	}
    #endregion

    #region collisionDetection
    public bool isDrinkAvailable(meDrink pickedDrink)
    {
        for (int i = 0; i < activeCustomers.Count; i++)
        {
            if (activeCustomers[i].activeSelf)
            {
                meCustomer cust = activeCustomers[i].GetComponent<meCustomer>();
            }
        }
        return false;
    }
	
	/// <summary>
	/// Returns true, meaning burned, when the current item or any picked item is BURENED;
	/// isCombinationAvailable then rejects the pairing.
	/// </summary>
	private bool isNotBurned(meFoodItem currentItem, List<meFoodItem> pickedItem)
	{
		if (currentItem.currentFoodState == meFoodItem.iStates.BURENED)
		{
			return true;
		}
		for (int i = 0; i < pickedItem.Count; i++)
		{
			if (pickedItem[i].currentFoodState == meFoodItem.iStates.BURENED)
			{
				return true;
			}
		}
		return false;
	}


    /// <summary>
    /// Finds a seated, not-yet-eaten combo customer whose two combo parts are the current item and
    /// one picked item, in either order, and stores that picked item in matchingWithItem.
    /// </summary>
    public bool isCombinationAvailable(meFoodItem currentItem, List<meFoodItem> pickedItem)
    {
		if(isNotBurned( currentItem,  pickedItem))
		{
			return false;
		}
		if(currentItem.hasAddOn)
		{
			return false;
		}
		if(meGameController.controller.isInGameTutorial())
		{
			// The tutorial check only skips the burn and current-item add-on tests above; it does
			// not filter picked items.
			return isComboAvailableInTutorial(currentItem,pickedItem);
		}
        matchingWithItem = null;
        for (int k = 0; k < activeCustomers.Count; k++)
        {
            if (activeCustomers[k].activeSelf)
            {
                meCustomer cust = activeCustomers[k].GetComponent<meCustomer>();
                if (cust.IsComboItemHolding && cust.IsAte == false)
                {
                    fObject = cust.getItemObject();
                    for (int i = 0; i < pickedItem.Count; i++)
                    {
						if(pickedItem[i].hasAddOn)
						{
							continue;
						}
                        // Only picked items whose nextPID is -1, or 9 outside IndoChinese, count
                        // as finished enough to pair.
                        if (pickedItem[i].nextPID == -1 || (pickedItem[i].nextPID == 9 && meGameController.CurrentCusine != EnumCusine.IndoChiense))
                        {
							if(pickedItem[i].coastal_AddOn == 0 && currentItem.coastal_AddOn == 0)
							{

								// Example: an order combining items 3 and 7, with current item 7
								// and a picked item 3, fails this test and matches in the next,
								// reversed test.
								if (fObject.comboItem.combo[0].itemId == currentItem.foodItem.itemId && fObject.comboItem.combo[1].itemId == pickedItem[i].foodItem.itemId)
								{
									matchingWithItem = pickedItem[i];
									return true;
								}
								else if (fObject.comboItem.combo[1].itemId == currentItem.foodItem.itemId && fObject.comboItem.combo[0].itemId == pickedItem[i].foodItem.itemId)
								{
									matchingWithItem = pickedItem[i];
									return true;
								}
							}
                        }
                    }
                }
            }
        }
        return false;
	}
	
	/// <summary>
	/// Checks only the first meCustomer found by GetComponentInChildren, which by default skips
	/// inactive objects such as pooled customers, and compares the combo's two parts in both
	/// orders.
	/// </summary>
	public bool isComboAvailableInTutorial(meFoodItem currentItem, List<meFoodItem> pickedItem)
	{
		matchingWithItem = null;
		meCustomer cust = GetComponentInChildren<meCustomer>();
		if (cust.IsComboItemHolding)
		{
		    fObject = cust.getItemObject();
		    for (int i = 0; i < pickedItem.Count; i++)
		    {
		        if (fObject.comboItem.combo[0].itemId == currentItem.foodItem.itemId && fObject.comboItem.combo[1].itemId == pickedItem[i].foodItem.itemId)
		        {
					matchingWithItem = pickedItem[i];
					return true;
		        }
		        else if (fObject.comboItem.combo[1].itemId == currentItem.foodItem.itemId && fObject.comboItem.combo[0].itemId == pickedItem[i].foodItem.itemId)
		        {
					matchingWithItem = pickedItem[i];
					return true;
		        }
		    }
		}
		return false;
	}
	
	/// <summary>
	/// True when any visible seated customer holds a combo order with this comboID; fObject is left
	/// on the last order inspected.
	/// </summary>
	public bool isOrderAvailableForComboID(int comboid)
	{
		for (int k = 0; k < activeCustomers.Count; k++)
        {
            if (activeCustomers[k].activeSelf)
            {
                meCustomer cust = activeCustomers[k].GetComponent<meCustomer>();
                if (cust.IsComboItemHolding)
                {
                    fObject = cust.getItemObject();
					if(fObject != null && fObject.isComboitem)
					{
						if(fObject.comboItem.comboID == comboid)
						{
							return true;
						}
					}
                }
            }
        }
        return false;
	}
	
	public bool isOrderAvailableForDrink(int drinkId)
	{
		for (int k = 0; k < activeCustomers.Count; k++)
        {
            if (activeCustomers[k].activeSelf)
            {
                meCustomer cust = activeCustomers[k].GetComponent<meCustomer>();
                // GetDrink returns -1 when there is no drink id, and that value never matches.
                if (cust.isCustomerWantsaDrink())
                {
					int drinkid = cust.GetDrink();
					if(drinkid != -1)
					{
						if(drinkid == drinkId)
						{
							return true;
						}
					}
                }
            }
        }		
        return false;
	}

	/// <summary>
	/// True if any requested combo's comboID matches a seated customer's combo order.
	/// </summary>
	public bool isOrderAvailableForComboID(List<meComboFoodItem> comboids)
	{
		for(int i=0; i < comboids.Count;i++)
		{
			for (int k = 0; k < activeCustomers.Count; k++)
	        {
	            if (activeCustomers[k].activeSelf)
	            {
	                meCustomer cust = activeCustomers[k].GetComponent<meCustomer>();
	                if (cust.IsComboItemHolding)
	                {
	                    fObject = cust.getItemObject();
						if(fObject != null && fObject.isComboitem)
						{
							if(fObject.comboItem.comboID == comboids[i].comboItem.comboID)
							{
								return true;
							}
						}
	                }
	            }
	        }
		}
        return false;
	}
	
	/// <summary>
	/// Matches a single-item order by id, any part of a combo order, or in IndoChinese a drink
	/// order; in tutorial the first child customer is tried first and, without a match there, the
	/// normal scan still runs.
	/// </summary>
	public bool isOrderAvailableForFoodItemID(int foodItemID)
	{
		if(meGameController.controller.isInGameTutorial()){
			meCustomer cust = GetComponentInChildren<meCustomer>();
            if (cust.IsComboItemHolding == false)
            {
                fObject = cust.getItemObject();
                if (fObject != null && fObject.item.itemId == foodItemID)
                {
                    return true;
                }
            }
		}
		
        for (int i = 0; i < activeCustomers.Count; i++)
        {
            if (activeCustomers[i].activeSelf)
            {
                meCustomer cust = activeCustomers[i].GetComponent<meCustomer>();
                fObject = cust.getItemObject();
                if (cust.IsComboItemHolding == false)
                {
                    if (fObject != null && fObject.item.itemId == foodItemID)
                    {
                        return true;
                    }
                }
                else if (cust.IsComboItemHolding == true)
                {
                    if (fObject != null && fObject.comboItem != null)
                    {
                        for (int k = 0; k < fObject.comboItem.combo.Length; k++)
                        {
                            if (fObject.comboItem.combo[k].itemId == foodItemID)
                            {
                                return true;
                            }
                        }
                    }
                }
				if(meGameController.CurrentCusine == EnumCusine.IndoChiense && cust.isCustomerWantsaDrink())
				{
					int chinadrinkid = -1;
					// Food ids 19 to 22 map to drink ids 0 to 3, so 20 matches a customer whose
					// GetDrinkID is 1; other ids never match a drink.
					if(foodItemID == 19)
					{
						chinadrinkid = 0;
					}
					else if(foodItemID == 20)
					{
						chinadrinkid = 1;
					}
					else if(foodItemID == 21)
					{
						chinadrinkid = 2;
					}
					else if(foodItemID == 22)
					{
						chinadrinkid = 3;
					}

					if(chinadrinkid != -1 && chinadrinkid == cust.GetDrinkID())
					{
						return true;
					}
				}
            }
        }
        return false;
	}
	
	/// <summary>
	/// Only single-item orders are checked; a combo customer containing the item does not count
	/// here.
	/// </summary>
	public bool isOrderAvailableForFoodItemID(List<meFoodItem> foodItemIDs)
	{
        for(int z=0; z < foodItemIDs.Count;z++)
		{
		    for (int i = 0; i < activeCustomers.Count; i++)
		    {
		        if (activeCustomers[i].activeSelf)
		        {
		            meCustomer cust = activeCustomers[i].GetComponent<meCustomer>();
		            fObject = cust.getItemObject();
		            if (cust.IsComboItemHolding == false)
		            {
		                if (fObject != null && fObject.item.itemId == foodItemIDs[z].foodItem.itemId)
		                {
		                    return true;
		                }
		            }
		        }
		    }
		}
        return false;
	}


	/// <summary>
	/// Returns the picked items without their own add-on whose id matches a single-item order that
	/// carries the given add-on; returns an empty list for null or empty input or an add-on of 0.
	/// </summary>
	public List<meFoodItem> getOrderFoods(List<meFoodItem> foodItemIDs, int addon)
	{
		List<meFoodItem> orders = new List<meFoodItem>();		
		if(foodItemIDs == null || foodItemIDs.Count == 0 || addon == 0)
		{
			return orders;
		}
		for(int z=0; z < foodItemIDs.Count;z++)
		{
			for (int i = 0; i < activeCustomers.Count; i++)
			{
			    if (activeCustomers[i].activeSelf)
			    {
			        meCustomer cust = activeCustomers[i].GetComponent<meCustomer>();
			        fObject = cust.getItemObject();
					if (cust.IsComboItemHolding == false)
					{
						if (fObject != null && foodItemIDs[z].coastal_AddOn == 0 && fObject.item.itemId == foodItemIDs[z].foodItem.itemId && fObject.coastal_AddOn == addon)
						{
							// An item is added once per matching customer, so two customers
							// ordering item 5 with add-on 2 put the same picked item 5 in the
							// result twice.
							orders.Add(foodItemIDs[z]);
						}
					}
			    }
			}
		}
		
		return orders;
	}
	
	/// <summary>
	/// Combo version of getOrderFoods: candidates must have no add-on of their own and match a
	/// seated combo order by comboID and by that order's add-on.
	/// </summary>
	public List<meComboFoodItem> getOrderFoods(List<meComboFoodItem> foodItemIDs, int addon)
	{
		List<meComboFoodItem> orders = new List<meComboFoodItem>();
		if(foodItemIDs == null || foodItemIDs.Count == 0 || addon == 0)
		{
			return orders;
		}
		for(int z=0; z < foodItemIDs.Count;z++)
		{
			for (int i = 0; i < activeCustomers.Count; i++)
			{
			    if (activeCustomers[i].activeSelf)
			    {
			        meCustomer cust = activeCustomers[i].GetComponent<meCustomer>();
			        fObject = cust.getItemObject();
			        if (cust.IsComboItemHolding == true)
					{
						if (fObject != null && foodItemIDs[z].coastalAddonId == 0 && fObject.comboItem.comboID == foodItemIDs[z].comboItem.comboID && fObject.comboItem.coastal_AddOn == addon)
							{
								orders.Add(foodItemIDs[z]);
							}
			        }
			    }
			}
		}
		
		return orders;
	}
	
	/// <summary>
	/// Reads whatever order the last matching scan left in fObject, so it belongs after a check
	/// such as isCombinationAvailable returns true.
	/// </summary>
	public Texture2D getComboImage()
	{
		return  fObject.comboItem.comboTexture; 
	}
	
	public int getComboID(){
		return fObject.comboItem.comboID;
	}
	
	
	
	/// <summary>
	/// Returns the first free seat in table order and marks it taken; returns null when all are
	/// taken.
	/// </summary>
	Transform getAvailableTable()
	{
		for (int i = 0; i < tableref.Length; i++)
		{
			if (((meSeat)tableref[i].GetComponent<meSeat>()).isSeatAvailable == true)
			{
				((meSeat)tableref[i].GetComponent<meSeat>()).isSeatAvailable = false;
				return tableref[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Only tests for a free seat and claims nothing, unlike getAvailableTable.
	/// </summary>
	bool isTableAvailable()
	{
		for (int i = 0; i < tableref.Length; i++)
		{
			if (((meSeat) tableref[i].GetComponent<meSeat>()).isSeatAvailable == true)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Marks every seat free without touching the customers the seats reference.
	/// </summary>
	void FreeCustomerTable()
	{
		for (int i = 0; i < tableref.Length; i++)
		{
			((meSeat) tableref[i].GetComponent<meSeat>()).isSeatAvailable = true;
		}
	}

    /// <summary>
    /// Returns false at the first occupied seat and also when there are no tables, since the flag
    /// starts false and only a free seat sets it.
    /// </summary>
    bool isAllTableAvailable()
    {
        bool isAllTableAvailable = false;
        for (int i = 0; i < tableref.Length; i++)
        {
            if (((meSeat)tableref[i].GetComponent<meSeat>()).isSeatAvailable == true)
            {
                isAllTableAvailable = true;
            }
            else
            {
                return false;
            }
        }
        return isAllTableAvailable;
    }
    #endregion
}
