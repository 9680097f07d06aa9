/*
 * Fills one store card in the purchase screen from the product list held by a meIAPData component
 * on a parent object. OnEnable finds that parent component and then runs SetCardData. SetCardData
 * reads the product at index cardId, copies its ids, type and rewards into the public fields, and
 * writes price, discount and tag text into the linked UI elements. Reward art depends on how many
 * rewards the product has: one reward fills the main image and count, and two or three fill the
 * first PackCardSpecific entry. Cards with pack entries also turn on the matching layout and set
 * sprites for each reward type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIIapCard : MonoBehaviour
{
    /// <summary>
    /// Found in OnEnable, and SetCardData reads everything through it, so SetCardData cannot run
    /// before the card has been enabled once.
    /// </summary>
    private meIAPData iapCardData;
    public static UIIapCard instance;

    /// <summary>
    /// Index into allProduct.products. It must be inside that list's range or every read in
    /// SetCardData fails.
    /// </summary>
    public int cardId;
    /// <summary>
    /// Copies of the selected product's id, type, store ids and rewards. Each SetCardData call
    /// refreshes them, so other code can read the card's product without going back to the parent
    /// list.
    /// </summary>
    public string productsId2;
    public int producType2;
    public string googlePlaySpecificId2;
    public string appleStoreSpecificId2;
    public List<ProductReward> productRewards2;

    /// <summary>
    /// Mirrors of the product's tag flags, written at the start of SetCardData.
    /// </summary>
    public bool isMostPopularTag2;
    public bool isBestValue2;

    public Image cardImage2;
    public Text coinCount2;
    public Text iapPriceValue;
    public Text slashPriceValue;
    public Text extraTagValue2;
    public GameObject isMostPopularTagImg;
    public GameObject isBestValueImg;

    /// <summary>
    /// SetCardData reads only element 0, which holds the two- and three-reward layouts and the sale
    /// tag.
    /// </summary>
    public PackCardSpecific[] packCardSpecific;

    public Sprite defaultSprite;
    /// <summary>
    /// Chooses the discount label format: pack cards show only the percent, and other cards add a
    /// second line reading Extra.
    /// </summary>
    public bool isPack;
    public Sprite coinPack;
    /// <summary>
    /// Pack art and small count icons for each reward type, chosen in the pack section of
    /// SetCardData. A reward type other than coins, gems, supplies or power-ups leaves its slot's
    /// sprites unchanged.
    /// </summary>
    public Sprite gemsPack;
    public Sprite supplyPack, powerupPack;
    public Sprite coinIconImg,gemIconImg,supplyIconImg,powerupIconImg;

    [Header("-----FeedBack Referacne-----")]
    public GameObject ImageFeedbackTriggerPoint;
    public GameObject TextCounterTriggerPoint;

    private void OnEnable()
    {
        // Searches upward through the parents each time the object is enabled, so the card uses
        // whichever meIAPData it sits under and redraws whenever it is shown again.
        iapCardData = GetComponentInParent<meIAPData>();

        SetCardData();
    }
    /// <summary>
    /// Reads the product at cardId and pushes it into the UI. Later blocks overwrite what earlier
    /// ones set, so the order of the blocks below decides what is finally shown.
    /// </summary>
    public void SetCardData()
    {
        Debug.Log("set card data==========> " + iapCardData.allProduct.products[0].isMostPopularTag);

        isMostPopularTag2 = iapCardData.allProduct.products[cardId].isMostPopularTag;
       isMostPopularTagImg.SetActive(isMostPopularTag2);

        isBestValue2 = iapCardData.allProduct.products[cardId].isBestValue;
        isBestValueImg.SetActive(isBestValue2);

        iapPriceValue.text = iapCardData.allProduct.products[cardId].iapValue;
        Debug.Log("Iap Value=======>" + iapCardData.allProduct.products[cardId].iapValue);

        // A struck-through price label is optional, so the slash price is written only when one is
        // linked.
        if (slashPriceValue != null)
        {
            slashPriceValue.text = iapCardData.allProduct.products[cardId].iapSlashValue;
        }

        // With extraTagValue 25, a pack card reads 25% and any other card reads 25% with Extra on
        // a new line.
        if (isPack)
        {
            extraTagValue2.text = iapCardData.allProduct.products[cardId].extraTagValue + "%";
        }
        else {
            extraTagValue2.text = iapCardData.allProduct.products[cardId].extraTagValue + "%\nExtra";
        }

        productsId2 = iapCardData.allProduct.products[cardId].productId;
        producType2 = iapCardData.allProduct.products[cardId].productType;
        googlePlaySpecificId2 = iapCardData.allProduct.products[cardId].googlePlaySepecificId;
        appleStoreSpecificId2 = iapCardData.allProduct.products[cardId].appleStoreSpecificId;

        productRewards2 = iapCardData.allProduct.products[cardId].productRewards;

        // Rewards are drawn by count: one goes to the main image and count text, and two or three
        // go into the matching arrays of packCardSpecific[0]. An empty list, or more than three
        // rewards, matches no branch.
        if(iapCardData.allProduct.products[cardId].productRewards.Count==1)
        {
            cardImage2.sprite = iapCardData.allProduct.products[cardId].productRewards[0].iconSprite;
            coinCount2.text = iapCardData.allProduct.products[cardId].productRewards[0].amount.ToString();
            // An amount of zero is shown as Unlimited instead of 0.
            if (coinCount2.text == "0") {
                coinCount2.text = "Unlimited";
            }
        }else if (iapCardData.allProduct.products[cardId].productRewards.Count == 2)
        {
            for(int i=0;i<2;i++)
            {
                packCardSpecific[0].setOf_2_IconsImages[i].sprite = iapCardData.allProduct.products[cardId].productRewards[i].iconSprite;
                packCardSpecific[0].setOf_2_CurrencyText[i].text= iapCardData.allProduct.products[cardId].productRewards[i].amount.ToString();
            }
        }
        else if (iapCardData.allProduct.products[cardId].productRewards.Count == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                packCardSpecific[0].setOf_3_IconsImages[i].sprite = iapCardData.allProduct.products[cardId].productRewards[i].iconSprite;
                
                packCardSpecific[0].setOf_3_CurrencyText[i].text = iapCardData.allProduct.products[cardId].productRewards[i].amount.ToString();
            }
        }


        //Sale Tag
        if (iapCardData.allProduct.products[cardId].productRewards.Count >1)
        {
            // Only multi-reward products get a sale tag. Both the flag and the tag object are set
            // from the product in either direction, so a redrawn card drops a tag it showed
            // before.
            if (iapCardData.allProduct.products[cardId].isSaleTag)
            {
                     packCardSpecific[0].issaleTag= true;
                     packCardSpecific[0].saleTag.SetActive(true);
            }
            if (!iapCardData.allProduct.products[cardId].isSaleTag)
            {
                    packCardSpecific[0].issaleTag= false;
                    packCardSpecific[0].saleTag.SetActive(false);
            }
        }


        // These two checks run in order. When a product is marked both most popular and best
        // value, the second check wins and only the best-value badge stays on. When neither flag
        // is set, the earlier assignments have already hidden both badges.
        if (iapCardData.allProduct.products[cardId].isMostPopularTag) {
            isMostPopularTagImg.SetActive(true);
            isBestValueImg.SetActive(false);
        }

        if (iapCardData.allProduct.products[cardId].isBestValue) {
            isMostPopularTagImg.SetActive(false);
            isBestValueImg.SetActive(true);
        }

        //Setting up default Images
        if(defaultSprite!=null)
        cardImage2.sprite = defaultSprite;

        //for Packs
        if (packCardSpecific.Length > 0)
        {
                // Reached only when packCardSpecific has entries. Before this, a non-null
                // defaultSprite has already replaced the main image that was set for single-reward
                // products.
                Debug.Log("==== pack is available....");
                // Turns on the layout object that matches the reward count and reads its
                // packSetInfo. Slot i of icons and countIcons gets the art for reward i's type.
                // The other layout objects are not switched off here.
                if (productRewards2.Count == 3)
                {
                    packCardSpecific[0].setOf3.SetActive(true);
                    // This layout object must carry a packSetInfo with at least three icons and
                    // three countIcons.
                    packSetInfo t3 = packCardSpecific[0].setOf3.GetComponent<packSetInfo>();
                    //1st Content
                    if (productRewards2[0].rewardType == IapRewardData.COINS)
                    {
                        t3.icons[0].sprite = coinPack;
                        t3.countIcons[0].sprite = coinIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.GEMS)
                    {
                        t3.icons[0].sprite = gemsPack;
                        t3.countIcons[0].sprite = gemIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.SUPPLIES)
                    {
                        t3.icons[0].sprite = supplyPack;
                        t3.countIcons[0].sprite = supplyIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.POWERUP)
                    {
                        t3.icons[0].sprite = powerupPack;
                        t3.countIcons[0].sprite = powerupIconImg;
                    }
                    //2nd Content
                    if (productRewards2[1].rewardType == IapRewardData.COINS)
                    {
                        t3.icons[1].sprite = coinPack;
                        t3.countIcons[1].sprite = coinIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.GEMS)
                    {
                        t3.icons[1].sprite = gemsPack;
                        t3.countIcons[1].sprite = gemIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.SUPPLIES)
                    {
                        t3.icons[1].sprite = supplyPack;
                        t3.countIcons[1].sprite = supplyIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.POWERUP)
                    {
                        t3.icons[1].sprite = powerupPack;
                        t3.countIcons[1].sprite = powerupIconImg;
                    }
                    //3rd Content
                     if (productRewards2[2].rewardType == IapRewardData.COINS)
                    {
                        t3.icons[2].sprite = coinPack;
                        t3.countIcons[2].sprite = coinIconImg;
                    }
                    else if (productRewards2[2].rewardType == IapRewardData.GEMS)
                    {
                        t3.icons[2].sprite = gemsPack;
                        t3.countIcons[2].sprite = gemIconImg;
                    }
                    else if (productRewards2[2].rewardType == IapRewardData.SUPPLIES)
                    {
                        t3.icons[2].sprite = supplyPack;
                        t3.countIcons[2].sprite = supplyIconImg;
                    }
                    else if (productRewards2[2].rewardType == IapRewardData.POWERUP)
                    {
                        t3.icons[2].sprite = powerupPack;
                        t3.countIcons[2].sprite = powerupIconImg;
                    }
                }
                else if (productRewards2.Count == 2)
                {
                    // Uses the same type-to-sprite mapping as the three-reward case, for the first
                    // two slots.
                    packCardSpecific[0].setOf2.SetActive(true);
                    packSetInfo t2 = packCardSpecific[0].setOf2.GetComponent<packSetInfo>();

                    //1st Content
                    if (productRewards2[0].rewardType == IapRewardData.COINS)
                    {
                        t2.icons[0].sprite = coinPack;
                        t2.countIcons[0].sprite = coinIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.GEMS)
                    {
                        t2.icons[0].sprite = gemsPack;
                        t2.countIcons[0].sprite = gemIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.SUPPLIES)
                    {
                        t2.icons[0].sprite = supplyPack;
                        t2.countIcons[0].sprite = supplyIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.POWERUP)
                    {
                        t2.icons[0].sprite = powerupPack;
                        t2.countIcons[0].sprite = powerupIconImg;
                    }
                    //2nd Content
                    if (productRewards2[1].rewardType == IapRewardData.COINS)
                    {
                        t2.icons[1].sprite = coinPack;
                        t2.countIcons[1].sprite = coinIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.GEMS)
                    {
                        t2.icons[1].sprite = gemsPack;
                        t2.countIcons[1].sprite = gemIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.SUPPLIES)
                    {
                        t2.icons[1].sprite = supplyPack;
                        t2.countIcons[1].sprite = supplyIconImg;
                    }
                    else if (productRewards2[1].rewardType == IapRewardData.POWERUP)
                    {
                        t2.icons[1].sprite = powerupPack;
                        t2.countIcons[1].sprite = powerupIconImg;
                    }
                }
                else if (productRewards2.Count == 1)
                {
                    // A single reward fills one slot, using the same mapping.
                    packCardSpecific[0].setOf1.SetActive(true);
                    packSetInfo t1 = packCardSpecific[0].setOf1.GetComponent<packSetInfo>();

                    //1st Content
                    if (productRewards2[0].rewardType == IapRewardData.COINS)
                    {
                        t1.icons[0].sprite = coinPack;
                        t1.countIcons[0].sprite = coinIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.GEMS)
                    {
                        t1.icons[0].sprite = gemsPack;
                        t1.countIcons[0].sprite = gemIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.SUPPLIES)
                    {
                        t1.icons[0].sprite = supplyPack;
                        t1.countIcons[0].sprite = supplyIconImg;
                    }
                    else if (productRewards2[0].rewardType == IapRewardData.POWERUP)
                    {
                        t1.icons[0].sprite = powerupPack;
                        t1.countIcons[0].sprite = powerupIconImg;
                    }
                }
        }

    }
}


/// <summary>
/// Inspector-edited group of references for multi-reward cards: icon and count arrays for the two-
/// and three-reward layouts, the sale tag, and the three layout roots.
/// </summary>
[System.Serializable]
public class PackCardSpecific
{
    /// <summary>
    /// The two-reward arrays need at least two entries and the three-reward arrays at least three,
    /// matching SetCardData's fixed loops.
    /// </summary>
    public Image[] setOf_2_IconsImages;
    public Image[] setOf_3_IconsImages;

    public Image[] setOf_2_CurrencyImages;
    public Image[] setOf_3_CurrencyImages;

    public Text[] setOf_2_CurrencyText;
    public Text[] setOf_3_CurrencyText;

    public GameObject saleTag;
    /// <summary>
    /// Set alongside saleTag's active state, so code holding this object can tell whether the tag
    /// is showing.
    /// </summary>
    public bool issaleTag;

    public GameObject setOf3;
    public GameObject setOf2;
    public GameObject setOf1;
}
