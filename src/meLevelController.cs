/*
 * Handles cuisine unlocking and builds the raw-ingredient objects placed in the kitchen at level
 * start. The unlock checks read saved stars, gems and introduced flags from
 * meGameController.playerDaya. The gem path marks a cuisine introduced, spends the gems and sends
 * an analytics event. LoadRawItems puts one item per saved raw item id onto the kitchen
 * controller's plates, places the Coastal special items on their own spaces, and then raises
 * onLevelDataLoaded. Process lookups pick the array that matches the current cuisine, and the
 * player prefab is spawned half a second after Start.
 */
using UnityEngine;

public class meLevelController : MonoBehaviour
{
    public static meLevelController instance;

    public GameObject rowItemPrefab_Android;
    public GameObject rowItemPrefab_iOS;
    public GameObject comboItemPrefab;
    public GameObject supplementPrefab;
    public GameObject playerPrefab_Android;
    public GameObject playerPrefab_iOS;

    private GameObject playerObject;

    public meProcesses[] northernProcess;
    public meProcesses[] southernProcess;
    public meProcesses[] coastalProcess;
    public meProcesses[] indoChinaProcess;
    /// <summary>
    /// Cuisine unlock thresholds indexed by cuisine; isNewCuisineUnlocking compares them against
    /// the total stars, and a value of 0 or less never triggers.
    /// </summary>
    public int trashTutorialLevel = 6;
    public int tapAndHoldTutorialLevel = 3;
    public Texture2D burnFoodTexture;

    public float rawScaleMulitplier = 0.2f;
    public Vector3 defaultUnitFactor;

    public Day[] days;

    public bool isPowerUpFastPriyaActive;
    public bool isPowerUpKitchenUpgraded;

    [Header("------Powerup Cost in Gems-----")]
    public bool isPowerupAdEnable = true;

    public int powerup1Cost = 20;
    public int powerup2Cost = 20;
    public int powerupForNoVideoCost = 5;

    public bool unlockLevels;
    public int[] iCusineUnlockLevels;
    public int[] iCusineMaxStars;
    /// <summary>
    /// Gem price per cuisine index, checked against and then deducted from the player's gems.
    /// </summary>
    public int[] iCusineUnlockGems;

    public bool isCuisineAvailable(int index)
    {
        // True only when the save data has an entry at this index.
        return meGameController.playerDaya.CuisinData.Count > index;
    }

    public bool isCuisineIntrduced(int index)
    {
        // The first cuisine counts as introduced without reading save data; for any other index,
        // an index past the saved list throws.
        if (index == 0)
        {
            return true;
        }

        return meGameController.playerDaya.CuisinData[index].isCuisineIntroduced;
    }

    //this function will return index of cusine which is next to be introduced
    public int isNewCuisineUnlocking()
    {
        // Stars from every saved entry are added into one total before any threshold is checked.
        int totalStars = 0;
        foreach (var star in meGameController.playerDaya.iCurrentStars)
        {
            totalStars += star;
        }

        // Starts at 1 and returns the first match, so index 0 never comes back as unlocking. For
        // example, with thresholds {0, 30, 80, 0} and 45 stars, this returns 1 if cuisine 1 is not
        // introduced; if it is, 80 > 45 and the zero entry is skipped, so the result is 0.
        for (int i = 1; i < iCusineUnlockLevels.Length; i++)
        {
            if (iCusineUnlockLevels[i] > 0 && iCusineUnlockLevels[i] <= totalStars && !isCuisineAlreadyIntrduced(i))
            {
                return i;
            }
        }

        return 0;
    }

    public void isNewCuisineUnlockingUsingGems(int index)
    {
        // Equal gems are enough, and the price is only spent after the card coroutine has started.
        if (meLevelController.instance.iCusineUnlockGems[index] <= meGameController.playerDaya._gems)
        {
            meGameController.playerDaya.CuisinData[index].isCuisineIntroduced = true;
            UIRoot.root.popups.unlockCuisinePopup.OnHide();
            StartCoroutine(UIRoot.root.cuisineScreen.ShowCardCoroutine(index));
            // The price goes in UseCurrency's second argument.
            meGameController.UseCurrency(0, meLevelController.instance.iCusineUnlockGems[index], 0, 0);

            string cusineName = string.Empty;
            // An index outside 0–3 sends an empty cuisine name.
            if (index == 0)
            {
                cusineName = "Northen";
            }
            else if (index == 1)
            {
                cusineName = "Southern";
            }
            else if (index == 2)
            {
                cusineName = "Coastal";
            }
            else if (index == 3)
            {
                cusineName = "IndoChina";
            }

            int levelAchieved = 0;
            int north = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            int south = meGameController.playerDaya.cuisine2MaxCompletedLevel;
            int coastal = meGameController.playerDaya.cuisine3MaxCompletedLevel;
            int indo = meGameController.playerDaya.cuisine4MaxCompletedLevel;

            // Only the furthest cuisine with progress counts; for example, coastal 5 with indo 0
            // gives 120 + 5 = 125.
            if (indo > 0)
            {
                levelAchieved = 216 + indo;
            }
            else
            if (coastal > 0)
            {
                levelAchieved = 120 + coastal;
            }
            else
            if (south > 0)
            {
                levelAchieved = 60 + south;
            }
            else
            {
                levelAchieved = north;
            }

            meAnalyticsManager.Instance.SetEarlyUnlockCuisineEvent(levelAchieved.ToString(), cusineName, meLevelController.instance.iCusineUnlockGems[index].ToString());
        }
        else
        {
            UIRoot.root.popups.uiinsufficienGems.Show();
        }
    }

    public bool isCuisineAlreadyIntrduced(int index)
    {
        return isCuisineIntrduced(index);
    }

    public static void Init()
    {
        instance = FindObjectOfType<global::meLevelController>();
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Invoke calls the method by its name string after 0.5 s, so renaming InstantiatePlayer
        // breaks this, and PlayerObject stays null until then.
        Invoke("InstantiatePlayer", 0.5f);
    }

    public void LoadRawItems()
    {
        LoadRawItem();
    }

    private void LoadRawItem()
    {
        // The ids are copied into a new list so the removals below do not change the saved list.
        var cusinePIds = meGameController.CuisineInfo.rawItemIds;

        var rawIds = new System.Collections.Generic.List<int>();

        rawIds.AddRange(cusinePIds);

        // Coastal ids 8 and 9 go to the special spaces, not to plates; List.Remove drops only the
        // first occurrence of each.
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            rawIds.Remove(8);
            rawIds.Remove(9);
        }

        // Indo-Chinese items 6 and 7 are kept off the plates.
        if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            rawIds.Remove(6);
            rawIds.Remove(7);
        }

        for (int i = 0; i < rawIds.Count; i++)
        {
            // The i-th remaining id goes on plate i, so more ids than plates throws.
            meFoodItem foodItemDest = meSectionGeomatry.geomatry.kitchenController.platesForRowItem[i].GetComponentInChildren<meFoodItem>();
            if (foodItemDest != null)
            {
                // DestroyImmediate removes the old item in the same frame, so the plate holds only
                // the new one.
                GameObject.DestroyImmediate(foodItemDest.gameObject);
            }
            GameObject go;
            go = Instantiate(rowItemPrefab_Android) as GameObject;
            meFoodItem foodItemRef = go.GetComponent<meFoodItem>();
            meRawItem rawItemRef = LevelConfigure.getRawItem(rawIds[i]);
            foodItemRef.foodItem = new meItem(rawItemRef);
            // The sprite comes from the raw item's upgrade entry at the player's current upgrade
            // level for it.
            int upgradeLevel = meGameController.controller.GetItemUpgrade(rawItemRef.rawItemId).upgradeLevel;
            Sprite spriteItem = LevelConfigure.getInstance.getSpriteFromTexture(rawItemRef.levelUpgrade[upgradeLevel].upgradeTexture);

            go.GetComponent<SpriteRenderer>().sprite = spriteItem;
            go.transform.localScale = defaultUnitFactor;
            // For example, a unit factor of (1,1,1) with multiplier 0.2 gives a scale of
            // (0.2,0.2,0.2).
            go.transform.localScale *= rawScaleMulitplier;
            go.transform.parent = meSectionGeomatry.geomatry.kitchenController.platesForRowItem[i].transform;
            // Setting parent keeps the world position, so this reset centres the item on its
            // plate.
            go.transform.localPosition = Vector3.zero;
        }

        // Checked from the highest level down: level 9 and above load items 9 and 8 onto special
        // spaces 0 and 1, level 8 loads only item 9.
        if (meGameController.CurrentCusine == EnumCusine.Coastal && meGameController.CuisineInfo.currentLevel >= 9)
        {
            System.Collections.Generic.List<int> specialData = new System.Collections.Generic.List<int> { 9, 8 };
            if (!meGameController.CuisineInfo.rawItemIds.Contains(8))
            {
                // Added to the saved list after the plate loop, so it does not land on a plate
                // now; on later loads the Coastal removal filters it out.
                meGameController.CuisineInfo.rawItemIds.Add(8);
            }

            LoadSpecialRawData(specialData.ToArray());
        }
        else if (meGameController.CurrentCusine == EnumCusine.Coastal && meGameController.CuisineInfo.currentLevel >= 8)
        {
            System.Collections.Generic.List<int> specialData = new System.Collections.Generic.List<int> { 9 };
            if (!meGameController.CuisineInfo.rawItemIds.Contains(9))
            {
                meGameController.CuisineInfo.rawItemIds.Add(9);
            }

            LoadSpecialRawData(specialData.ToArray());
        }

        if (meGameController.CurrentCusine == EnumCusine.Coastal)
            DisableSpecialRawItem();
        // The null-conditional call makes it safe to raise the event when nothing has subscribed.
        Events.onLevelDataLoaded?.Invoke();
    }

    private void DisableSpecialRawItem()
    {
        // Expects at least two special spaces; a space without a Lock child keeps its collider
        // state.
        for (int i = 0; i < 2; i++)
        {
            meCoastalKitchenController center = (meCoastalKitchenController)meSectionGeomatry.geomatry.kitchenController;

            if (center.specialRawItemSpace[i].transform.Find("Lock") != null)
            {
                if (center.specialRawItemSpace[i].transform.Find("Lock").gameObject.activeSelf)
                {
                    center.specialRawItemSpace[i].GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    center.specialRawItemSpace[i].GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }

    private void LoadSpecialRawData(int[] specialRawIds)
    {
        for (int i = 0; i < specialRawIds.Length; i++)
        {
            GameObject go;
            go = Instantiate(rowItemPrefab_Android) as GameObject;

            meFoodItem foodItemRef = go.GetComponent<meFoodItem>();
            meRawItem rawItemRef = LevelConfigure.getRawItem(specialRawIds[i]);
            foodItemRef.foodItem = new meItem(rawItemRef);
            int upgradeLevel = meGameController.controller.GetItemUpgrade(rawItemRef.rawItemId).upgradeLevel;
            Sprite spriteItem = LevelConfigure.getInstance.getSpriteFromTexture(rawItemRef.levelUpgrade[upgradeLevel].upgradeTexture);

            go.GetComponent<SpriteRenderer>().sprite = spriteItem;
            // Special items start from Vector3.one rather than defaultUnitFactor, so their scale
            // is just the multiplier.
            go.transform.localScale = Vector3.one;
            go.transform.localScale *= rawScaleMulitplier;
            meCoastalKitchenController center = (meCoastalKitchenController)meSectionGeomatry.geomatry.kitchenController;
            go.transform.parent = center.specialRawItemSpace[i].transform;
            go.transform.localPosition = Vector3.zero;
            // The space must carry a meSaladAndRiceStation component, and its Lock child is hidden
            // once the item is placed.
            center.specialRawItemSpace[i].GetComponent<meSaladAndRiceStation>().activateVfx();

            if (center.specialRawItemSpace[i].transform.Find("Lock") != null)
            {
                center.specialRawItemSpace[i].transform.Find("Lock").gameObject.SetActive(false);
            }
        }
    }

    private System.Collections.Generic.List<int> validateRawIds(System.Collections.Generic.List<int> rawIds)
    {
        System.Collections.Generic.List<int> rawIdsFinal = new System.Collections.Generic.List<int>();
        for (int i = 0; i < rawIds.Count; i++)
        {
            // Keeps the distinct rawItemIds, in order of first appearance, of items unlocked by
            // the best completed level; when that level is 0, every item passes. For example, with
            // best level 3, an item that unlocks on level 5 is left out.
            System.Collections.Generic.List<meItem> items = LevelConfigure.getItemsFromRawID(rawIds[i]);
            for (int j = 0; j < items.Count; j++)
            {
                if (items[j].unlocksInLevel <= meGameController.controller.iMaxLevelSuccessPlayed() ||
                    meGameController.controller.iMaxLevelSuccessPlayed() == 0)
                {
                    if (!rawIdsFinal.Contains(items[j].rawItemId))
                    {
                        rawIdsFinal.Add(items[j].rawItemId);
                    }
                }
            }
        }

        return rawIdsFinal;
    }

    private void SetFoodUpgrades(meFoodItem fObj, Upgrade[] upgrade)
    {
        fObj.foodItem.levelUpgrade = new Upgrade[upgrade.Length];
        for (int j = 0; j < upgrade.Length; j++)
        {
            // The fresh Upgrade in each slot is at once replaced by the source element.
            fObj.foodItem.levelUpgrade[j] = new Upgrade();
            fObj.foodItem.levelUpgrade[j] = upgrade[j];
        }
    }

    public GameObject getComboObject()
    {
        GameObject go;
        go = Instantiate(comboItemPrefab) as GameObject;
        // Combo objects are scaled to 0.37 in x and y and are returned without a parent.
        go.transform.localScale = new Vector3(0.37f, 0.37f, 1);
        return go;
    }

    public GameObject PlayerObject
    {
        get { return playerObject; }
    }

    private void InstantiatePlayer()
    {
        playerObject = Instantiate(playerPrefab_Android) as GameObject;
    }
    public Upgrade[] getLevelUpgrade(int rawID)
    {
        return LevelConfigure.getRawItem(rawID).levelUpgrade;
    }

    public meProcesses[] getProcess()
    {
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            return northernProcess;
        }
        else if (meGameController.CurrentCusine == EnumCusine.Southern)
        {
            return southernProcess;
        }
        else if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            return coastalProcess;
        }
        else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            return indoChinaProcess;
        }
        else if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            // The special event cuisine reuses the northern processes; any other cuisine value
            // returns null, which getProcessCount, getProcessName and getProcessSprite then
            // dereference.
            return northernProcess;
        }
        return null;
    }

    public int getProcessCount()
    {
        return getProcess().Length;
    }

    public string getProcessName(int pID)
    {
        meProcesses[] process = getProcess();
        for (int i = 0; i < process.Length; i++)
        {
            // The first entry with a matching id wins, and null means no match.
            if (process[i].processId == pID)
            {
                return process[i].processName;
            }
        }
        return null;
    }

    public Sprite getProcessSprite(int pID)
    {
        meProcesses[] process = getProcess();
        for (int i = 0; i < process.Length; i++)
        {
            if (process[i].processId == pID)
            {
                return process[i].processImage;
            }
        }
        return null;
    }

    public string[] getProcessNames(int cusineID)
    {
        // Ids here are one-based cuisine numbers, with 5 again mapping to the northern processes.
        if (cusineID == 1) return getNames(northernProcess);
        if (cusineID == 2) return getNames(southernProcess);
        if (cusineID == 3) return getNames(coastalProcess);
        if (cusineID == 4) return getNames(indoChinaProcess);
        if (cusineID == 5) return getNames(northernProcess);
        return null;
    }

    private string[] getNames(meProcesses[] cProcess)
    {
        string[] processNames = new string[cProcess.Length];
        for (int i = 0; i < processNames.Length; i++)
        {
            processNames[i] = cProcess[i].processName;
        }
        return processNames;
    }

    public void ActivateFastPriya(bool activate)
    {
        meGameController.Player.ActivatePriyaPowerUp(activate);
    }
}
[System.Serializable]
public class meProcesses
{
    public string processName;
    public Sprite processImage;
    public int processId;
}

[System.Serializable]
public class Day
{
    public string dayName;
    public int dayCount;
    public LevelObjective objective;
}
