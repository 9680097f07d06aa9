using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A market card: one appliance, raw item (food) or decor item at its saved upgrade level, with
/// the price of the next level. The button (btButton, named "UpgradeButton" for the tutorials)
/// buys it with coins; with too few coins it opens the shortfall popup, which offers a video, gems
/// or the store and comes back through UpgradeUsingGems. A card in the recommended tab has a twin
/// in its own tab; each keeps the other up to date.
/// </summary>
public class UIUpgradeCard : MonoBehaviour
{
    // The card whose button was pressed last; the shortfall popup reads its type.
    public static UIUpgradeCard instance;

    public UpgradeCardType Enumtype;
    public bool isVideoWatchForMarketUpgrade;

    public Text txName;
    public Text txCoinCost;
    public Button btButton;
    public Image imCardIcon;
    public GameObject maxLevelObject;
    public Transform animParent;
    // Coins one gem stands for when gems make up a shortfall.
    public int coinsPerGem = 100;

    private MarketCard applianceCard;
    private meRawItem rawItem;
    private UIDecorUpgrades decorItem;
    private GameObject animObject;
    private int id;
    private int currentLevel;
    private int upgradeCost;
    private bool isRecommended;
    private bool isSet;

    private void OnEnable()
    {
        Events.onUpgradeDone += RefreshCard;
    }

    private void OnDisable()
    {
        Events.onUpgradeDone -= RefreshCard;
    }

    /// <summary>
    /// The Set methods return true when a next level exists and is open at the levels played.
    /// </summary>
    public bool SetCurrentAppliance(MarketCard card, int level, GameObject anim)
    {
        Enumtype = UpgradeCardType.ApplianceUpgrade;
        applianceCard = card;
        id = card.id;
        txName.text = card.stName;
        return SetCard(level, anim);
    }

    public bool SetCurrentFoodInfo(meRawItem item, int level, GameObject anim)
    {
        Enumtype = UpgradeCardType.FoodUpgrade;
        rawItem = item;
        id = item.rawItemId;
        txName.text = item.rawItemName;
        return SetCard(level, anim);
    }

    public bool SetCurrentDecorInfo(UIDecorUpgrades decor, int level, GameObject anim)
    {
        Enumtype = UpgradeCardType.DecorUpgrade;
        decorItem = decor;
        id = (int)decor.type;
        txName.text = decor.DecorName;
        return SetCard(level, anim);
    }

    public void SetCardType(UpgradeCardType type)
    {
        Enumtype = type;
    }

    public void SetcardIcon(Sprite icon)
    {
        imCardIcon.sprite = icon;
    }

    public void SetRecommended()
    {
        isRecommended = true;
    }

    public int GetID()
    {
        return id;
    }

    private bool SetCard(int level, GameObject anim)
    {
        // The market makes a new animation object for every setup; only the latest is kept.
        if (animObject != null && animObject != anim)
        {
            Destroy(animObject);
        }
        animObject = anim;
        if (animObject != null)
        {
            animObject.transform.SetParent(animParent, false);
        }
        isSet = true;
        return ShowLevel(level);
    }

    private bool ShowLevel(int level)
    {
        currentLevel = level;
        bool isMax = level >= MaxLevel();
        bool isAvailable = !isMax && IsNextLevelOpen();
        upgradeCost = isMax ? 0 : NextCost();
        txCoinCost.text = string.Empty + upgradeCost;
        maxLevelObject.SetActive(isMax);
        btButton.interactable = isAvailable;
        return isAvailable;
    }

    private int MaxLevel()
    {
        if (Enumtype == UpgradeCardType.ApplianceUpgrade)
        {
            return applianceCard.upgrades.Length - 1;
        }
        if (Enumtype == UpgradeCardType.FoodUpgrade)
        {
            return rawItem.levelUpgrade.Length - 1;
        }
        return decorItem.upgrades.Length - 1;
    }

    private int NextCost()
    {
        if (Enumtype == UpgradeCardType.ApplianceUpgrade)
        {
            return applianceCard.upgrades[currentLevel + 1].icost;
        }
        if (Enumtype == UpgradeCardType.FoodUpgrade)
        {
            return rawItem.levelUpgrade[currentLevel + 1].upgradeCost;
        }
        return decorItem.upgrades[currentLevel + 1].coinCost;
    }

    /// <summary>
    /// Food and decor levels open at a number of levels played; appliance levels are always open.
    /// </summary>
    private bool IsNextLevelOpen()
    {
        int levelsPlayed = meGameController.CuisineInfo.totalLevelPlayed;
        if (Enumtype == UpgradeCardType.FoodUpgrade)
        {
            return rawItem.levelUpgrade[currentLevel + 1].availableOnLevel <= levelsPlayed;
        }
        if (Enumtype == UpgradeCardType.DecorUpgrade)
        {
            return decorItem.upgrades[currentLevel + 1].levelAvailableOn <= levelsPlayed;
        }
        return true;
    }

    private int SavedLevel()
    {
        if (Enumtype == UpgradeCardType.ApplianceUpgrade)
        {
            return meGameController.controller.GetApplianceUpgrade(id).upgradeLevel;
        }
        if (Enumtype == UpgradeCardType.FoodUpgrade)
        {
            return meGameController.controller.GetItemUpgrade(id).upgradeLevel;
        }
        return meGameController.controller.GetDecorUpgrade(id).upgradeLevel;
    }

    /// <summary>
    /// Re-reads the saved level (coins or levels may have changed). Cards never filled are skipped.
    /// </summary>
    private void RefreshCard()
    {
        if (isSet)
        {
            ShowLevel(SavedLevel());
        }
    }

    /// <summary>
    /// This card's twin was upgraded: show the new level with the upgrade animation.
    /// </summary>
    public void UpdateDuplicateCard()
    {
        RefreshCard();
        if (animObject != null)
        {
            animObject.GetComponent<Market_UpgradeCapacity>().UpgradeAnimation();
        }
    }

    /// <summary>
    /// The card's button. With enough coins it upgrades at once; otherwise the shortfall popup
    /// opens on the video offer (small shortfall and a video ready), the gem offer (enough gems)
    /// or the store.
    /// </summary>
    public void OnUpgradeButton()
    {
        instance = this;
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiButtonTap, false);
        if (meGameController.playerDaya._coins >= upgradeCost)
        {
            meGameController.UseCurrency(upgradeCost, 0, 0, 0);
            meGameController.playerDaya.TotalCoins_Spend += upgradeCost;
            Upgrade();
            return;
        }

        int coinDiff = upgradeCost - meGameController.playerDaya._coins;
        meGameController.controller.totalCoinDiffMarkt = coinDiff;
        meGameController.controller.gemCostMarket = Mathf.CeilToInt(coinDiff / (float)coinsPerGem);
        UIInsufficientCoin popup = UIRoot.root.popups.inSufficientCoinPopup;
        popup.uiUpgradeCard = this;
        if (coinDiff <= UIRoot.root.popups.VidAdAi.iCoinLimit && meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Upgrades))
        {
            popup.OnADWatchScreenShow();
        }
        else if (meGameController.playerDaya._gems >= meGameController.controller.gemCostMarket)
        {
            popup.OnGemScreenShow();
        }
        else
        {
            popup.OnSingleStoreShow();
        }
        popup.Show();
    }

    /// <summary>
    /// Called by the shortfall popup once the gems are paid or the video is watched.
    /// </summary>
    public void UpgradeUsingGems()
    {
        if (isVideoWatchForMarketUpgrade)
        {
            meGameController.CuisineInfo.adsWatchedForUpgrades++;
            isVideoWatchForMarketUpgrade = false;
        }
        Upgrade();
    }

    private void Upgrade()
    {
        UIMarket market = UIRoot.root.market;
        market.WaitTillUpgrade();
        if (Enumtype == UpgradeCardType.ApplianceUpgrade)
        {
            meGameController.controller.IncrementApplianceUpgrade(id);
        }
        else if (Enumtype == UpgradeCardType.FoodUpgrade)
        {
            meGameController.controller.IncrementFoodUpgrade(id);
        }
        else if (Enumtype == UpgradeCardType.DecorUpgrade)
        {
            meGameController.controller.IncrementDecorUpgrade(id);
        }
        meGameController.controller.Save();
        Debug.Log("Market upgrade " + Enumtype + " " + id + " to level " + (currentLevel + 1));
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiMarketItemUpgrade, false);
        UpdateDuplicateCard();

        if (isRecommended)
        {
            market.UpdateGivenID(id, Enumtype);
            if (!market.isIDStillRecommended(id, Enumtype))
            {
                gameObject.SetActive(false);
            }
            market.SetRecommendWindowStatus();
            market.SetRecommendPanelMsg(market.isRecommenedeAvailable());
        }
        else
        {
            market.UpdateRecommendedID(id);
        }
        // The close button stays off while the card animates.
        Invoke("UpgradeFinished", 0.5f);
    }

    private void UpgradeFinished()
    {
        UIRoot.root.market.UpgradeDone();
        if (Events.onUpgradeDone != null)
        {
            Events.onUpgradeDone();
        }
    }
}
