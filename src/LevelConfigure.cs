/*
 * Loads a level definition from XML, expands its order list into a per-customer queue of food and
 * combo orders, and builds a shuffled queue of drink, soup or momo flags, one entry per customer.
 * One scene instance is kept in a static field. The static lookups read the food, combo and
 * raw-item lists of the cuisine in meGameController.CurrentCusine, and the special-event cuisine
 * uses the northern data. itemToConfigure must be filled (Init or AddItemsToList) before LoadLevel
 * or LoadDefaultLevel, because configuring orders indexes into it. The level-load event then
 * rebuilds that list, collects the raw items the queued orders need and passes the wave size to
 * the customer generator. getItemForCustomers and GetDrinksAvailability hand out entries from the
 * front of the two queues.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.IO;

public class LevelConfigure : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and again by Initialize. Every static accessor dereferences it, so they throw
    /// NullReferenceException until one of those has run.
    /// </summary>
    private static LevelConfigure instance;
    /// <summary>
    /// The level being played, filled by LoadLevel or LoadDefaultLevel and read by the star,
    /// raw-id, add-on and drink methods.
    /// </summary>
    public Level currentLevel;

    public enum BonusType { Coins, Supply}
    /// <summary>
    /// Per-level settings deserialized from XML in LoadLevel and LoadDefaultLevel. The counts say
    /// how many customers in the wave get each kind of drink, soup or momo order;
    /// SetDrinksProbability and its cuisine variants turn them into per-customer entries.
    /// </summary>
    [Serializable]
    public class Level
    {
        public int levelNumber;
        /// <summary>
        /// Sent with waveSpeed to meCustomerGenerator.SetWaveData when the level-load event fires.
        /// </summary>
        public int totalNumberOfCustomersToServe;
        public int timeForLevel;
        /// <summary>
        /// Read by the three star properties at indexes 0, 1 and 2, so it needs at least three
        /// entries.
        /// </summary>
        public int[] coinsRequiredForStars;
        public int levelBojectiveBonusAmount;
        /// <summary>
        /// Each entry's itemID is an index into itemToConfigure, not an item's own itemId. The
        /// entry is queued itemQuantity times in configuredItems.
        /// </summary>
        public List<LevelData> currentLevelItemNeeded = new List<LevelData>();
        /// <summary>
        /// Used by the generic SetDrinksProbability path; Coastal and IndoChina levels use the soup
        /// and momo counts instead.
        /// </summary>
        public int totalNumberOfDrinks;
        public int customerWithOnlyDrink;
        public int waveSpeed;
        /// <summary>
        /// Number of plain Coastal food orders that AssignSaladAndRice marks as salad (1) or rice
        /// (2).
        /// </summary>
        public int customerWithOnlySalad; //coastal Cuisine 
        public int customerWithOnlyRice; //coastal Cuisine
        /// <summary>
        /// Each Coastal soup count adds that many entries to drinksList. A non-zero prawn or crab
        /// pair also records that soup's raw item in SetRawIds.
        /// </summary>
        public int prawnSoopWithFood;
        public int crabSoopWithFood;
        public int onlyPrawnSoop;
        public int onlyCrabSoop;

        //indo china soups
        public int chikenChillyMomoWithoutFood;
        public int chikenSoyaMomoWithoutFood;
        public int vegChillyMomoWithoutFood;
        public int vegSoyaMomoWithoutFood;

        public int chikenChillyMomoWithFood;
        public int chikenSoyaMomoWithFood;
        public int vegChillyMomoWithFood;
        public int vegSoyaMomoWithFood;

        /// <summary>
        /// Uses the same index scale as LevelData.itemID. getComboUnlockingInLevel checks that it
        /// is in range and names a combo, while getItemUnlockingInLevel expects a food entry.
        /// </summary>
        public int foodItemUnlocksID = -1;//putting this to -1 as currently itemID goes from 0-9 so by default no items are getting unlocked. id of item which gets unlocked.


        public EnumPowerUps powerUp;
        public EnumPowerUps powerUp2;
        public EnumPowerUps powerUp3;

        public bool isOfferedfromStart;



        public BonusType bonusType;
    }

    /// <summary>
    /// One line of a level's order list: which itemToConfigure entry, how many customers order it,
    /// and, outside Coastal, the hasAddOn value given to it.
    /// </summary>
    [Serializable]
    public class LevelData
    {
        public int itemID;
        public int itemQuantity;
        public bool hasAddOn;
    }

    /// <summary>
    /// One customer's drink or soup order. Every builder below sets at most one flag per entry, so
    /// an entry with all flags false means no drink.
    /// </summary>
    [Serializable]
    public class DrinkProablity
    {
        public bool isOnlyDrink;
        public bool isOnlySpecialdDrink;//specialdrink (powerup is never normal drink with food)

        public bool isDrinkwithFood;
        /// <summary>
        /// Set only together with isOnlySpecialdDrink, to the powerUpID passed to the drink setup.
        /// </summary>
        public int specialDrinkID;

        public bool isOnlyCrabSoup;
        public bool isOnlyPrawnSoup;

        public bool isPrawnSoupWithFood;
        public bool isCrabSoupWithFood;

        public bool isChickenChillyWithFood;
        public bool isChickenSoyaWithFood;
        public bool isVegChillyWithFood;
        public bool isVegSoyaWithFood;


        public bool isChickenChillyOnly;
        public bool isChickenSoyaOnly;
        public bool isVegChillyOnly;
        public bool isVegSoyaOnly;
    }

    public int[] foodItemIdList = new int[0];
    /// <summary>
    /// Raw item ids needed by this level's queued orders, each held once. It is reset on level
    /// load, filled by SetRawIds and read through getRawIds.
    /// </summary>
    private List<int> rawItemIds = new List<int>();
    /// <summary>
    /// Every food item of the current cuisine followed by every combo, built by AddItemsToList.
    /// LevelData.itemID and foodItemUnlocksID index into it.
    /// </summary>
    public List<iObjects> itemToConfigure = new List<iObjects>();
    /// <summary>
    /// Per-customer order queue built from the level's order list; getItemForCustomers removes
    /// entries from its front.
    /// </summary>
    public List<iObjects> configuredItems = new List<iObjects>();

    /// <summary>
    /// Per-customer drink queue built by SetDrinksProbability; GetDrinksAvailability removes
    /// entries from its front.
    /// </summary>
    public List<DrinkProablity> drinksList = new List<DrinkProablity>();
    private int[] configuredIds;
    public int numberOfItemsInLevel;
    public bool containsComboItems;
    public CusineData northernData;
    public CusineData southernData;
    public CusineData coastalData;
    public CusineData indoChinaData;

    /// <summary>
    /// Lookup tables keyed by item, combo and raw id, built from the current cuisine's data by
    /// InitDictionary.
    /// </summary>
    private Dictionary<int, meItem> foodItemDictionary;
    private Dictionary<int, meComboItem> comboItemDictionary;
    private Dictionary<int, meRawItem> rawItemDictioary;

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops a disabled or destroyed object
        // from handling level-load events.
        Events.onLevelLoad += HandleOnLevelLoad;
    }
    private void OnDisable()
    {
        Events.onLevelLoad -= HandleOnLevelLoad;
    }
    void HandleOnLevelLoad()
    {
        // Reset first so that SetRawIds collects only the raw items of the level just configured.
        rawItemIds = new List<int>();
        
        // Rebuilds itemToConfigure for the current cuisine. configuredItems, built earlier by
        // LoadLevel, is left as it is.
        AddItemsToList();
        // Needs configuredItems to be filled already. It also records each raw id in
        // meGameController.CuisineInfo.rawItemIds.
        SetRawIds();
        meLevelController.instance.LoadRawItems();

        meCustomerGenerator.CGenerator.ResetDataOnLoadlevel();
        meCustomerGenerator.CGenerator.SetWaveData(currentLevel.totalNumberOfCustomersToServe, currentLevel.waveSpeed);
        // These counters start again from zero on every level load.
        meAnalyticsManager.Instance.ItemBurenCount = 0;
        meAnalyticsManager.Instance.ItemTrashCount = 0;
    }

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Must run after meGameController.CurrentCusine is set, because all three tables come from
    /// that cuisine's data. Dictionary.Add throws on a repeated id.
    /// </summary>
    public void InitDictionary()
    {
        InitRawItemDictionary();
        InitFoodDictionary();
        InitComboItemDictionary();
    }
    private void InitFoodDictionary()
    {
        foodItemDictionary = new Dictionary<int, meItem>();
        meFoodItemList list = getFoodItemDB();
        foreach(meItem _item in list.foodItem)
        {
            foodItemDictionary.Add(_item.itemId, _item);
        }
    }
    private void InitComboItemDictionary()
    {
        comboItemDictionary = new Dictionary<int, meComboItem>();
        meComboItemList list = getComboItemDB();
        foreach (meComboItem _item in list.comboList)
        {
            comboItemDictionary.Add(_item.comboID, _item);
        }
    }
    private void InitRawItemDictionary()
    {
        rawItemDictioary = new Dictionary<int, meRawItem>();
        meRawItemList list = getRawtemDB();
        foreach (meRawItem _item in list.rawItems)
        {
            rawItemDictioary.Add(_item.rawItemId, _item);
        }
    }
    /// <summary>
    /// SpecialEventCuisine and any other unlisted value fall back to the northern data.
    /// </summary>
    public CusineData GetCuisineFoodData(EnumCusine type) {
        if (type == EnumCusine.Northen) {

            return northernData;
        } else if (type == EnumCusine.Southern) {
            return southernData;
        }else if (type == EnumCusine.Coastal) {
            return coastalData;
        }else if (type == EnumCusine.IndoChiense) {
            return indoChinaData;
        }else {
            return northernData;
        }
    }
    /// <summary>
    /// Food items go in before combos. With 10 food items and 3 combos, indexes 0-9 are food and
    /// 10-12 are combos, so a level's itemIDs depend on this order and on the order of the data
    /// lists.
    /// </summary>
    public void AddItemsToList()
	{
		this.itemToConfigure = new List<iObjects>();
        List<meComboItem> allCombo = getComboItemDB().comboList;
        List<meItem> allFoodItems = getFoodItemDB().foodItem;

        for (int i = 0; i < allFoodItems.Count; i++)
        {
            iObjects _obj = new iObjects();
            _obj.item = allFoodItems[i];
            itemToConfigure.Add(_obj);
        }
        for (int j = 0; j < allCombo.Count; j++)
        {
            iObjects _obj = new iObjects();
            _obj.comboItem = allCombo[j];
            // The combo's add-on value is copied onto the wrapper, where the Coastal code reads it
            // and may override it.
            _obj.coastal_AddOn = _obj.comboItem.coastal_AddOn;
            _obj.isComboitem = true;
            itemToConfigure.Add(_obj);
        }

    }
    /// <summary>
    /// Finds the scene instance before building itemToConfigure, because the static DB getters need
    /// it.
    /// </summary>
    public void Init()
    {
        Initialize();
        AddItemsToList();
    }
    public static LevelConfigure Initialize()
    {
        // Replaces whatever Awake stored with the first LevelConfigure that Unity finds in the
        // scene.
        instance = FindObjectOfType<LevelConfigure>();
        return instance;
    }

    public static LevelConfigure getInstance
    {
        get
        {
            return instance;
        }
    }

    public Sprite getSpriteFromTexture(Texture2D image)
    {
        // Cuts a 128 by 128 region from the texture's bottom-left corner with a centred pivot, so
        // the texture must be at least that size.
        Sprite _tempSprite = Sprite.Create(image, new Rect(0, 0, 128, 128), new Vector2(0.5f, 0.5f));
        return _tempSprite;
    }

    /// <summary>
    /// Returns the current cuisine's food list. The special-event cuisine and any unlisted value
    /// get the northern list.
    /// </summary>
    public static meFoodItemList getFoodItemDB()
    {
        switch (meGameController.CurrentCusine) {
            case EnumCusine.Northen:                return instance.northernData.foodListObject;
            case EnumCusine.Southern:               return instance.southernData.foodListObject;
            case EnumCusine.Coastal:                return instance.coastalData.foodListObject;
            case EnumCusine.IndoChiense:            return instance.indoChinaData.foodListObject;
            case EnumCusine.SpecialEventCuisine:    return instance.northernData.foodListObject;
            default:                                return instance.northernData.foodListObject;
        }
    }

    //public method to get item of any cuisin.
    public static meFoodItemList getFoodItemDB(EnumCusine cusine) 
    {
        // Same mapping as the overload above, but for the cuisine passed in. Every other value,
        // the special event included, falls back to northern.
        switch (cusine)
        {
            case EnumCusine.Northen: return instance.northernData.foodListObject;
            case EnumCusine.Southern: return instance.southernData.foodListObject;
            case EnumCusine.Coastal: return instance.coastalData.foodListObject;
            case EnumCusine.IndoChiense: return instance.indoChinaData.foodListObject;
            default: return instance.northernData.foodListObject;
        }
    }

    /// <summary>
    /// Unlike the food getter, values outside the four cuisines and the special event return null
    /// here, and the raw-item getters do the same.
    /// </summary>
    public static meComboItemList getComboItemDB()
    {
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen: return instance.northernData.comboItemList;
            case EnumCusine.Southern: return instance.southernData.comboItemList;
            case EnumCusine.Coastal: return instance.coastalData.comboItemList;
            case EnumCusine.IndoChiense: return instance.indoChinaData.comboItemList;
            case EnumCusine.SpecialEventCuisine: return instance.northernData.comboItemList;
            default: return null;
        }
    }
    public static meRawItemList getRawtemDB()
    {
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen: return instance.northernData.rawItemList;
            case EnumCusine.Southern: return instance.southernData.rawItemList;
            case EnumCusine.Coastal: return instance.coastalData.rawItemList;
            case EnumCusine.IndoChiense: return instance.indoChinaData.rawItemList;
            case EnumCusine.SpecialEventCuisine: return instance.northernData.rawItemList;
            default: return null;
        }
    }
    /// <summary>
    /// Needs InitDictionary to have run. A missing id throws KeyNotFoundException instead of
    /// returning null.
    /// </summary>
    public static meItem getItemByID(int ID)
    {
        return instance.foodItemDictionary[ID];
    }
    
    /// <summary>
    /// Linear search by comboID; returns null when nothing matches.
    /// </summary>
    private meComboItem getComboItem(int comboItemId, CusineData cData)
    {
        for (int i = 0; i < cData.comboItemList.comboList.Count; i++)
        {
            if (cData.comboItemList.comboList[i].comboID == comboItemId)
            {
                return cData.comboItemList.comboList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// An instance method, but it reads the data through the static instance. It returns null for
    /// unmapped cuisines.
    /// </summary>
    public meComboItem getComboItem(int comboItemId) {
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen: return getComboItem(comboItemId, instance.northernData);
            case EnumCusine.Southern: return getComboItem(comboItemId, instance.southernData);
            case EnumCusine.Coastal: return getComboItem(comboItemId, instance.coastalData);
            case EnumCusine.IndoChiense: return getComboItem(comboItemId, instance.indoChinaData);
            case EnumCusine.SpecialEventCuisine: return getComboItem(comboItemId, instance.northernData);
            default: return null;
        }
    }

    /// <summary>
    /// Returns every current-cuisine food item made from the given raw item, in list order. The
    /// list is empty when none match, and the result is null for an unmapped cuisine.
    /// </summary>
    public static List<meItem> getItemsFromRawID(int rawItemID) {
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen: return getItemsFromRaw(instance.northernData, rawItemID);
            case EnumCusine.Southern: return getItemsFromRaw(instance.southernData, rawItemID);
            case EnumCusine.IndoChiense: return getItemsFromRaw(instance.indoChinaData, rawItemID);
            case EnumCusine.Coastal: return getItemsFromRaw(instance.coastalData, rawItemID);
            case EnumCusine.SpecialEventCuisine: return getItemsFromRaw(instance.northernData, rawItemID);
            default: return null;
        }
    }
    private static List<meItem> getItemsFromRaw(CusineData cData, int rawID)
    {
        List<meItem> items = new List<meItem>();
        for (int i = 0; i < cData.foodListObject.foodItem.Count; i++)
        {
            if (cData.foodListObject.foodItem[i].rawItemId == rawID)
            {
                items.Add(cData.foodListObject.foodItem[i]);
            }
        }
        return items;
    }
    /// <summary>
    /// Linear search by rawItemId; returns null when no raw item matches.
    /// </summary>
    private static meRawItem getRaw(CusineData cData, int rawID)
    {
        for (int i = 0; i < cData.rawItemList.rawItems.Count; i++)
        {
            if (cData.rawItemList.rawItems[i].rawItemId == rawID)
            {
                return cData.rawItemList.rawItems[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Needs InitDictionary to have run. An unknown id throws KeyNotFoundException.
    /// </summary>
    public static meRawItem getRawItem(int id)
    {
        return instance.rawItemDictioary[id];
    }

    /// <summary>
    /// Gets the raw items.
    /// </summary>
    /// <returns>List of Raw Items currently unlocked based on Cuisine</returns>
    public static List<meRawItem> getRawItems()
    {
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen: return instance.northernData.rawItemList.rawItems;
            case EnumCusine.Southern: return instance.southernData.rawItemList.rawItems;
            case EnumCusine.Coastal: return instance.coastalData.rawItemList.rawItems;
            case EnumCusine.IndoChiense: return instance.indoChinaData.rawItemList.rawItems;
            case EnumCusine.SpecialEventCuisine: return instance.northernData.rawItemList.rawItems;
            default: return null;
        }
    }

    /// <summary>
    /// Coin thresholds for one, two and three stars, read straight from the level with no bounds
    /// check.
    /// </summary>
    public int OneStarCoinsValue
	{
		get{ return currentLevel.coinsRequiredForStars [0]; }
	}
	public int TwoStarCoinsValue
	{
		get{ return currentLevel.coinsRequiredForStars [1]; }
	}
	public int ThreeStarCoinsValue
	{
		get{ return currentLevel.coinsRequiredForStars [2]; }
	}
    public static int[] getFoodItemIds()
    {
        return instance.configuredIds;
    }
    /// <summary>
    /// Returns the process ids of current-cuisine items that are already unlocked, without
    /// duplicates and in no guaranteed order.
    /// </summary>
    public int[] getProcesIdsForLevel()
    {
        HashSet<int> ids = getProcessIds();
        int[] idsArr = new int[ids.Count];
        ids.CopyTo(idsArr);
        return idsArr;
    }
    /// <summary>
    /// An item counts when its unlocksInLevel is at most the cuisine's current level. With items
    /// unlocking at 1 (processes 2, 5) and at 3 (processes 5, 7), and current level 2, the set is
    /// {2, 5}.
    /// </summary>
    private static HashSet<int> getProcessIds()
    {
        List<meItem> items = getFoodItemDB().foodItem;
        HashSet<int> ids = new HashSet<int>();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].unlocksInLevel <= meGameController.CuisineInfo.currentLevel)
            {
                for (int j = 0; j < items[i].processIds.Length; j++)
                {
                    ids.Add(items[i].processIds[j]);
                }
            }
        }
        return ids;
    }
    /// <summary>
    /// Copies the list into a new array, so callers cannot change rawItemIds.
    /// </summary>
    public static int[] getRawIds()
    {
        int[] values = new int[instance.rawItemIds.Count];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = instance.rawItemIds[i];
        }
        return values;
    }
	/// <summary>
	/// Combos contribute the raw item of each component, and plain items their own. The Contains
	/// check keeps each raw id once, and each first sighting is also recorded in the cuisine's
	/// unlocked raw ids.
	/// </summary>
	private void SetRawIds()
	{
		for (int i = 0; i < configuredItems.Count; i++) {
			if (configuredItems [i].isComboitem) {
				meComboItem _item = configuredItems [i].comboItem;
				foreach (meItem mItem in _item.combo) {
					if (!rawItemIds.Contains (mItem.rawItemId)) {
						rawItemIds.Add (mItem.rawItemId);
                        SetRawUnlocksData(mItem.rawItemId);
					}
				}
			} else {
				meItem _item=configuredItems[i].item;
				if (!rawItemIds.Contains (_item.rawItemId)) {
					rawItemIds.Add (_item.rawItemId);
                    SetRawUnlocksData(_item.rawItemId);
					
				}
			}
		}
		// The Coastal soups ordered name their raw items too: the prawn soup's 3, the crab soup's 2.
		if (currentLevel.onlyPrawnSoop + currentLevel.prawnSoopWithFood > 0) SetRawUnlocksData(3);
		if (currentLevel.onlyCrabSoop + currentLevel.crabSoopWithFood > 0) SetRawUnlocksData(2);
		
	}
    /// <summary>
    /// Adds the raw id to the cuisine's unlock list once; repeats are ignored.
    /// </summary>
    private void SetRawUnlocksData(int rId)
    {
        if (!meGameController.CuisineInfo.rawItemIds.Contains(rId))
        {
            meGameController.CuisineInfo.rawItemIds.Add(rId);
        }
    }
    /// <summary>
    /// An itemAvailableOn of 0 means no level limit. Otherwise the id is recorded only from that
    /// level on: with itemAvailableOn 4 it is skipped at level 3 and added at level 4.
    /// </summary>
    private void SetRawUnlocksData(int rId,int itemAvailableOn)
	{
        if (!meGameController.CuisineInfo.rawItemIds.Contains(rId))
        {
            if (itemAvailableOn == 0 || meGameController.CuisineInfo.currentLevel >= itemAvailableOn)
            {
                meGameController.CuisineInfo.rawItemIds.Add(rId);
            }
        }
	}
	/// <summary>
	/// itemID is an index into itemToConfigure. The matching food item in the current cuisine's
	/// list gets its unlocksInLevel changed in that list itself, and a combo entry changes nothing.
	/// </summary>
	public void SetItemAvailableOn(int itemID,int level)
	{
        List<meItem> items = getFoodItemDB().foodItem;
	
		for (int i = 0; i < items.Count; i++) 
		{
			if(!itemToConfigure[itemID].isComboitem && items[i].itemId==itemToConfigure[itemID].item.itemId)
			{
				items[i].unlocksInLevel=level;
			}
		}
	}

	/// <summary>
	/// Unlike getComboUnlockingInLevel, this does no range check, so the default -1 throws. The
	/// index must name a food entry, and InitDictionary must have run.
	/// </summary>
	public meItem getItemUnlockingInLevel()
	{
        int itemID = itemToConfigure[currentLevel.foodItemUnlocksID].item.itemId;
        return foodItemDictionary[itemID];
	} 
    /// <summary>
    /// Returns the first queued order whose coastal_AddOn equals index (1 salad, 2 rice, as set by
    /// AssignSaladAndRice), or null when none matches.
    /// </summary>
    public iObjects getObjectForSaladOrRiceTutorial(int index)
    {
        return configuredItems.Find(x => x.coastal_AddOn == index);
    }
    public iObjects getComboUnlockingInLevel(){
        // Returns null for the default -1, for an index past the list, or for a plain food entry.
        if (currentLevel.foodItemUnlocksID >= 0 && itemToConfigure.Count > currentLevel.foodItemUnlocksID && itemToConfigure[currentLevel.foodItemUnlocksID].isComboitem)
        {
            return itemToConfigure[currentLevel.foodItemUnlocksID];
        }
        return null;
    }
    public void ShuffleConfiguredItems()
	{
		ListOperation.Shuffle<iObjects> (instance.configuredItems);
	}
    /// <summary>
    /// Takes the front order off the queue. When the queue is empty it returns a new empty iObjects
    /// rather than null.
    /// </summary>
    public static iObjects getItemForCustomers()
	{
		iObjects _tObject=new iObjects();
		if (instance.configuredItems.Count > 0) 
		{
			_tObject = instance.configuredItems [0];
			instance.configuredItems.RemoveAt (0);
		}
		return _tObject;
	}

    //Used for defualt level 
    public void SetConfiguredItem()
    {
        // Fills configuredItems from the level's own list, then shuffles it so customers do not
        // get orders in list order.
        ConfigureLevelData(currentLevel.currentLevelItemNeeded);
        ShuffleConfiguredItems();

        Debug.Log("Level Restart--------->>");
    }

    //Sets configured items for current level. 
    public void SetConfiguredItem(List<LevelData> data)
    {
		// Stored on the level first because ConfigureLevelData reads item ids from
		// currentLevel.currentLevelItemNeeded while taking counts from its argument. Unlike the
		// overload without arguments, this one does not shuffle.
		currentLevel.currentLevelItemNeeded = data;
        configuredItems = new List<iObjects>();
		ConfigureLevelData (data);
    }

    /// <summary>
    /// Sets configured items for current level. 
    /// </summary>
    /// <param name="Ldata"></param>
    private void ConfigureLevelData(List<LevelData> Ldata)
    {
        // Coastal orders get separate wrappers so that salad or rice can be set for each customer.
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            ConfigureLevelData_Coastal(Ldata);
            return;
        }

        // Each LevelData entry adds itemQuantity orders. [{itemID 2, quantity 3}, {itemID 11,
        // quantity 1}] yields four orders: three for index 2 and one for index 11.
        configuredItems = new List<iObjects>();
        for (int i = 0; i < Ldata.Count; i++)
        {
            for (int j = 0; j < Ldata[i].itemQuantity; j++)
            {
                iObjects _obj = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID];
                _obj.hasAddOn = Ldata[i].hasAddOn;
                _obj.coastal_AddOn = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID].coastal_AddOn;


                configuredItems.Add(_obj);
            }
        }
    }

    private void ConfigureLevelData_Coastal(List<LevelData> Ldata)
    {
        configuredItems = new List<iObjects>();
        for (int i = 0; i < Ldata.Count; i++)
        {
            for (int j = 0; j < Ldata[i].itemQuantity; j++)
            {
                // A new wrapper for each customer, with hasAddOn cleared, so AssignSaladAndRice
                // can change one order's coastal_AddOn without affecting the others.
                iObjects _obj = new iObjects();
                _obj.item = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID].item;
                _obj.comboItem = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID].comboItem;
                _obj.isComboitem = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID].isComboitem;
                _obj.coastal_AddOn = itemToConfigure[currentLevel.currentLevelItemNeeded[i].itemID].coastal_AddOn;
                _obj.hasAddOn = false;
                                
                configuredItems.Add(_obj);
            }
        }
        AssignSaladAndRice();
    }
    /// <summary>
    /// With both counts at zero the queue keeps its order. Otherwise it is shuffled first, so the
    /// salad and rice orders land on random customers.
    /// </summary>
    private void AssignSaladAndRice() { 
       int customerWithSalad   = currentLevel.customerWithOnlySalad;
       int customerWithRice    = currentLevel.customerWithOnlyRice;

        if (customerWithSalad == 0 && customerWithRice == 0) {
            return;
        }
        
        ListOperation.Shuffle<iObjects>(configuredItems);
        for (int i = 0; i < configuredItems.Count; i++)
        {

            // Only plain food orders qualify, and salad is given before rice. With 2 salad, 1 rice
            // and five food orders after the shuffle, the first two get 1, the third gets 2 and
            // the last two keep their copied value; combos are skipped and leftover counts are
            // dropped.
            if (configuredItems[i].item != null && configuredItems[i].isComboitem == false) {
                if (customerWithSalad > 0)
                {
                    configuredItems[i].coastal_AddOn = 1; //salad
                    customerWithSalad--;
                }
                else if (customerWithRice > 0)
                {
                    configuredItems[i].coastal_AddOn = 2; //rice
                    customerWithRice--;
                }
            }
        }

    }

    /// <summary>
    /// Sets the drinks probability.
    /// </summary>
    /// <param name="totalNumOfCustomers">Total number of customers.</param>
    /// <param name="specialDrink">Special drink.</param>
    /// <param name="powerUpID">Power up I.</param>
    public void SetDrinksProbability(int totalNumOfCustomers,int specialDrink,int powerUpID)
    {
        // Coastal and IndoChina levels use their soup and momo counts; other cuisines use the
        // generic drink counts below.
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            SetDrinksProbability_coastlaCusine(totalNumOfCustomers, specialDrink, powerUpID);
            return;
        }
        else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            SetDrinksProbability_IndoChinaCusine(totalNumOfCustomers, specialDrink, powerUpID);
            return;
        }

        int customerWithOnlyDrink = currentLevel.customerWithOnlyDrink;
        int totalDrinks = currentLevel.totalNumberOfDrinks;
        List<DrinkProablity> tempList = new List<DrinkProablity>();
        drinksList = new List<DrinkProablity>();
        DrinkProablity prob = new DrinkProablity();
        // Customers are split by index into bands. With 10 customers, 1 special, 2 drink-only and
        // 3 drink-with-food, index 0 is special, 1-2 drink only, 3-5 drink with food and 6-9 no
        // drink; bands past the customer count are cut off.
        for (int i = 0; i < totalNumOfCustomers; i++)
        {
            prob = new DrinkProablity();
            if (i < specialDrink)
            {
                prob.isOnlySpecialdDrink = true;
                prob.specialDrinkID = powerUpID;
                tempList.Add(prob);
            }
            else if (i >= specialDrink && i < (specialDrink + customerWithOnlyDrink))
            {
                prob.isOnlyDrink = true;
                tempList.Add(prob);
            }
            else if (i >= (specialDrink + customerWithOnlyDrink) && i < (specialDrink + customerWithOnlyDrink + totalDrinks))
            {
                prob.isDrinkwithFood = true;
                tempList.Add(prob);
            }
            else
            {
                tempList.Add(prob);
            }
        }
        // Each pass draws a random remaining entry (Random.Range excludes its upper bound), which
        // moves the bands into drinksList in shuffled order.
        while (tempList.Count != 0)
        {
            int id = UnityEngine.Random.Range(0, tempList.Count);
            drinksList.Add(tempList[id]);
            tempList.RemoveAt(id);
        }
    }
    /// <summary>
    /// Adds special drinks, then crab-only, prawn-only, crab-with-food and prawn-with-food entries,
    /// pads with no-drink entries and shuffles. Unlike the generic path, counts larger than the
    /// customer count are kept, so the list can be longer.
    /// </summary>
    public void SetDrinksProbability_coastlaCusine(int totalNumOfCustomers, int specialDrink, int powerUpID) 
    {
        int soupOnly_Crab     = currentLevel.onlyCrabSoop;
        int soupOnly_Prawn    = currentLevel.onlyPrawnSoop;
        int soupWithFood_Crab = currentLevel.crabSoopWithFood;
        int soupWithFood_Prawn= currentLevel.prawnSoopWithFood;

        drinksList = new List<DrinkProablity>();
        DrinkProablity prob;

        for (int i = 0; i < specialDrink; i++)
        {
            prob = new DrinkProablity();
            prob.isOnlySpecialdDrink = true;
            prob.specialDrinkID = powerUpID;
            drinksList.Add(prob);
        }

        for (int i = 0; i < soupOnly_Crab; i++)
        {
            prob = new DrinkProablity();
            prob.isOnlyCrabSoup = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < soupOnly_Prawn; i++)
        {
            prob = new DrinkProablity();
            prob.isOnlyPrawnSoup = true; ;
            drinksList.Add(prob);
        }
        for (int i = 0; i < soupWithFood_Crab; i++)
        {
            prob = new DrinkProablity();
            prob.isCrabSoupWithFood = true; ;
            drinksList.Add(prob);
        }
        for (int i = 0; i < soupWithFood_Prawn; i++)
        {
            prob = new DrinkProablity();
            prob.isPrawnSoupWithFood = true; ;
            drinksList.Add(prob);
        }

         // Starts from the current count, so nothing is added when the soups already fill or
         // exceed the customer count.
         for (int i = drinksList.Count; i < totalNumOfCustomers; i++)
        {
            prob = new DrinkProablity();
            drinksList.Add(prob);
        }

        ListOperation.Shuffle<DrinkProablity>(drinksList);
    }
    /// <summary>
    /// Same pattern for momos: special drinks, the four with-food counts, the four without-food
    /// counts, no-drink padding up to the customer count, then a shuffle.
    /// </summary>
    public void SetDrinksProbability_IndoChinaCusine(int totalNumOfCustomers, int specialDrink, int powerUpID)
    {
        int temp_ChickenChillyMomoWithFood  = currentLevel.chikenChillyMomoWithFood;
        int temp_ChickenSoyaMomoWithFood    = currentLevel.chikenSoyaMomoWithFood;
        int temp_VegChillyMomoWithFood      = currentLevel.vegChillyMomoWithFood;
        int temp_VegSoyaMomoWithFood        = currentLevel.vegSoyaMomoWithFood;

        int temp_ChickenChillyMomoWithoutFood   = currentLevel.chikenChillyMomoWithoutFood;
        int temp_ChickenSoyaMomoWithoutFood     = currentLevel.chikenSoyaMomoWithoutFood;
        int temp_VegChillyMomoWithoutFood       = currentLevel.vegChillyMomoWithoutFood;
        int temp_VegSoyaMomoWithoutFood         = currentLevel.vegSoyaMomoWithoutFood;
        


        drinksList = new List<DrinkProablity>();
        DrinkProablity prob;

        for (int i = 0; i < specialDrink; i++)
        {
            prob = new DrinkProablity();
            prob.isOnlySpecialdDrink = true;
            prob.specialDrinkID = powerUpID;
            drinksList.Add(prob);
        }

        for (int i = 0; i < temp_ChickenChillyMomoWithFood; i++)
        {
            prob = new DrinkProablity();
            prob.isChickenChillyWithFood = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_ChickenSoyaMomoWithFood; i++)
        {
            prob = new DrinkProablity();
            prob.isChickenSoyaWithFood = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_VegChillyMomoWithFood; i++)
        {
            prob = new DrinkProablity();
            prob.isVegChillyWithFood = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_VegSoyaMomoWithFood; i++)
        {
            prob = new DrinkProablity();
            prob.isVegSoyaWithFood = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_ChickenChillyMomoWithoutFood; i++)
        {
            prob = new DrinkProablity();
            prob.isChickenChillyOnly = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_ChickenSoyaMomoWithoutFood; i++)
        {
            prob = new DrinkProablity();
            prob.isChickenSoyaOnly = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_VegChillyMomoWithoutFood; i++)
        {
            prob = new DrinkProablity();
            prob.isVegChillyOnly = true;
            drinksList.Add(prob);
        }
        for (int i = 0; i < temp_VegSoyaMomoWithoutFood; i++)
        {
            prob = new DrinkProablity();
            prob.isVegSoyaOnly = true;
            drinksList.Add(prob);
        }

        for (int i = drinksList.Count; i < totalNumOfCustomers; i++)
        {
            prob = new DrinkProablity();
            drinksList.Add(prob);
        }

        ListOperation.Shuffle<DrinkProablity>(drinksList);
    }
    /// <summary>
    /// Takes the front entry. Once the list is empty, every call gets a drink-with-food entry.
    /// </summary>
    public DrinkProablity GetDrinksAvailability()
    {
        DrinkProablity drink = new DrinkProablity();
        if (drinksList.Count>0)
        {
            drink=drinksList[0];
            drinksList.RemoveAt(0);
            return drink;
        }
        drink.isDrinkwithFood = true;
        return drink;
    }
    /// <summary>
    /// Names follow itemToConfigure order, so an index chosen from this array is a valid
    /// LevelData.itemID.
    /// </summary>
    public string[] GetAvailableItemsName()
    {
        string[] items = new string[itemToConfigure.Count];
        for (int i = 0; i < itemToConfigure.Count; i++)
        {
            if (itemToConfigure[i].isComboitem)
            {
                meComboItem _item = itemToConfigure[i].comboItem;
                items[i] = _item.comboItemName;
            }
            else
            {
                meItem _item = itemToConfigure[i].item;
                items[i] = _item.itemName;
            }
        }
        return items;
    }

    /// <summary>
    /// Cuisine ids 1 to 4 map to the northern, southern, coastal and IndoChina food lists, and any
    /// other id returns null. Combos are not included.
    /// </summary>
    public string[] GetAvailableItemsName(int cusineID) {
        string[] items = null;

        int cnt = 0;
        if (cusineID == 1)
        {
            items = new string[northernData.foodListObject.foodItem.Count];
            foreach (meItem _item in northernData.foodListObject.foodItem)
            {
                items[cnt] = _item.itemName;
                cnt++;
            }
        }
        if (cusineID == 2)
        {
            items = new string[southernData.foodListObject.foodItem.Count];
            foreach (meItem _item in southernData.foodListObject.foodItem)
            {
                items[cnt] = _item.itemName;
                cnt++;
            }
        }
        if (cusineID == 3)
        {
            items = new string[coastalData.foodListObject.foodItem.Count];
            foreach (meItem _item in coastalData.foodListObject.foodItem)
            {
                items[cnt] = _item.itemName;
                cnt++;
            }
        }
        if (cusineID == 4)
        {
            items = new string[indoChinaData.foodListObject.foodItem.Count];
            foreach (meItem _item in indoChinaData.foodListObject.foodItem)
            {
                items[cnt] = _item.itemName;
                cnt++;
            }
        }

        return items;
    }
    /// <summary>
    /// Only southern (2) and coastal (3) are handled. Other ids return -1, and an index out of
    /// range throws.
    /// </summary>
    public int getItemIdForSelectedIndex(int index, int cusineID) {
        if (cusineID == 2)
        {
            return southernData.foodListObject.foodItem[index].itemId;
        }
        else if (cusineID == 3)
        {
            return coastalData.foodListObject.foodItem[index].itemId;
        }
        return -1;
    }
    /// <summary>
    /// The reverse of getItemIdForSelectedIndex: the position of itemID in the southern or coastal
    /// list, or -1 when it is absent or the cuisine id is another value.
    /// </summary>
    public int getItemIndexForSelectedID(int itemID, int cusineID)
    {
        if (cusineID == 2)
        {
            for (int i = 0; i < southernData.foodListObject.foodItem.Count; i++)
            {
                if(southernData.foodListObject.foodItem[i].itemId== itemID)
                {
                    return i;
                }
            }
        }
        else if (cusineID == 3)
        {
            for (int i = 0; i < coastalData.foodListObject.foodItem.Count; i++)
            {
                if (coastalData.foodListObject.foodItem[i].itemId == itemID)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Loads the level.
    /// It will Load the level from player persistant data path
    /// OR
    /// Load the level fro the Resource folder
    /// </summary>
    /// <param name="level">Level.</param>
    public void LoadLevel(int level)
    {
        Level _level=new Level();
        // The bundled asset is loaded up front so it can serve as the fallback when the stored
        // copy cannot be decoded.
        TextAsset file=(TextAsset)Resources.Load(DataConst.LoadLevel+level, typeof(TextAsset));
        // When checkForCuisine accepts the level, the encrypted copy under
        // persistentDataPath/Levels/<cuisine>/Level is used instead of the bundled one.
        if (meFireLoadXmlOnLevelStart.fireLoadXmlOnLevelStart.checkForCuisine(level))
        {
            //load from file
            meFireLoadXmlOnLevelStart.fireLoadXmlOnLevelStart.loadXMLfromDirectory (level);
        
            Debug.Log("Level Load :: cuisine name " + meFireLoadXmlOnLevelStart.fireLoadXmlOnLevelStart.cuisine+ " | level no > "+level);


			string filePth1 =Application.persistentDataPath + "/Levels/"+ meFireLoadXmlOnLevelStart.fireLoadXmlOnLevelStart.cuisine+"/Level/level"+level+".res";
            string txtDecryptFile1 = System.IO.File.ReadAllText(filePth1);
            // Any exception from decrypting or deserializing falls back to the bundled asset. The
            // file read above lies outside this try.
            try
            {
                string lvlString = meFireCompleteTask.Decrypt(txtDecryptFile1);
                _level = meFireLoadXmlOnLevelStart.DeserializeDecrypted<Level>(lvlString);
                Debug.Log("Level Load :: XML file is safe");
                
            }catch{
                
                //if file is corrupt or anything goes wrong load XML from res file
                Debug.Log("Level Load :: LevelConfig load xml from res... 1");
                _level = XMLTransport.LoadFromResources<Level>(file);
                
            }
        }
        else {
            //load from res file
            
            Debug.Log("Level Load :: LevelConfig load xml from res... 2");
            _level = XMLTransport.LoadFromResources<Level>(file);
            
        }
        currentLevel = _level;
        currentLevel.currentLevelItemNeeded = _level.currentLevelItemNeeded;
        // Builds and shuffles the order queue for the new level.
        SetConfiguredItem();
    }

    /// <summary>
    /// Downloads the level text, stores it encrypted at the same path LoadLevel reads, then reads
    /// it back, decrypts it and deserializes it.
    /// </summary>
    IEnumerator ReDownloadXML(string urlDownLoad, int levelno)
    {
        WWW www = new WWW(urlDownLoad);
        // Yielding the WWW object suspends the coroutine until the download finishes.
        yield return www;
        string textXML = www.text;

        string filePth1 = Application.persistentDataPath + "/Levels/"+ meFireLoadXmlOnLevelStart.fireLoadXmlOnLevelStart.cuisine+"/Level/level"+levelno+".res";
        Debug.Log("meFireRemoteStore =>> "+filePth1);

        string encryptString = meFireCompleteTask.Encrypt(textXML);

        File.WriteAllText(filePth1, encryptString);

        new WaitForSeconds(2f);

        string txtDecryptFile2 = System.IO.File.ReadAllText(filePth1);
        string lvlString = meFireCompleteTask.Decrypt(txtDecryptFile2);
        Debug.Log("XML file is safe");
        Level lvl = new Level();
        lvl = meFireLoadXmlOnLevelStart.DeserializeDecrypted<Level>(lvlString);

        yield return null;
    }

    /// <summary>
    /// The loaded level replaces currentLevel, and its orders are queued and shuffled.
    /// </summary>
    public void LoadDefaultLevel(string level)
	{
		Level _level=new Level();
		_level=XMLTransport.Load<Level>(level);
		currentLevel = _level;
		currentLevel.currentLevelItemNeeded=_level.currentLevelItemNeeded;
		SetConfiguredItem();
	}
}
