/*
 * Runs the market screen for the active cuisine. It fills four groups of upgrade cards (appliance,
 * food, decor, recommended) and switches which panel and tab button is shown. SetCuisineMarket
 * calls SetCusineData, which loads the cuisine's animation prefabs into AnimArray first, then
 * fills each card array and sets the "card in market" and "any available" flags. Those flags later
 * drive button interactivity, tab choice and the coin offer. The recommended pass also records its
 * ids in RidsAppliance, RidsFood and RidsDecor, which isIDStillRecommended and
 * SetRecommendWindowStatus drain as upgrades are bought. Show and ShowRoot either go through the
 * Northern tutorial routing or open the recommended tab; Hide and HideRoot may show the rate-us
 * prompt based on levels played this session.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Market screen built on UIBaseProperty; it overrides Show, ShowRoot, Hide and HideRoot to add
/// market setup and teardown around the base behaviour.
/// </summary>
public class UIMarket : UIBaseProperty
{
    /// <summary>
    /// The four content panels. The tab handlers keep exactly one of them active.
    /// </summary>
    public GameObject applianceMarket;
    public GameObject foodMarket;
    public GameObject decorMarket;
    public GameObject recommendedMarket;

    /// <summary>
    /// Shown by SetRecommendWindowStatus once all three Rids lists are empty, and by
    /// SetRecommendPanelMsg when told nothing is available.
    /// </summary>
    public GameObject recomendedNoUpgradeMsg;
    public GameObject upgradeEffect;

    /// <summary>
    /// The *butn buttons are the ones ResizeBtns scales; the *basebtn buttons carry the gold or
    /// blue sprite. For appliances, applianceBtn is scaled and the appliancebutton GameObject gets
    /// the sprite.
    /// </summary>
    public Button decorbutn;
    public Button decorbasebtn;
    public Button recommendbutn;
    public Button recommdendbasebtn;
    public Button foodbutn;
    public Button foodbasebtn;
    public Button applianceBtn;
    /// <summary>
    /// WaitTillUpgrade disables closeBtn and UpgradeDone re-enables it, so the two calls must be
    /// paired around an upgrade.
    /// </summary>
    public Button closeBtn;

    /// <summary>
    /// CalculateChild is called on the matching delta each time its panel is switched on.
    /// </summary>
    public UIScaleDelta applicanceDelta;
    public UIScaleDelta foodDelta;
    public UIScaleDelta decoreDelta;
    public UIScaleDelta recommendedDelta;

    /// <summary>
    /// Indexed by casting Enum_Market_Card_Detail to int, so it needs an entry for every enum
    /// value, in enum order.
    /// </summary>
    public Sprite[] NotifyImages;
    public GameObject appliancebutton;
    public GameObject decorbutton;
    public GameObject foodbutton;
    public GameObject recommendedbutton;
    
    public Sprite videoAdsCard;
    public Sprite PreminumCard;

    public Text marketHeading;
    public GameObject recommendedRibbin;

    /// <summary>
    /// LoadTheseRecommended reads indices 0 to 2, so this array needs at least three sprites.
    /// </summary>
    public Sprite[] cardIcon;   // 0 for Food , 1 for Appliance, 2 for Decor
    GameObject bgMarket;        // which bgMarket to visiblize


    /// <summary>
    /// Gets one of the first four levelSelect.levelScreenBG sprites in SetBgMarket, chosen by
    /// cuisine.
    /// </summary>
    Image currentBgMarket;
    /// <summary>
    /// gold marks the selected tab's base button and blue marks the others; every tab handler sets
    /// all four.
    /// </summary>
    public Sprite gold;
    public Sprite blue;

    /// <summary>
    /// Per-cuisine recommendation entries. An entry is listed when its iLevelNum has been reached
    /// and its iSujectUpgradeLvl is above the item's current upgrade level.
    /// </summary>
    public RecommendedMap[] recommendedNorthernData;
    public RecommendedMap[] recommendedSouthernData;
    public RecommendedMap[] recommendedCoastalData;
    public RecommendedMap[] recommendedIndoChinessData;

    /// <summary>
    /// Blocks repeat OnClose calls during the 0.05 s before the delayed Hide; Hide and HideRoot
    /// clear it.
    /// </summary>
    bool isClosingPopUp = false;
    
    /// <summary>
    /// Set when the tutorial routing falls through to the recommended tab. SetRecommendPanelMsg
    /// reads it once and clears it in both branches.
    /// </summary>
    public bool isAutoDirectFromRecommended = false;
    /// <summary>
    /// Resources folder paths, one per cuisine, passed to Resources.LoadAll in
    /// LoadCuisineAnimation.
    /// </summary>
    string AnimNorthernPath = "Market_Northern_Animation";
    string AnimSouthernPath = "Market_Southern_Animation";
    string AnimCoastalPath = "Market_Coastal_Animation";
    string AnimIndoChinaPath = "Market_IndoChina_Animation";


    [Header("Appliance Data")]
    public MarketCard[] ApplianceNorthern;
    public MarketCard[] ApplianceSouthern;
    public MarketCard[] ApplianceCoastal;
    public MarketCard[] ApplianceIndoChina;




    /// <summary>
    /// Card slots. Slot i shows entry i of the sorted source data, and slots with no matching or
    /// introduced entry are hidden.
    /// </summary>
    public UIUpgradeCard[] AppliancesCards;
    public UIUpgradeCard[] FoodCards;
    public UIUpgradeCard[] DecorCards;
    public UIUpgradeCard[] RecommendedCards;

    /// <summary>
    /// Lookup caches that LoadTheseRecommended fills and that ReturnRawitem and ReturnDecorUpgrade
    /// search.
    /// </summary>
    List<meRawItem> rawItemLists;
    List<UIDecorUpgrades> decorsLists;
    /// <summary>
    /// One id is appended for each recommended entry that passes the level and upgrade checks,
    /// repeats included, so an id can appear several times. isIDStillRecommended removes one copy
    /// per call.
    /// </summary>
    List<int> RidsAppliance;
    List<int> RidsFood;
    List<int> RidsDecor;

    /// <summary>
    /// Replaced on each cuisine load. Every prefab must carry a Market_UpgradeCapacity component,
    /// because GetGenericAnimation reads it without a null check.
    /// </summary>
    public List<GameObject> AnimArray = new List<GameObject>();

    /// <summary>
    /// True when at least one visible card of that type reported availability from its Set* call.
    /// </summary>
    bool isAnyApplianceAvailable = false;
    bool isAnyFoodAvailable = false;
    bool isAnyDecorAvailable = false;

    /// <summary>
    /// True once any recommended entry's level requirement is met, even if the upgrade check
    /// filtered every card out. UpdateButtons uses it for the recommended tab.
    /// </summary>
    public bool IsRecommedCardinMarket
    {
        get
        {
            return isRecommedCardinMarket;
        }
    }

    /// <summary>
    /// True when at least one recommended card was filled. SetRecommendWindowStatus can set it back
    /// to false.
    /// </summary>
    public bool IsAnyRecommedAvailable
    {
        get
        {
            return isAnyRecommedAvailable;
        }
    }

    bool isAnyRecommedAvailable = false;

    /// <summary>
    /// True when at least one card of that type is introduced. UpdateButtons and ianyMarketActive
    /// read these flags, and InvokeMarketTutorialPending can force them false.
    /// </summary>
    bool isAppliaceCardinMarket = false;
    bool isFoodCardinMarket = false;
    bool isDecorCardinMarket = false;
    bool isRecommedCardinMarket = false;

    public Text marketName;

    /// <summary>
    /// Indexed 0 recommended, 1 appliance, 2 food, 3 decor by the tab handlers, so it needs four
    /// entries.
    /// </summary>
    public string[] namesMarket;


    public void WaitTillUpgrade()
    {
        closeBtn.interactable = false;
    }

    public void UpgradeDone()
    {
        closeBtn.interactable = true;
    }

    private bool isrunning;

    /// <summary>
    /// Holds the UIUpgradeCard of the object last created by InitThisObject.
    /// </summary>
    UIUpgradeCard recommendCard;


    /// <summary>
    /// Maps Northern, Southern and Coastal to their arrays. Any other cuisine, IndoChiense
    /// included, gets the Northern array here.
    /// </summary>
    public MarketCard[] GetMarketCardsbyCuisine()
    {
        if(meGameController.CurrentCusine == EnumCusine.Northen)
        {
            return ApplianceNorthern;
        }
        else if(meGameController.CurrentCusine == EnumCusine.Southern)
        {
            return ApplianceSouthern;
        }
        else if(meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            return ApplianceCoastal;
        }

        return ApplianceNorthern;
     
    }

    /// <summary>
    /// Returns the highest upgrade index for the station in the current cuisine's cards. For
    /// example, four upgrades give 3. The result is 0 when the id is not found, and -1 for an empty
    /// upgrades array.
    /// </summary>
    public int iMaxUpgrade(int iStationID)
    {
        MarketCard[] arry = GetMarketCardsbyCuisine();

        foreach (MarketCard tmpCard in arry)
        {
            if (tmpCard.id == iStationID)
            {
                return tmpCard.upgrades.Length-1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The enum value is used directly as the array index.
    /// </summary>
    public Sprite GetNotifySprite(Enum_Market_Card_Detail card)
    {
        return NotifyImages[(int)card];
    }

    /// <summary>
    /// Entry point for repopulating every card group from the cuisine currently held by
    /// meGameController.
    /// </summary>
    public void SetCuisineMarket()
    {
        SetCusineData(meGameController.CurrentCusine);

    }

    /// <summary>
    /// For a cuisine outside the four handled values, AnimArray keeps its previous contents.
    /// </summary>
    public void LoadCuisineAnimation(EnumCusine cuisine)
    {
        if (cuisine == EnumCusine.Northen)
        {
            AnimArray = new List<GameObject>(Resources.LoadAll<GameObject>(AnimNorthernPath));
        }
        else if (cuisine == EnumCusine.Southern)
        {
            AnimArray = new List<GameObject>(Resources.LoadAll<GameObject>(AnimSouthernPath));
        }

        else if (cuisine == EnumCusine.Coastal)
        {
            AnimArray = new List<GameObject>(Resources.LoadAll<GameObject>(AnimCoastalPath));
        }
        else if (cuisine == EnumCusine.IndoChiense)
        {
            AnimArray = new List<GameObject>(Resources.LoadAll<GameObject>(AnimIndoChinaPath));
        }
    }

    /// <summary>
    /// Animations must load first, because each card loader calls Get*Animation, which searches
    /// AnimArray. Recommended runs last and pushes the notification status to the level select
    /// screens.
    /// </summary>
    void SetCusineData(EnumCusine cuisine)
    {
        LoadCuisineAnimation(cuisine);
        LoadApplianceData(cuisine);
        LoadRawItemData(cuisine);
        LoadDecorData(cuisine);
        LoadRecommendedData(cuisine);
    }


    void LoadApplianceData(EnumCusine enumCusine)
    {
        if(enumCusine == EnumCusine.Northen)
        {
            LoadTheseAppliances(ApplianceNorthern);
        }
        else if(enumCusine == EnumCusine.Southern)
        {
            LoadTheseAppliances(ApplianceSouthern);
        }
        else if (enumCusine == EnumCusine.Coastal)
        {
            LoadTheseAppliances(ApplianceCoastal);
        }
        else if (enumCusine == EnumCusine.IndoChiense)
        {
            LoadTheseAppliances(ApplianceIndoChina);
        }

    }

    /// <summary>
    /// An iActiveLvl of 0 means the appliance appears only once its id is in listPIdsIntroduced.
    /// Otherwise it appears when totalLevelPlayed reaches iActiveLvl; for example, iActiveLvl 5
    /// with 5 levels played returns true.
    /// </summary>
    public bool isThisApplianceIntroduced(MarketCard card)
    {
        if(card.iActiveLvl == 0)
        {
            return meGameController.CuisineInfo.listPIdsIntroduced.Contains(card.id);
        }
        return meGameController.CuisineInfo.totalLevelPlayed >= (card.iActiveLvl);


    }

    public bool isThisRawIntroduced(meRawItem item)
    {
        return meGameController.CuisineInfo.rawItemIds.Contains(item.rawItemId);
    }

    /// <summary>
    /// Both flags are reset before the loop so values from the previous cuisine do not carry over.
    /// With 6 slots and 4 cards, slots 4 and 5 are hidden.
    /// </summary>
    void LoadTheseAppliances(MarketCard[] cards)
    {
        isAppliaceCardinMarket = false;
        isAnyApplianceAvailable = false;
        for (int i = 0; i < AppliancesCards.Length; i++)
        {
            if (i < cards.Length && isThisApplianceIntroduced(cards[i]))
            {
                AppliancesCards[i].gameObject.SetActive(true);
                isAppliaceCardinMarket = true;
                // Each visible card gets its current upgrade level and a newly instantiated
                // animation; a true return from SetCurrentAppliance marks the group as having
                // something available.
                if (AppliancesCards[i].SetCurrentAppliance(cards[i], GetCurrentApplianceUpgradeLevel(cards[i].id), GetCurrentApplianceAnimation(cards[i].id)))
                {
                    isAnyApplianceAvailable = true;
                }
            }
            else
            {
                AppliancesCards[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// The cuisine argument is not read. Items come from LevelConfigure.getRawItems and are sorted
    /// in place with RawItemSort before slot assignment.
    /// </summary>
    void LoadRawItemData(EnumCusine enumCusine)
    {
        List<meRawItem> rawitemData = LevelConfigure.getRawItems();

        RawItemSort rawSort = new RawItemSort();
        rawitemData.Sort(rawSort);

        LoadtheseRawItems(rawitemData);
    }

    /// <summary>
    /// Same sorted raw item list, returned instead of displayed. It fills the rawItemLists cache
    /// used for recommended food lookups.
    /// </summary>
    List<meRawItem> LoadRawItemsData(EnumCusine enumCusine)
    {
        List<meRawItem> rawitemData = LevelConfigure.getRawItems();

        RawItemSort rawSort = new RawItemSort();
        rawitemData.Sort(rawSort);
        return rawitemData;
    }

    /// <summary>
    /// Slots past the list's end, and items whose id is not in CuisineInfo.rawItemIds, are hidden.
    /// </summary>
    void LoadtheseRawItems(List<meRawItem> rawItemList)
    {
        isAnyFoodAvailable = false;
        isFoodCardinMarket = false;
        for (int i = 0; i < FoodCards.Length; i++)
        {
            if (i < rawItemList.Count)
            {
                if (isThisRawIntroduced(rawItemList[i]))
                {
                    isFoodCardinMarket = true;
                    FoodCards[i].gameObject.SetActive(true);
                    if (FoodCards[i].SetCurrentFoodInfo(rawItemList[i], GetCurrentFoodUpgradeLevel(rawItemList[i].rawItemId), GetCurrentFoodAnimation(rawItemList[i].rawItemId)))
                    {
                        isAnyFoodAvailable = true;
                    }

                }
                else
                {
                    FoodCards[i].gameObject.SetActive(false);
                }
            }

            else
            {
                FoodCards[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The kitchen controller's decor array is copied into a new list before sorting, so the source
    /// order is left untouched.
    /// </summary>
    void LoadDecorData(EnumCusine enumCusine)
    {
        List<UIDecorUpgrades> decorData = new List<UIDecorUpgrades>(meSectionGeomatry.geomatry.kitchenController.decorUpgrades);
        DecorSort decorSor = new DecorSort();
        decorData.Sort(decorSor);


        LoadtheseDecorItems(decorData);
    }

    List<UIDecorUpgrades> LoadDecorsData(EnumCusine enumCusine)
    {
        List<UIDecorUpgrades> decorData = new List<UIDecorUpgrades>(meSectionGeomatry.geomatry.kitchenController.decorUpgrades);
        DecorSort decorSor = new DecorSort();
        decorData.Sort(decorSor);
        return decorData;
    }

    /// <summary>
    /// A decor counts as introduced when its first upgrade's levelAvailableOn is at most
    /// totalLevelPlayed. A decor with no upgrades never shows.
    /// </summary>
    public bool isThisDecorIntroduced(UIDecorUpgrades decor)
    {
        if (decor.upgrades.Length > 0)
        {
            return decor.upgrades[0].levelAvailableOn <=  meGameController.CuisineInfo.totalLevelPlayed;
        }
        return false;
    }



   
    void LoadtheseDecorItems(List<UIDecorUpgrades> decorList)
    {
        isDecorCardinMarket = false;
        isAnyDecorAvailable = false;
        for (int i = 0; i < DecorCards.Length; i++)
        {
            if (i < decorList.Count && isThisDecorIntroduced(decorList[i]))
            {
                isDecorCardinMarket = true;
                DecorCards[i].gameObject.SetActive(true);
                // The card type is set before the decor info. Decor ids are the int value of the
                // decor's type enum.
                DecorCards[i].SetCardType(UpgradeCardType.DecorUpgrade);
                if (DecorCards[i].SetCurrentDecorInfo(decorList[i], GetCurrentDecorUpgradeLevel((int)decorList[i].type), GetCurrentDecorAnimation((int)decorList[i].type))) {
                    isAnyDecorAvailable = true;
                }

            }
            else
            {
                DecorCards[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The level gate uses the highest successfully played level, taken from GetUserLvlForCuisine,
    /// which does not read its argument.
    /// </summary>
    void LoadRecommendedData(EnumCusine enumCusin)
    {
        int iUserLvl = GetUserLvlForCuisine(enumCusin);

        if (enumCusin == EnumCusine.Northen)
        {
            LoadTheseRecommended(recommendedNorthernData, iUserLvl, enumCusin);
        }
        else if(enumCusin == EnumCusine.Southern)
        {
            LoadTheseRecommended(recommendedSouthernData, iUserLvl, enumCusin);
        }
        else if (enumCusin == EnumCusine.Coastal)
        {
            LoadTheseRecommended(recommendedCoastalData, iUserLvl, enumCusin);
        }
        else if (enumCusin == EnumCusine.IndoChiense)
        {
            LoadTheseRecommended(recommendedIndoChinessData, iUserLvl, enumCusin);
        }

    }

     /// <summary>
     /// Rebuilt on every recommended load; GetRecomandedList returns this same list.
     /// </summary>
     List<RecommendedMap> availableRecommended;
    /// <summary>
    /// Filters the cuisine's entries by level and upgrade state and records ids in the Rids lists.
    /// It then fills the first availableRecommended.Count slots and hides the rest.
    /// </summary>
    void LoadTheseRecommended(RecommendedMap[] data, int iLvl, EnumCusine enumCusin)
    {
        availableRecommended = new List<RecommendedMap>();
        // Check the Unlocked data
        isRecommedCardinMarket = false;
        isAnyRecommedAvailable = false;
        // The caches are cleared so the null checks after the loop reload them for this cuisine.
        rawItemLists = null;
        decorsLists = null;
        RidsAppliance = new List<int>();
        RidsFood = new List<int>();
        RidsDecor = new List<int>();
        for (int i = 0; i < data.Length; i++)
        {
            if(data[i].iLevelNum <= iLvl)
            {
                isRecommedCardinMarket = true;
                // An entry is listed only while its target level is above the current one. For
                // example, target 3 with current 2 is listed, and current 3 is skipped.
                if (data[i].iSujectUpgradeLvl > GetCurrentUpgradeLevel(data[i].type, data[i].ID))
                {               
                    // Only the first entry for a given type and id becomes a card. Later entries
                    // are still recorded in the Rids list.
                    if (isIdAvailable(data[i].type, data[i].ID))
                    {
                        availableRecommended.Add(data[i]);
                    }
                    else
                    {
                        // This call appends the id once more, so a repeated entry adds two copies
                        // to its Rids list.
                        isIdAvailable(data[i].type, data[i].ID);                       
                    }
                }
            }
        }
        if(rawItemLists == null)
        {
            rawItemLists = LoadRawItemsData(enumCusin);
        }

        
        if(decorsLists == null)
        {
            decorsLists = LoadDecorsData(enumCusin);
        }

        // All slots are hidden first so slots left over from an earlier, longer list do not stay
        // visible. availableRecommended.Count must not exceed RecommendedCards.Length.
        for (int i = 0; i < RecommendedCards.Length; i++)
        {
            RecommendedCards[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < availableRecommended.Count; i++)
        {
      
            isAnyRecommedAvailable = true;
            if (availableRecommended[i].type == UpgradeCardType.ApplianceUpgrade)
            {
                // ReturnCard returns null when the id is not in this cuisine's appliance array,
                // and that null is passed straight to the card.
                MarketCard card = ReturnCard(availableRecommended[i].ID, GetApplianceForCuisine(enumCusin));
                int iUpgradeLvl = GetCurrentUpgradeLevel(availableRecommended[i].type, availableRecommended[i].ID);
                GameObject animation = GetCurrentApplianceAnimation(availableRecommended[i].ID);
                RecommendedCards[i].SetcardIcon(cardIcon[1]);
                RecommendedCards[i].SetCurrentAppliance(card, iUpgradeLvl, animation);
            }
            if (availableRecommended[i].type == UpgradeCardType.FoodUpgrade)
            {
                meRawItem card = ReturnRawitem(availableRecommended[i].ID);
                int iUpgradeLvl = GetCurrentFoodUpgradeLevel(availableRecommended[i].ID);
                GameObject animation = GetCurrentFoodAnimation(availableRecommended[i].ID);
                RecommendedCards[i].SetcardIcon(cardIcon[0]);
                RecommendedCards[i].SetCurrentFoodInfo(card, iUpgradeLvl, animation);
            }
            if (availableRecommended[i].type == UpgradeCardType.DecorUpgrade)
            {
                UIDecorUpgrades card = ReturnDecorUpgrade(availableRecommended[i].ID);
                int iUpgradeLvl = GetCurrentDecorUpgradeLevel(availableRecommended[i].ID);
                GameObject animation = GetCurrentDecorAnimation(availableRecommended[i].ID);
                RecommendedCards[i].SetcardIcon(cardIcon[2]);
                RecommendedCards[i].SetCurrentDecorInfo( card,  iUpgradeLvl,  animation);
            }
            RecommendedCards[i].gameObject.SetActive(true);
            
            // SetRecommended is called after the slot is activated and filled.
            RecommendedCards[i].SetRecommended();
        }

        // Both level select screens show the notification only while some recommended slot is
        // active.
        UIRoot.root.levelSelect.setRecommendedNotificationStatus(isRecommenedeAvailable());
        UIRoot.root.preLevelSelect.setRecommendedNotificationStatus(isRecommenedeAvailable());

    }

    /// <summary>
    /// Reads the slots' active state rather than the isAnyRecommedAvailable flag.
    /// </summary>
    public bool isRecommenedeAvailable()
    {
        foreach(UIUpgradeCard card in RecommendedCards)
        {
            if (card.gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    public List<RecommendedMap> GetRecomandedList()
    {
        return availableRecommended;
    }

    /// <summary>
    /// Always appends the id to the list for its type, and returns true only when the id was not
    /// already there. For example, Food 7 seen twice returns true then false and leaves the list as
    /// [7, 7]. An unknown type records nothing and returns false.
    /// </summary>
    bool isIdAvailable(UpgradeCardType type, int id)
    {
        bool val = false;
        if(type == UpgradeCardType.ApplianceUpgrade)
        {
            if (!RidsAppliance.Contains(id))
            {
                val = true;
                RidsAppliance.Add(id);
            }
            else
            {
                RidsAppliance.Add(id);
            }
        }
        if (type == UpgradeCardType.FoodUpgrade)
        {
            if (!RidsFood.Contains(id))
            {
                val = true;
                RidsFood.Add(id);
            }
            else
            {
                RidsFood.Add(id);
            }
        }
        if (type == UpgradeCardType.DecorUpgrade)
        {
            if (!RidsDecor.Contains(id))
            {
                val = true;
                RidsDecor.Add(id);
            }
            else
            {
                RidsDecor.Add(id);
            }
        }

        return val;
    }

    /// <summary>
    /// Linear search by id that returns null when nothing matches; cards must not be null.
    /// </summary>
    MarketCard ReturnCard(int iD, MarketCard[] cards)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            if(cards[i].id == iD)
            {
                return cards[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Needs rawItemLists, which is only filled by LoadTheseRecommended. It returns null when the
    /// id is missing.
    /// </summary>
    meRawItem ReturnRawitem(int iD)
    {
        for (int i = 0; i < rawItemLists.Count; i++)
        {
            if(rawItemLists[i].rawItemId == iD)
            {
                return rawItemLists[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The id is cast to DataConst.enDecor and compared with each decor's type.
    /// </summary>
    UIDecorUpgrades ReturnDecorUpgrade(int iD)
    {
        for (int i = 0; i < decorsLists.Count; i++)
        {
            if(decorsLists[i].type == (DataConst.enDecor) iD)
            {
                return decorsLists[i];
            }
        }
        return null;
    }


    /// <summary>
    /// Returns null for a cuisine outside the four handled values.
    /// </summary>
    MarketCard[] GetApplianceForCuisine(EnumCusine enumCusin)
    {
        if(enumCusin == EnumCusine.Northen)
        {
            return this.ApplianceNorthern;
        }

        if(enumCusin == EnumCusine.Southern)
        {
            return this.ApplianceSouthern;
        }

        if (enumCusin == EnumCusine.Coastal)
        {
            return this.ApplianceCoastal;
        }

        if (enumCusin == EnumCusine.IndoChiense)
        {
            return this.ApplianceIndoChina;
        }

        return null;
    }

    public int GetUserLvlForCuisine(EnumCusine enumCusine)
    {

        return meGameController.controller.iMaxLevelSuccessPlayed();
    }

    /// <summary>
    /// Dispatches to the controller lookups; any other card type gives level 0.
    /// </summary>
    int GetCurrentUpgradeLevel(UpgradeCardType upgradeCardType, int ID)
    {
        if (upgradeCardType == UpgradeCardType.ApplianceUpgrade)
        {
            return GetCurrentApplianceUpgradeLevel(ID);
        }
        if (upgradeCardType == UpgradeCardType.FoodUpgrade)
        {
            return GetCurrentFoodUpgradeLevel(ID);
        }
        if (upgradeCardType == UpgradeCardType.DecorUpgrade)
        {
            return GetCurrentDecorUpgradeLevel(ID);
        }

        return 0;
    }

    /// <summary>
    /// Reads upgradeLevel from the controller's per-station record.
    /// </summary>
    int GetCurrentApplianceUpgradeLevel(int iStationID)
    {
        return meGameController.controller.GetApplianceUpgrade(iStationID).upgradeLevel;
    }

    int GetCurrentFoodUpgradeLevel(int iStationID)
    {
        return meGameController.controller.GetItemUpgrade(iStationID).upgradeLevel;
    }

    int GetCurrentDecorUpgradeLevel(int iStationID)
    {

        return meGameController.controller.GetDecorUpgrade(iStationID).upgradeLevel;
    }

    public GameObject GetCurrentApplianceAnimation(int icardID)
    {

        return GetGenericAnimation(UpgradeCardType.ApplianceUpgrade, icardID);
    }

    public GameObject GetCurrentFoodAnimation(int icardID)
    {
        return GetGenericAnimation(UpgradeCardType.FoodUpgrade, icardID);
    }

    public GameObject GetCurrentDecorAnimation(int icardID)
    {
        return GetGenericAnimation(UpgradeCardType.DecorUpgrade, icardID);
        
    }

    /// <summary>
    /// Returns a new instance of the first prefab whose Market_UpgradeCapacity matches both id and
    /// type, or null when none matches. Each call creates another object, which the caller then
    /// owns.
    /// </summary>
    public GameObject GetGenericAnimation(UpgradeCardType type, int staionID)
    {
        foreach (GameObject a in AnimArray)
        {
            if (a.GetComponent<Market_UpgradeCapacity>().objID == staionID && a.GetComponent<Market_UpgradeCapacity>().type == type)
            {
                GameObject o = GameObject.Instantiate(a);
                return o;
            }
        }
        return null;
    }

    /// <summary>
    /// Removes one copy of the id, then reports whether another copy remains. For example, [7, 7]
    /// gives true and then false on the next call. The Rids lists exist only after
    /// LoadTheseRecommended has run.
    /// </summary>
    public bool isIDStillRecommended(int ID, UpgradeCardType type)
    {
        if (type == UpgradeCardType.FoodUpgrade)
        {

            RidsFood.Remove(ID);
           return RidsFood.Contains(ID);
        }
        if(type == UpgradeCardType.DecorUpgrade)
        {
            RidsDecor.Remove(ID);
            return RidsDecor.Contains(ID);
        }
        if(type == UpgradeCardType.ApplianceUpgrade)
        {
            RidsAppliance.Remove(ID);
            return RidsAppliance.Contains(ID);
        }
        return false;
    }

    /// <summary>
    /// Shows the no-upgrade message once all three lists are drained and clears the availability
    /// flag. This method never sets the flag back to true.
    /// </summary>
    public void SetRecommendWindowStatus()
    {
        if(RidsFood.Count == 0 && RidsDecor.Count == 0 && RidsAppliance.Count == 0)
        {
            recomendedNoUpgradeMsg.SetActive(true);
            this.isAnyRecommedAvailable = false;
        }
        else
        {
            recomendedNoUpgradeMsg.SetActive(false);
        }
    }


    /// <summary>
    /// GetArryforType returns null for a type outside the three handled ones.
    /// </summary>
    public void UpdateGivenID(int ID, UpgradeCardType type)
    {
        FindAndUpdateID(GetArryforType(type), ID);
    }

    public void UpdateRecommendedID(int ID) { 
      FindAndUpdateID(RecommendedCards, ID);
    }

    public UIUpgradeCard[] GetArryforType(UpgradeCardType type)
    {
        if(type == UpgradeCardType.ApplianceUpgrade)
        {
            return AppliancesCards;
        }
        if (type == UpgradeCardType.FoodUpgrade)
        {
            return FoodCards;
        }
        if (type == UpgradeCardType.DecorUpgrade)
        {
           return DecorCards;
        }

        return null;
    }

    /// <summary>
    /// Only the first active card with a matching id is updated, and hidden cards are skipped.
    /// </summary>
    public void FindAndUpdateID(UIUpgradeCard[] array, int id)
    {
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].gameObject.activeSelf && (array[i].GetID() == id))
            {
                array[i].UpdateDuplicateCard();
                return;
            }
        }
    }

    public void PlayTapSound()
    {
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiButtonTap, false);
    }

    public void Start()
    {

    }


    void LoadNorthren()
    {
        SetCusineData(EnumCusine.Northen);
    }

    /// <summary>
    /// The root's anchored position is reset to zero before the root and the three panels are
    /// switched off.
    /// </summary>
    void DisableMarketComponent()
    {
        root.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        root.SetActive(false);
        applianceMarket.SetActive(false);
        decorMarket.SetActive(false);
        foodMarket.SetActive(false);
    }

    List<meRawItem> getSortedRawItems()
    {
        List<meRawItem> rawitemData = LevelConfigure.getRawItems();

        RawItemSort rawSort = new RawItemSort();
        rawitemData.Sort(rawSort);

        return rawitemData;
    }

    List<UIDecorUpgrades> getSortedDecorItems()
    {
        List<UIDecorUpgrades> decorData = null;

        decorData = new List<UIDecorUpgrades>(meSectionGeomatry.geomatry.kitchenController.decorUpgrades);
        DecorSort decorSor = new DecorSort();
        decorData.Sort(decorSor);

        return decorData;
    }

    /// <summary>
    /// The background canvas and base Show run before the "In" animator trigger, then the tab
    /// routing picks the starting panel.
    /// </summary>
    public override void Show()
    {
        Debug.Log("----------- show market-----------");
        UIRoot.root.canvasBG.SetActive(true);
        base.Show();
        animatorRoot.GetComponent<Animator>().SetTrigger("In");
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            InvokeMarketTutorialPending();
        }
        else
        {
            UpdateButtons();
            OnRecommendedMarketButn();
        }
        setAnalyiticsEvent();
        // The upgrade event fires only when it has subscribers, so listeners refresh once the
        // market is open.
        if (Events.onUpgradeDone != null)
        {
            Events.onUpgradeDone();
        }
        // Daily challenges are checked only when the uiMarketButton flag is false.
        if (!UIRoot.root.uiMarketButton)
        {
            UIRoot.root.dailyChallenges.CheckForDailyChallange();
            UIRoot.root.uiMarketButton = false;
        }

        UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
        UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
        // The coin counter is moved to x -155 while the market is open.
        UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155.0f, 0.0f, 0.0f);

        int lvl = meGameController.controller.iMaxLevelSuccessPlayed();

        // Later blocks overwrite earlier ones, so the last matching condition decides the gold
        // tab. For example, Northern at level 12 with neither tutorial 2 nor 10 done ends with
        // decor gold.
        if (IsAnyRecommedAvailable == true)
        {
            recommdendbasebtn.GetComponent<Image>().sprite = gold;
            appliancebutton.GetComponent<Image>().sprite = blue;
            decorbasebtn.GetComponent<Image>().sprite = blue;
            foodbasebtn.GetComponent<Image>().sprite = blue;
        }
        if(meGameController.CurrentCusine == EnumCusine.Northen && lvl >= 2 && !meGameController.CuisineInfo.listUiTutorialID.Contains(2))
        {
            appliancebutton.GetComponent<Image>().sprite = gold;
            recommdendbasebtn.GetComponent<Image>().sprite = blue;
            decorbasebtn.GetComponent<Image>().sprite = blue;
            foodbasebtn.GetComponent<Image>().sprite = blue;;
        }
        if(meGameController.CurrentCusine == EnumCusine.Northen && lvl >= 10 && !meGameController.CuisineInfo.listUiTutorialID.Contains(10))
        {
            decorbasebtn.GetComponent<Image>().sprite = gold;
            recommdendbasebtn.GetComponent<Image>().sprite = blue;
            appliancebutton.GetComponent<Image>().sprite = blue;
            foodbasebtn.GetComponent<Image>().sprite = blue;
        }

    }

    /// <summary>
    /// Uses background index 0 to 3 by cuisine, so levelScreenBG needs four sprites. bgMarket and
    /// currentBgMarket must be assigned before this runs.
    /// </summary>
    public void SetBgMarket()
    {
        bgMarket.SetActive(true);
        // Set bg for market from levelselect
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            currentBgMarket.sprite = UIRoot.root.levelSelect.levelScreenBG[0];
        }
        if (meGameController.CurrentCusine == EnumCusine.Southern)
        {
            currentBgMarket.sprite = UIRoot.root.levelSelect.levelScreenBG[1];
        }
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            currentBgMarket.sprite = UIRoot.root.levelSelect.levelScreenBG[2];
        }
        if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            currentBgMarket.sprite = UIRoot.root.levelSelect.levelScreenBG[3];
        }
    }

    void setAnalyiticsEvent()
    {
        meAnalyticsManager.Instance.onMarketOpen();
    }

    /// <summary>
    /// Same routing as Show, but without the background canvas, analytics or button highlight.
    /// Events.onUpgradeDone is called directly here, so it needs a subscriber when ShowRoot runs.
    /// </summary>
    public override void ShowRoot()
    {
        Debug.Log("----------- show market root ----------------");
        base.ShowRoot();
        animatorRoot.GetComponent<Animator>().SetTrigger("In");
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            InvokeMarketTutorialPending();
        }
        else
        {
            UpdateButtons();
            OnRecommendedMarketButn();
        }
        Events.onUpgradeDone();
        UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
        UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
        UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155.0f, 0.0f, 0.0f);

    }


    /// <summary>
    /// Clears both routing flags and closes all three panels before base Hide runs.
    /// </summary>
    public override void Hide()
    {
        isAutoDirectFromRecommended = false;
        isClosingPopUp = false;
        applianceMarket.SetActive(false);
        foodMarket.SetActive(false);
        decorMarket.SetActive(false);
        base.Hide();

        // A stored value of 0 uses the rateUsFirst threshold, and 1 uses rateUsInterval. When that
        // remote value is 0 or less, a threshold of 5 session levels applies instead. Any other
        // stored value shows no prompt. For example, a value of 0 with rateUsFirst 0 and 6 levels
        // played shows the prompt.
        if(PlayerPrefs.GetInt("firstTimeRateUsShown") == 0)
        {
            if (meFireCompleteTask.Instance.rateUsFirst > 0)
            {
                if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= meFireCompleteTask.Instance.rateUsFirst)
                {
                    UIRoot.root.rateUs.Show();

                    Debug.Log("Remote : rateUS first time rate us shown.. ");
                }
            }
            else if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= 5)
               UIRoot.root.rateUs.Show();
        }
        else if (PlayerPrefs.GetInt("firstTimeRateUsShown") == 1)
        {
            if (meFireCompleteTask.Instance.rateUsInterval > 0)
            {
                if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= meFireCompleteTask.Instance.rateUsInterval)
                {
                    UIRoot.root.rateUs.Show();
                    Debug.Log("Remote : rateUS  rate us shown is not first time.. ");
                }
            }
            else if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= 5)
                UIRoot.root.rateUs.Show();
        }

        meAnalyticsManager.Instance.onMarketClose();

        // Refreshes the level select notifications from the slots' active state on close.
        UIRoot.root.levelSelect.setRecommendedNotificationStatus(isRecommenedeAvailable());
        UIRoot.root.preLevelSelect.setRecommendedNotificationStatus(isRecommenedeAvailable());
    }

    /// <summary>
    /// Has the same rate-us rules as Hide, but does not touch the panels, analytics or
    /// notifications.
    /// </summary>
    public override void HideRoot()
    {
        isAutoDirectFromRecommended = false;
        isClosingPopUp = false;
        base.HideRoot();
        if (PlayerPrefs.GetInt("firstTimeRateUsShown") == 0)
        {
            if (meFireCompleteTask.Instance.rateUsFirst > 0)
            {
                if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= meFireCompleteTask.Instance.rateUsFirst)
                {
                    UIRoot.root.rateUs.Show();

                    Debug.Log("Remote : rateUS first time rate us shown.. ");
                }
            }
            else if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= 5)
                UIRoot.root.rateUs.Show();
        }
        else if (PlayerPrefs.GetInt("firstTimeRateUsShown") == 1)
        {
            if (meFireCompleteTask.Instance.rateUsInterval > 0)
            {
                if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= meFireCompleteTask.Instance.rateUsInterval)
                {
                    UIRoot.root.rateUs.Show();
                    Debug.Log("Remote : rateUS  rate us shown is not first time.. ");
                }
            }
            else if (UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession >= 5)
                UIRoot.root.rateUs.Show();
        }
    }

    /// <summary>
    /// Adds up the coin cost text of every active recommended slot and subtracts the player's
    /// coins. The shortfall then picks band 0 (over 10000 up to 30000), band 1 (over 30000 up to
    /// 70000) or band 2 (over 70000). For example, costs of 25000 and 20000 with 5000 coins give
    /// 40000, so band 1 is returned. Any other case returns -1.
    /// </summary>
    int CheckForCoinOffer()
    {
        // Atleast one recommended card is shown
        if (!isAnyRecommedAvailable)
            return -1;

        //Check for the coins needed for all active recommended cards
        int nCoinsRequired = 0;
        for (int i = 0; i < RecommendedCards.Length; ++i)
        {
            if (RecommendedCards[i].gameObject.activeSelf)
            {
                // Each cost text must hold a plain integer, or int.Parse throws.
                nCoinsRequired += int.Parse(RecommendedCards[i].GetComponent<UIUpgradeCard>().txCoinCost.text);
            }
        }

        nCoinsRequired -= meGameController.playerDaya._coins;
        if (nCoinsRequired <= 0)
            return -1;
       
        int currentWeek = GetCurrentWeekNumber();

        // A band already used in the current week number is skipped. Recording the week limits
        // each band to one offer per week, and a shortfall of exactly 10000 gets no offer.
        if ((nCoinsRequired > 10000 && nCoinsRequired <= 30000) && (meGameController.playerDaya.WeekNo_CoinOffer_1 != currentWeek))
        {
            meGameController.playerDaya.WeekNo_CoinOffer_1 = currentWeek;
            return (0);
        }
        else if ((nCoinsRequired > 30000 && nCoinsRequired <= 70000) && (meGameController.playerDaya.WeekNo_CoinOffer_2 != currentWeek))
        {
            meGameController.playerDaya.WeekNo_CoinOffer_2 = currentWeek;
            return (1);
        }
        else if ((nCoinsRequired > 70000) && (meGameController.playerDaya.WeekNo_CoinOffer_3 != currentWeek))
        {
            meGameController.playerDaya.WeekNo_CoinOffer_3 = currentWeek;
            return (2);
        }

        return -1;
    }

    /// <summary>
    /// Uses local time and the current culture's calendar, CalendarWeekRule and FirstDayOfWeek, so
    /// the result depends on the device's locale.
    /// </summary>
    int GetCurrentWeekNumber()
    {
        System.Globalization.DateTimeFormatInfo dfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
        System.DateTime dtrCalc = System.DateTime.Now;
        System.Globalization.Calendar cal = dfi.Calendar;
        int weekOfYear = cal.GetWeekOfYear(dtrCalc, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);
        return weekOfYear;
    }

    /// <summary>
    /// The coin offer is considered only outside the UI tutorial. When an offer is shown, the
    /// method returns before setting isClosingPopUp, so the market stays open and can be closed
    /// again.
    /// </summary>
    public void OnClose()
    {
        if (isClosingPopUp)
            return;
        if (!UIRoot.root.tutorial.isInUITutorial())
        {
            int offerType = CheckForCoinOffer();
            if (offerType != -1)        // Show coin offer
            {
                UIRoot.root.coinOffer.CoinOffer().ShowCoinOffer(offerType);
                return;
            }
        }

        isClosingPopUp = true;
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiPopupOut, false);
        // Hide runs by name after 0.05 s, which leaves time for the popup-out sound; the string
        // must match the method name.
        Invoke("Hide", 0.05f);
        if (UIRoot.root.tutorial.isInUITutorial() && meGameController.controller.iMaxLevelPlayed() == 2)
        {
            meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_MarketClose_Select);
        }
    }

    /// <summary>
    /// All four tab buttons go back to scale 1 before the chosen one is enlarged to 1.3.
    /// </summary>
    public void ResizeBtns(Button btn)
    {
        applianceBtn.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        decorbutn.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        foodbutn.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        recommendbutn.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);

        btn.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }

    public void OnApplianceMarketButn()
    {
        // The highlight, the market name and the tutorial analytics are set before the early
        // return, so tapping an already open tab still refreshes them.
        appliancebutton.GetComponent<Image>().sprite = gold;
        recommdendbasebtn.GetComponent<Image>().sprite = blue;
        decorbasebtn.GetComponent<Image>().sprite = blue;
        foodbasebtn.GetComponent<Image>().sprite = blue;
        
        if (isAnyRecommedAvailable == true)
        {
            Debug.Log("ICon: Check appliance market");
        }
        // Also sets the heading and hides the ribbon before the early return; when the panel is
        // switched on, both are set again.
        marketName.text = namesMarket[1];
        recommendedRibbin.SetActive(false);
        marketHeading.text = "APPLIANCE";
        if (UIRoot.root.tutorial.isInUITutorial() && meGameController.controller.iMaxLevelPlayed() == 2)
        {
            meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_KitchenUpgradeTab_Select);
        }
        if (applianceMarket.activeSelf) { return; }
       
        ResizeBtns(applianceBtn);
        applianceMarket.SetActive(true);
        foodMarket.SetActive(false);
        decorMarket.SetActive(false);
        recommendedMarket.SetActive(false);
        applicanceDelta.CalculateChild();
        marketHeading.text = "APPLIANCE";
        recommendedRibbin.SetActive(false);
    }

    public void OnDecorMarketButn()
    {

        decorbasebtn.GetComponent<Image>().sprite = gold;
        foodbasebtn.GetComponent<Image>().sprite = blue;
        recommdendbasebtn.GetComponent<Image>().sprite = blue;
        appliancebutton.GetComponent<Image>().sprite = blue;
        
        if (isAnyRecommedAvailable == true)
        {
            Debug.Log("ICon: Check appliance market");
        }
        marketName.text = namesMarket[3];
        // When the decor panel is already open, only the highlight and the name are refreshed.
        if (decorMarket.activeSelf) { return; }
      
        ResizeBtns(decorbutn);
        applianceMarket.SetActive(false);
        foodMarket.SetActive(false);
        decorMarket.SetActive(true);
        recommendedMarket.SetActive(false);
        decoreDelta.CalculateChild();
        marketHeading.text = "INTERIOR";
        recommendedRibbin.SetActive(false);
    }

    public void OnFoodMarketButn()
    {
        if(isAnyRecommedAvailable == true)
        {
            Debug.Log("ICon: Check appliance market");
        }
        foodbasebtn.GetComponent<Image>().sprite = gold;
        appliancebutton.GetComponent<Image>().sprite = blue;
        decorbasebtn.GetComponent<Image>().sprite = blue;
        recommdendbasebtn.GetComponent<Image>().sprite = blue;
        
        marketName.text = namesMarket[2];
        if (foodMarket.activeSelf) { return; }
       
        ResizeBtns(foodbutn);
        applianceMarket.SetActive(false);
        foodMarket.SetActive(true);
        decorMarket.SetActive(false);
        recommendedMarket.SetActive(false);
        foodDelta.CalculateChild();
        marketHeading.text = "FOOD";
        recommendedRibbin.SetActive(false);
        // Unlike the appliance tab, this tutorial event is sent only when the food panel was not
        // already open.
        if (UIRoot.root.tutorial.isInUITutorial() && meGameController.controller.iMaxLevelPlayed() == 3)
        {
            meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_FoodUpgradeTab_Select);
        }

    }

    /// <summary>
    /// Sets the recommended name first; ShowRecommended may then switch to the appliance tab, which
    /// overwrites it.
    /// </summary>
    public void OnRecommendedMarketButn()
    {
        marketName.text = namesMarket[0];
        ShowRecommended();
        
    }

    #region Unused because new UI;
    public void OpenRecommendedMarket()
    {
        recommdendbasebtn.GetComponent<Image>().sprite = gold;
        foodbasebtn.GetComponent<Image>().sprite = blue;
        appliancebutton.GetComponent<Image>().sprite = blue;
        decorbasebtn.GetComponent<Image>().sprite = blue;
        marketName.text = namesMarket[0];
        // Shows the no-upgrade message when nothing is recommended, where ShowRecommended instead
        // switches to the appliance tab.
        recomendedNoUpgradeMsg.SetActive(!isAnyRecommedAvailable);
      
        ResizeBtns(recommendbutn);
        applianceMarket.SetActive(false);
        foodMarket.SetActive(false);
        decorMarket.SetActive(false);
        recommendedMarket.SetActive(true);
        recommendedDelta.CalculateChild();
        marketHeading.text = "UPGRADES";
        recommendedRibbin.SetActive(true);
    }
    #endregion
    /// <summary>
    /// With no recommended card available, it falls back to the appliance tab instead of opening an
    /// empty panel.
    /// </summary>
    void ShowRecommended()
    {
        if (!isAnyRecommedAvailable)
        {
            marketHeading.text = "UPGRADES";
            OnApplianceMarketButn();
            return;
        }
        recomendedNoUpgradeMsg.SetActive(false);

        ResizeBtns(recommendbutn);
        recommendedMarket.SetActive(true);
        applianceMarket.SetActive(false);
        foodMarket.SetActive(false);
        decorMarket.SetActive(false);
        recommendedDelta.CalculateChild();
        isrunning = false;
        marketHeading.text = "UPGRADES";
        recommendedRibbin.SetActive(true);

    }

    /// <summary>
    /// The numbers 2, 10 and 3 serve both as level thresholds and as UI tutorial ids. Card flags
    /// below their threshold are forced false, and if no group remains the market hides. Pending
    /// tutorials are then handled in order appliance, decor, food. For example, max level 11 with
    /// only tutorial 2 done opens decor and starts tutorial 10 after 0.3 s.
    /// </summary>
    public void InvokeMarketTutorialPending()
    {
        int applianceId = 2;
        int decorId = 10;
        int foodId = 3;
        int maxLevel = meGameController.controller.iMaxLevelSuccessPlayed();
        if (maxLevel < applianceId)
            isAppliaceCardinMarket = false;
        if (maxLevel < decorId)
            isDecorCardinMarket = false;
        if (maxLevel < foodId)
            isFoodCardinMarket = false;

        if (!ianyMarketActive())
        {
            Hide();
            return;
        }
        UpdateButtons();

        if (maxLevel >= applianceId && !meGameController.CuisineInfo.listUiTutorialID.Contains(applianceId))
        {

            OnApplianceMarketButn();

            Debug.Log("FHDfgdgsdshgshgshshj");
            appliancebutton.GetComponent<Image>().sprite = gold;
            recommdendbasebtn.GetComponent<Image>().sprite = blue;
            decorbasebtn.GetComponent<Image>().sprite = blue;
            foodbasebtn.GetComponent<Image>().sprite = blue;
            // The id is stored in a field because Invoke by name cannot pass arguments to
            // StartTutorial.
            tempid = applianceId;
            Invoke("StartTutorial", .3f);
            return;
            
        }
        else if (maxLevel >= decorId && !meGameController.CuisineInfo.listUiTutorialID.Contains(decorId))
        {

            OnDecorMarketButn();
            tempid = decorId;
            Invoke("StartTutorial", .3f);
            return;
            
        }
        else if (maxLevel >= foodId && !meGameController.CuisineInfo.listUiTutorialID.Contains(foodId))
        {

            OnFoodMarketButn();
            tempid = foodId;
            Invoke("StartTutorial", .3f);
            return;
         
        }
        else
        {
            // With no pending tutorial, the flag lets SetRecommendPanelMsg fall back to appliances
            // if recommended turns out empty.
            isAutoDirectFromRecommended = true;
            OnRecommendedMarketButn();
        }
    }
    int tempid = 0;
    /// <summary>
    /// The recommended flag is left out, so recommended entries alone do not keep the market open
    /// during the tutorial routing.
    /// </summary>
    bool ianyMarketActive()
    {
        return (isAppliaceCardinMarket || isDecorCardinMarket || isFoodCardinMarket);
    }

    /// <summary>
    /// Only the food, decor and recommended buttons are toggled; the appliance buttons keep their
    /// current state.
    /// </summary>
    void UpdateButtons()
    {
        foodbutn.interactable = isFoodCardinMarket;
        foodbasebtn.interactable = isFoodCardinMarket;
        decorbutn.interactable = isDecorCardinMarket;
        decorbasebtn.interactable = isDecorCardinMarket;
        recommendbutn.interactable = isRecommedCardinMarket;
        recommdendbasebtn.interactable = isRecommedCardinMarket;
    }


    /// <summary>
    /// The clone is created at the first child's position and rotation, then parented to it. Its
    /// scale is reset to 1 because SetParent keeps the world transform.
    /// </summary>
    public void InitThisObject(GameObject obj)
    {
        GameObject parent = recommendedMarket.transform.GetChild(0).gameObject;
        GameObject objj = GameObject.Instantiate(obj, parent.transform.position, parent.transform.rotation);
        objj.transform.SetParent(parent.transform);
        objj.transform.localScale = new Vector3(1, 1, 1);

        recommendCard = objj.GetComponent<UIUpgradeCard>();
    }

   
    /// <summary>
    /// When nothing is available and the market was auto-directed here, it switches to the
    /// appliance tab and hides the message. Otherwise it shows the message exactly when nothing is
    /// available.
    /// </summary>
    public void SetRecommendPanelMsg(bool aviailable)
    {
        if (!aviailable && isAutoDirectFromRecommended)
        {
            isAutoDirectFromRecommended = false;
            recomendedNoUpgradeMsg.SetActive(false);
            OnApplianceMarketButn();
        }
        else
        {
            isAutoDirectFromRecommended = false;
            recomendedNoUpgradeMsg.SetActive(!aviailable);
        }
    }

    /// <summary>
    /// Called through Invoke after 0.3 s and uses the tempid set by InvokeMarketTutorialPending.
    /// </summary>
    public void StartTutorial()
    {
        TutorialController.Instance.StartUITutorial(tempid);
    }
}
