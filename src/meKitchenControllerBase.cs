/*
 * Holds the scene references for one kitchen and controls which appliances, locks and decor
 * sprites are shown. A kitchen subclass sets the static instance in Awake. While the component is
 * enabled, the onInGame event runs SetUpgradedKitchen, which applies the saved decor levels and
 * recomputes the customer patience bonus. UpdateProcessIdsActive records the level's newly
 * introduced process ids and then calls EnableKitchenAppliances. SetLocks switches a station's
 * Lock and Effects children and its BoxCollider together, and the lookup helpers read drink and
 * upgrade coin values from inspector arrays and upgrade tables.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ApplianceIdDuo
{
    public GameObject Appliance;
    public int StationID;
}

[Serializable]
public class UIDecorUpgrades
{
    public string DecorName;
    public DataConst.enDecor type;
    public DecorUpgrade[] upgrades;
}

public class meKitchenControllerBase : MonoBehaviour
{
    [Serializable]
    public class StationsColliders
    {
        public int stationID;
        public GameObject obj;
        public GameObject alternateObject;
    }

    /// <summary>
    /// Set by Awake or Init; whichever runs last decides which controller is current.
    /// </summary>
    public static meKitchenControllerBase instance;

    public GameObject[] fryStationSpace = new GameObject[4];

    public GameObject[] platesForRowItem = new GameObject[6];

    public GameObject[] warmingStationSpace = new GameObject[4];

    public GameObject[] customerSeatsSpace = new GameObject[3];

    public GameObject[] spicesStoragePot = new GameObject[4];

    /// <summary>
    /// Scanned in order by EnableKitchenAppliances and ApplianceforID.
    /// </summary>
    public ApplianceIdDuo[] ApplianceMapping;
    public UnityEngine.Object[] stationObject;
    public GameObject[] customerLocations;
    public meStationBase[] processingStations;
    public SpriteRenderer[] spriteSeats;
    public SpriteRenderer spriteCustomerTable;
    public SpriteRenderer spriteCarpet;
    public SpriteRenderer[] spritePlants = new SpriteRenderer[2];

    public StationsColliders[] stationsColliders;

    /// <summary>
    /// Indexed by decor type in SetUpgradedKitchen: 0 table, 1 seats, 2 carpet, 3 plants.
    /// </summary>
    public UIDecorUpgrades[] decorUpgrades;
    public UIDrinkData[] drinks;
    public AudioSource[] ingameAudioSources;

    /// <summary>
    /// Overwritten on every SetLocks call, so it only ever refers to the Lock child of the most
    /// recently passed object.
    /// </summary>
    private GameObject lockObject;

    /// <summary>
    /// Subclasses that override this must call base.Awake, or instance is never set.
    /// </summary>
    public virtual void Awake()
    {
        instance = this;
    }

    public static void Init()
    {
        // Finds a controller in the scene by search, so instance can be filled without relying on
        // Awake order.
        instance = FindObjectOfType<global::meKitchenControllerBase>();
    }

    private void OnDisable()
    {
        // Unsubscribing here pairs with OnEnable, so a disabled or destroyed controller no longer
        // receives onInGame.
        Events.onInGame -= SetUpgradedKitchen;
    }

    private void OnEnable()
    {
        Events.onInGame += SetUpgradedKitchen;
    }

    public void UpdateProcessIdsActive()
    {
        // Ids only count as new the first time; an id already in listPIdsIntroduced changes
        // nothing.
        int[] processIds = LevelConfigure.getInstance.getProcesIdsForLevel();

        foreach (var id in processIds)
        {
            if (!meGameController.CuisineInfo.listPIdsIntroduced.Contains(id))
            {
                meGameController.CuisineInfo.listPIdsIntroduced.Add(id);

                // For the Indo-Chinese cuisine, introducing process 5 unlocks raw item 6 and
                // process 6 unlocks raw item 7, and this happens only once because it sits inside
                // the not-yet-introduced check.
                if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
                {
                    if (id == 5)
                        meGameController.CuisineInfo.rawItemIds.Add(6);
                    if (id == 6)
                        meGameController.CuisineInfo.rawItemIds.Add(7);
                }
            }
        }

        // Runs over every introduced id, not only the new ones, so appliances already active get
        // Activate again.
        EnableKitchenAppliances();
    }

    public void EnableKitchenAppliances()
    {
        foreach (var duo in ApplianceMapping)
        {
            if (meGameController.CuisineInfo.listPIdsIntroduced.Contains(duo.StationID))
                duo.Appliance.SendMessage("Activate");
        }
    }

    /// <summary>
    /// Returns the first appliance whose StationID matches, or null when none does.
    /// </summary>
    public GameObject ApplianceforID(int id)
    {
        foreach (ApplianceIdDuo info in ApplianceMapping)
        {
            if (info.StationID == id)
                return info.Appliance;
        }
        return null;
    }

    public UIDrinkData getDrinkDataForID(int id)
    {
        foreach (var drink in drinks)
        {
            if (drink.id == id)
                return drink;
        }

        // An unknown id falls back to the first drink, so an empty drinks array throws here.
        return drinks[0];
    }

    public Sprite getDrinkIconForID(int id)
    {
        foreach (var drink in drinks)
        {
            if (drink.id == id)
                return drink.icon;
        }

        return drinks[0].icon;
    }

    public int getDrinkCoinsForID(int id)
    {
        foreach (var drink in drinks)
        {
            if (drink.id == id)
                return drink.coins;
        }

        // Unlike the other drink lookups, an unknown id yields 0 coins rather than the first
        // entry.
        return 0;
    }

    public int getSoupCoinsForID(int processID)
    {
        // Process 0 reads the upgrade table of raw item 3 and any other id reads item 2, each at
        // the player's current upgrade level for that item.
        if (processID == 0)
            return meLevelController.instance.getLevelUpgrade(3)[meContainer.Contain.GetItemUpgradeLevelByID(3)].coinsPerPotion;
        else
            return meLevelController.instance.getLevelUpgrade(2)[meContainer.Contain.GetItemUpgradeLevelByID(2)].coinsPerPotion;
    }

    public int getMoMoCoinsForID(int rawItemId)
    {
        // Uses the same id both to fetch the upgrade table and to pick the entry for its current
        // upgrade level.
        return meLevelController.instance.getLevelUpgrade(rawItemId)[meContainer.Contain.GetItemUpgradeLevelByID(rawItemId)].coinsPerPotion;
    }

    public void SetLocks(GameObject refObj, bool isEnabled)
    {
        // Both Lock and Effects are direct children found by name, and either may be missing;
        // UpdateColliders still needs a BoxCollider on refObj.
        lockObject = getLockObject(refObj);
        GameObject lockEffect = getEffectsObject(refObj);
        if (isEnabled)
        {
            if (lockEffect != null)
                lockEffect.SetActive(true);
            if (lockObject != null)
                lockObject.SetActive(false);
            // Unlocking shows Effects, hides Lock and makes the space clickable; locking does the
            // reverse.
            UpdateColliders(refObj, true);
        }
        else
        {
            if (lockEffect != null)
                lockEffect.SetActive(false);
            if (lockObject != null)
                lockObject.SetActive(true);
            UpdateColliders(refObj, false);
        }
    }

    public void SetLocks(GameObject refObj, GameObject openCover, bool isEnabled)
    {
        lockObject = getLockObject(refObj);
        GameObject lockEffect = getEffectsObject(refObj);
        if (isEnabled)
        {
            if (lockEffect != null)
                lockEffect.SetActive(true);
            if (lockObject != null)
                lockObject.SetActive(false);
            UpdateColliders(refObj, true);
            // The cover is only switched on when unlocking; locking leaves it in whatever state it
            // already has.
            if (openCover != null)
                openCover.SetActive(true);
        }
        else
        {
            if (lockEffect != null)
                lockEffect.SetActive(false);
            if (lockObject != null)
                lockObject.SetActive(true);
            UpdateColliders(refObj, false);
        }
    }

    private void UpdateColliders(GameObject obj, bool enabled)
    {
        BoxCollider spaceCollider = obj.GetComponent<BoxCollider>();
        if (enabled)
            spaceCollider.enabled = true;
        else
            spaceCollider.enabled = false;
    }

    private GameObject getLockObject(GameObject refObj)
    {
        Transform transformObj = refObj.transform.Find("Lock");
        if (transformObj != null)
            return transformObj.gameObject;
        return null;
    }

    private GameObject getEffectsObject(GameObject refObj)
    {
        Transform transformObj = refObj.transform.Find("Effects");
        if (transformObj != null)
            return transformObj.gameObject;
        return null;
    }

    public void SetUpgradedKitchen()
    {
        foreach (var sprite in spriteSeats)
        {
            // Every seat gets the same sprite, chosen by the saved seat upgrade level.
            sprite.sprite = decorUpgrades[1].upgrades[meGameController.CuisineInfo.decorUpgrade[1].upgradeLevel].iconSprite;
        }
        spriteCustomerTable.sprite = decorUpgrades[0].upgrades[meGameController.CuisineInfo.decorUpgrade[0].upgradeLevel].iconSprite;
        spriteCarpet.sprite = decorUpgrades[2].upgrades[meGameController.CuisineInfo.decorUpgrade[2].upgradeLevel].iconSprite;

        foreach (var sprite in spritePlants)
        {
            sprite.sprite = decorUpgrades[3].upgrades[meGameController.CuisineInfo.decorUpgrade[3].upgradeLevel].iconSprite;
        }
        // Reset before summing because this runs on every onInGame event, and without it the bonus
        // would grow with each call.
        meCustomerGenerator.CGenerator.decorUpgradePercent = 0;
        for (int i = 0; i < decorUpgrades.Length; i++)
        {
            // Adds the increases of all levels below the current one; for example level 2 with
            // increases 5 and 10 adds 15. CuisineInfo.decorUpgrade must have at least as many
            // entries as decorUpgrades.
            for (int j = 0; j < meGameController.CuisineInfo.decorUpgrade[i].upgradeLevel; j++)
            {
                meCustomerGenerator.CGenerator.decorUpgradePercent += decorUpgrades[i].upgrades[j].patienceLevelPercentIncrease;
            }
        }

        // The Coastal kitchen applies its own extra decor after the shared sprites.
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            meCoastalKitchenController center = (meCoastalKitchenController)meSectionGeomatry.geomatry.kitchenController;
            center.SetUpgradedKitchen_();
        }
    }
}
[Serializable]
public class DecorUpgrade
{
    public Sprite iconSprite;

    public int levelAvailableOn;

    public int coinCost;

    /// <summary>
    /// Summed into the customer generator's decorUpgradePercent for each level already reached.
    /// </summary>
    public int patienceLevelPercentIncrease;

    public bool isUpgradableViaVid;
}

[Serializable]
public class UIDrinkData
{
    public string Name;
    public int id;
    public Sprite icon;
    public Sprite showIcon;
    public bool isSpecialDrink;
    public int coins;

    /// <summary>
    /// The Inspector shows this as a slider limited to 20–50.
    /// </summary>
    [Range(20, 50)]
    public int PercentOfCustomerIncrease;

    public int MininimAdditon;
}
