/*
 * Tracks what the player holds in two hand plates and decides what to return, merge, serve or
 * throw away from them. A hand counts as full when its plate GameObject is active, and freeing a
 * hand means destroying the plate's children and deactivating it. Other code reaches the single
 * instance through the static Contain property, which Awake sets, so the static helpers only work
 * after Awake has run. Lookups check the left plate first and the right plate second. Trashing
 * combines getItemTrashID, the TrashPriority order, the level upgrade wastage costs and the
 * customer orders to decide which hand is emptied and how many coins are lost.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component that owns both hand plates. Most queries take the left plate first, so when both
/// hands qualify, the left hand wins.
/// </summary>
public class meContainer : MonoBehaviour
{
    /// <summary>
    /// The single instance, set in Awake and read by every static member. If several instances
    /// wake, the last one to wake is the one used.
    /// </summary>
    private static meContainer contain = null;

    /// <summary>
    /// Left hand container. Its activeSelf is the "hand occupied" flag that almost every query here
    /// checks before it looks at the children.
    /// </summary>
    public GameObject leftHandPlate;

    /// <summary>
    /// Right hand container, with the same activeSelf rule as the left one; it is filled only when
    /// the left hand is already active.
    /// </summary>
    public GameObject rightHandPlate;

    /// <summary>
    /// Plate component whose children are searched for food items and which builds candidate lists
    /// through getPossibleItemFromHand and getPossibleItemIncludeCooked.
    /// </summary>
    public mePlayerPlate leftPlate;

    /// <summary>
    /// Right counterpart of leftPlate, queried only after the left plate has been checked.
    /// </summary>
    public mePlayerPlate rightPlate;

    /// <summary>
    /// Feedback object shown by PlayHandsFull. It needs an Animator that has a "Play" trigger.
    /// </summary>
    public GameObject handFullObject;

    /// <summary>
    /// Static counter that Start resets to zero. PlateInit hides both plates only while it is zero.
    /// </summary>
    public static int iPlayerItemCount;

    public TrashPriority currentTrashLevel;

    public bool isLeftPlatePickedFirst = true;

    public enum handState
    {
        None = 0,
        Left,
        Right,
        Both
    }

    /// <summary>
    /// Ordering used when the dustbin is clicked: EvaluateTrashItemSelection scans the values
    /// upward from 0, so a lower value is thrown away before a higher one. For example, Burnt (0)
    /// in one hand goes before Raw (1) in the other.
    /// </summary>
    public enum TrashPriority
    {
        Burnt = 0,
        Raw = 1,
        PowerUp = 2,
        Drinks = 3,
        CookedFoodNotOrdered = 4,
        ComboFoodNotOrdered = 5,
        Chopped = 6,
        Masala = 7,
        DrinksOrdered = 8,
        CookedFood = 9,
        ComboFood = 10,
        /// <summary>
        /// Returned by getItemTrashID when a hand is inactive or empty, and read as "nothing to
        /// trash" in that hand.
        /// </summary>
        None = 11
    }

    #region IO
    /// <summary>
    /// Static access to the instance. It returns null until Awake has run, and the static helpers
    /// below dereference it without a check.
    /// </summary>
    public static meContainer Contain
    {
        get
        {
            return contain;
        }
    }

    /// <summary>
    /// Sets the instance in Awake rather than in Start, so other components can use Contain from
    /// their own Start.
    /// </summary>
    void Awake()
    {
        contain = this;
    }
    #endregion

    #region Start
    // Use this for initialization
    void Start()
    {
        // Resets the counter before PlateInit, so on the first frame both hand plates always start
        // hidden.
        iPlayerItemCount = 0;
        PlateInit();
    }
    #endregion

    #region Events
    /// <summary>
    /// Unsubscribes on disable, pairing with OnEnable, so a disabled or destroyed container is
    /// never called on game over and repeated enable cycles never add duplicate handlers.
    /// </summary>
    void OnDisable()
    {
        Events.onGameOver -= OnGameOver;
    }

    void OnEnable()
    {
        Events.onGameOver += OnGameOver;
    }

    /// <summary>
    /// When the game ends, RefreshHands empties and hides any plate still held.
    /// </summary>
    private void OnGameOver()
    {
        RefreshHands();
    }
    #endregion

    #region HandHandler
    /// <summary>
    /// Inital Setup ofshow and Hide hand plate 
    /// </summary>
    public void PlateInit()
    {
        // Hides both hands only when the static counter is zero. If the counter is non-zero, the
        // plates are left as they are.
        if (iPlayerItemCount == 0)
        {
            leftHandPlate.SetActive(false);
            rightHandPlate.SetActive(false);
        }
    }

    /// <summary>
    /// HandsFull panel setup
    /// </summary>
    public void PlayHandsFull()
    {
        // Activates the overlay before setting the trigger, because an Animator on an inactive
        // object does not run the trigger.
        handFullObject.SetActive(true);
        handFullObject.GetComponent<Animator>().SetTrigger("Play");

        // The hide is scheduled by method name through Invoke, so renaming DiactivateHandFull
        // breaks it silently. Calling this again within 1.5 seconds queues another hide.
        Invoke("DiactivateHandFull", 1.5f);
    }

    void DiactivateHandFull()
    {
        handFullObject.SetActive(false);
    }

    /// <summary>
    /// Removes every child of the given transform. Unity's Destroy is deferred to the end of the
    /// frame, so childCount stays the same during the loop and indexing by i reaches each child.
    /// </summary>
    void DestroyItemInside(Transform obj)
    {
        if (obj.childCount > 0)
        {
            for (int i = 0; i < obj.childCount; i++)
            {
                Destroy(obj.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Gets a Active Hand Plate out of two plates
    /// </summary>
    /// <returns>Return the Hand Plate</returns>
    public GameObject getPlayerHand()
    {
        // Hands out the first free plate, left before right. It activates the plate and clears
        // whatever it still held, and the caller fills it. When both plates are active, it plays
        // the hands-full feedback and returns null, so callers must handle null.
        if (!leftHandPlate.activeSelf)
        {
            leftHandPlate.SetActive(true);
            DestroyItemInside((leftHandPlate.transform));
            return leftHandPlate;
        }
        else if (!rightHandPlate.activeSelf)
        {
            rightHandPlate.SetActive(true);
            DestroyItemInside(rightHandPlate.transform);
            return rightHandPlate;
        }
        else
        {
            PlayHandsFull();
            return null;
        }
    }

    /// <summary>
    /// Checks whether both hands are occupied.
    /// </summary>
    /// <returns><c>true</c> if both hands are full.</returns>
    public static bool isPlayerHandsFull()
    {
        // Reports true only when both plates are active. It reads the static instance, so it must
        // not be called before Awake.
        if (contain.leftHandPlate.activeSelf && contain.rightHandPlate.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks whether both hands are occupied and optionally plays the hands full feedback.
    /// </summary>
    /// <returns><c>true</c> if both hands are full.</returns>
    /// <param name="ShowHandsFull">If set to <c>true</c> shows the hands full feedback.</param>
    public static bool isPlayerHandsFull(bool ShowHandsFull)
    {
        // Same test as the overload above, but it can also play the hands-full feedback. The
        // feedback plays only when both hands are full and ShowHandsFull is true.
        if (contain.leftHandPlate.activeSelf && contain.rightHandPlate.activeSelf)
        {
            if (ShowHandsFull)
            {
                contain.PlayHandsFull();
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gets the hand item.
    /// </summary>
    /// <returns>The food item on hand.</returns>
    public meFoodItem getHandItem(GameObject handObj)
    {
        // Returns the first meFoodItem under the given hand by Unity's depth-first child search.
        // It does not check whether the hand is active, and drinks or combos that also carry
        // meFoodItem are found too.
        return handObj.GetComponentInChildren<meFoodItem>();
    }
    /// <summary>
    /// Gets the left hand item.
    /// </summary>
    /// <returns>The left hand food item .</returns>
    public meFoodItem getLeftHandItem()
    {
        return leftHandPlate.GetComponentInChildren<meFoodItem>();
    }
    /// <summary>
    /// Gets the right hand item.
    /// </summary>
    /// <returns>The right hand food item .</returns>
    public meFoodItem getRightHandItem()
    {
        return rightHandPlate.GetComponentInChildren<meFoodItem>();
    }
    /// <summary>
    /// Gets the combo from left hand item
    /// </summary>
    /// <returns>The left hand combo item.</returns>
    public meComboFoodItem getLeftHandCombo()
    {
        return leftHandPlate.GetComponentInChildren<meComboFoodItem>();
    }
    
    /// <summary>
    /// Gets the combo from right hand item
    /// </summary>
    /// <returns>The right hand combo item.</returns>
    public meComboFoodItem getRightHandCombo()
    {
        return rightHandPlate.GetComponentInChildren<meComboFoodItem>();
    }
    #endregion

    /// <summary>
    /// Return the trash priority for item on hand
    /// </summary>
    /// <param name="Hand">Hand.</param>
    public int[] getItemTrashID(GameObject Hand)
    {
        // Returns a two-element array: element 0 is the TrashPriority as an int, and element 1 is
        // the coin change, which is zero or negative. The combo, drink and plain food checks run
        // in that order, so a combo is classified before any food item inside it. An inactive
        // hand, an empty hand, or a hand whose children hold none of these types gives None and 0.
        if (Hand.activeSelf && Hand.transform.childCount > 0)
        {
            if (Hand.GetComponentInChildren<meComboFoodItem>())
            {
                meComboFoodItem comboFood = Hand.GetComponentInChildren<meComboFoodItem>();
                // A combo's loss is the sum of the wastage costs of its first two components. Each
                // cost is looked up at the component's current upgrade level. For example, costs
                // of 3 and 5 give the result { ComboFood or ComboFoodNotOrdered, -8 }.
                int rawItemID = meLevelController.instance.getLevelUpgrade(comboFood.comboItem.combo[0].rawItemId)[GetItemUpgradeLevelByID(comboFood.comboItem.combo[0].rawItemId)].wastageCost;
                int rawItemID2 = meLevelController.instance.getLevelUpgrade(comboFood.comboItem.combo[1].rawItemId)[GetItemUpgradeLevelByID(comboFood.comboItem.combo[1].rawItemId)].wastageCost;
                int totalRawitemLoss = rawItemID + rawItemID2;
                return new int[] { (int)CheckifComboFoodisInOrder(Hand.GetComponentInChildren<meComboFoodItem>()), -totalRawitemLoss };
            }
            else if (Hand.GetComponentInChildren<meDrink>())
            {
                meDrink drink = Hand.GetComponentInChildren<meDrink>();
                // A special drink always trashes at the Drinks priority with no coin loss,
                // whatever the customers have ordered.
                if (drink.isSpecialDrink)
                    return new int[] { (int)TrashPriority.Drinks, 0 };
                if (meGameController.CurrentCusine == EnumCusine.Coastal)
                {
                    // In the Coastal cuisine, the drink's pid plus two is used as the raw item id
                    // for the upgrade and wastage lookup. Other cuisines charge a flat loss of 1
                    // coin.
                    int rawItemID = Hand.GetComponentInChildren<meDrink>().pid;
                    rawItemID = rawItemID + 2;
                    return new int[] { (int)CheckifDrinkisInOrder(Hand.GetComponentInChildren<meDrink>()), -meLevelController.instance.getLevelUpgrade(rawItemID)[GetItemUpgradeLevelByID(rawItemID)].wastageCost };
                }
                else
                    return new int[] { (int)CheckifDrinkisInOrder(Hand.GetComponentInChildren<meDrink>()), -1 };
            }
            else
            {
                // A plain food item's priority comes from its processing state, and its loss is
                // the wastage cost of its raw item at the current upgrade level.
                meFoodItem fdItem = Hand.GetComponentInChildren<meFoodItem>();
                if (fdItem != null)
                {
                    return new int[] { (int)GetTrashPriorityForItem(fdItem), -meLevelController.instance.getLevelUpgrade(fdItem.foodItem.rawItemId)[GetItemUpgradeLevelByID(fdItem.foodItem.rawItemId)].wastageCost };
                }
            }

        }
        return new int[] { (int)TrashPriority.None, 0 };
    }


    /// <summary>
    /// Maps the item's pTextureState to a trash priority. Only COOKED items consult other systems:
    /// a power-up wins over an order match, and a cooked item that some customer has ordered ranks
    /// high, so it is kept longer.
    /// </summary>
    public TrashPriority GetTrashPriorityForItem(meFoodItem food)
    {
        switch (food.pTextureState)
        {
            case meFoodItem.processState.BURN:
                return TrashPriority.Burnt;
            case meFoodItem.processState.CHOPPED:
                return TrashPriority.Chopped;
            case meFoodItem.processState.COOKED:
                if (checkifFoodisaPowerUp(food))
                    return TrashPriority.PowerUp;
                else if (CheckifFoodisInOrder(food))
                    return TrashPriority.CookedFood;
                else
                    return TrashPriority.CookedFoodNotOrdered;
            case meFoodItem.processState.MASALA:
                return TrashPriority.Masala;
            case meFoodItem.processState.RAW:
                return TrashPriority.Raw;
        }
        // States not covered by the switch fall back to Raw, so they are trashed early.
        return TrashPriority.Raw;
    }

    /// <summary>
    /// Finds the upgrade level for a raw item id in the current cuisine's upgrade list by linear
    /// search. An unknown id gives level 0. The result is used as an index into getLevelUpgrade
    /// arrays, so that array needs an entry at index 0.
    /// </summary>
    public int GetItemUpgradeLevelByID(int RawID)
    {
        for (int i = 0; i < meGameController.CuisineInfo.itemsUpgrade.Length; i++)
        {
            if (meGameController.CuisineInfo.itemsUpgrade[i].itemID == RawID)
                return meGameController.CuisineInfo.itemsUpgrade[i].upgradeLevel;
        }
        return 0;
    }

    #region TrashPriority
    private bool checkifFoodisaPowerUp(meFoodItem item)
    {
        if (item.isAPowerUp())
            return true;
        return false;
    }

    /// <summary>
    /// True when a waiting customer's order uses this food item id, as reported by the customer
    /// generator.
    /// </summary>
    private bool CheckifFoodisInOrder(meFoodItem food)
    {
        return meCustomerGenerator.CGenerator.isOrderAvailableForFoodItemID(food.foodItem.itemId);
    }

    /// <summary>
    /// Chooses between the ordered and not-ordered combo priorities, so an ordered combo (10) is
    /// thrown away after an unordered one (5).
    /// </summary>
    private TrashPriority CheckifComboFoodisInOrder(meComboFoodItem Combofood)
    {
        if (meCustomerGenerator.CGenerator.isOrderAvailableForComboID(Combofood.comboItem.comboID))
            return TrashPriority.ComboFood;
        else
            return TrashPriority.ComboFoodNotOrdered;
    }

    /// <summary>
    /// An ordered drink maps to DrinksOrdered (8), which is trashed after unordered drinks (3).
    /// </summary>
    private TrashPriority CheckifDrinkisInOrder(meDrink drinkItem)
    {
        if (meCustomerGenerator.CGenerator.isOrderAvailableForDrink(drinkItem.pid))
            return TrashPriority.DrinksOrdered;
        else
            return TrashPriority.Drinks;
    }
    #endregion

    #region Cooked Food 
    /// <summary>
    /// Gets the cooked item by ID.
    /// </summary>
    /// <returns>The cooked item by ID.</returns>
    /// <param name="itemID">Item ID.</param>
    public meFoodItem getCookedItemByID(int itemID)
    {
        // Returns the cooked item with the given id from an active hand, checking the left hand
        // first. Both hand items are fetched before the activity checks, and the null checks keep
        // an empty plate from throwing.
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.foodItem.itemId == itemID && leftItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.foodItem.itemId == itemID && rightItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// Gets the cooked item by item ID.
    /// </summary>
    /// <returns>The cooked item by item ID.</returns>
    /// <param name="itemID">Item ID.</param>
    public meFoodItem getCookedItemToServe(int itemID)
    {
        // Serve lookup: besides the id match, the item must have nextPID of -1. Unlike
        // getCookedItemByID, it does not look at currentFoodState.
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.foodItem.itemId == itemID && leftItem.nextPID == -1)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.foodItem.itemId == itemID && rightItem.nextPID == -1)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// Coastal serve lookup: the add-on value must also match, and burnt items are excluded. With
    /// itemID 7 and addon 2, a left item 7 with addon 1 is skipped and a matching right item is
    /// returned.
    /// </summary>
    public meFoodItem getCookedItemToServe(int itemID, int costalAddon)
    {
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.foodItem.itemId == itemID && leftItem.coastal_AddOn == costalAddon && leftItem.nextPID == -1 && leftItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.foodItem.itemId == itemID && rightItem.coastal_AddOn == costalAddon && rightItem.nextPID == -1 && rightItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            return rightItem;
        }
        return null;
    }
    #endregion

    #region Combo Food 
    /// <summary>
    /// Gets the combo item by ID.
    /// </summary>
    /// <returns>The combo item by ID.</returns>
    /// <param name="itemID">Item ID.</param>
    public meComboFoodItem getComboItemByID(int itemID)
    {
        // Finds a held combo by comboID, left hand first. A combo on an inactive plate is ignored.
        meComboFoodItem leftItem = getLeftHandCombo();
        meComboFoodItem rightItem = getRightHandCombo();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.comboItem.comboID == itemID)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.comboItem.comboID == itemID)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// Gets the combo items held in both hands.
    /// </summary>
    /// <returns>The combo items on hand.</returns>
    public List<meComboFoodItem> getComboItemFromHand()
    {
        // Collects the combos on active plates, left before right, so the list has zero, one or
        // two entries and never null.
        meComboFoodItem leftItem = getLeftHandCombo();
        meComboFoodItem rightItem = getRightHandCombo();
        List<meComboFoodItem> tItem = new List<meComboFoodItem>();

        if (leftHandPlate.activeSelf == true && leftItem != null)
        {
            tItem.Add(leftItem);
        }
        if (rightHandPlate.activeSelf == true && rightItem != null)
        {
            tItem.Add(rightItem);
        }
        return tItem;
    }
    #endregion

    #region Drink
    /// <summary>
    /// Gets the drink hand.
    /// </summary>
    /// <returns>The drink hand.</returns>
    public GameObject getDrinkHand()
    {
        // Returns the first active hand that has a meDrink anywhere under it, or null.
        if (leftHandPlate.activeSelf == true && leftHandPlate.GetComponentInChildren<meDrink>())
        {
            return leftHandPlate;
        }
        else if (rightHandPlate.activeSelf == true && rightHandPlate.GetComponentInChildren<meDrink>())
        {
            return rightHandPlate;
        }
        return null;
    }

    /// <summary>
    /// Gets the drink hands.
    /// </summary>
    /// <returns>The drink hands.</returns>
    public GameObject[] getDrinkHands()
    {
        // Slot 0 stands for the left hand and slot 1 for the right. Because of the else-if, at
        // most one slot is filled, and the right slot only when the left hand holds no drink.
        GameObject[] hands = new GameObject[2];
        if (leftHandPlate.activeSelf == true && leftHandPlate.GetComponentInChildren<meDrink>())
        {
            hands[0] = leftHandPlate;
        }
        else if (rightHandPlate.activeSelf == true && rightHandPlate.GetComponentInChildren<meDrink>())
        {
            hands[1] = rightHandPlate;
        }
        return hands;
    }

    /// <summary>
    /// Gets the drink hand with identifier.
    /// </summary>
    /// <returns>The drink hand with identifier.</returns>
    /// <param name="id">Identifier.</param>
    public GameObject getDrinkHandWithID(int id)
    {
        // Matches a drink by pid, left hand first. For the IndoChiense cuisine it then also
        // accepts a hand where any food item carries that id in _indoChinaDrinkId.
        GameObject[] hands = new GameObject[2];
        if (leftHandPlate.activeSelf == true && leftHandPlate.GetComponentInChildren<meDrink>() && leftHandPlate.GetComponentInChildren<meDrink>().pid == id)
        {
            return leftHandPlate;
        }
        else if (rightHandPlate.activeSelf == true && rightHandPlate.GetComponentInChildren<meDrink>() && rightHandPlate.GetComponentInChildren<meDrink>().pid == id)
        {
            return rightHandPlate;
        }
        // This check runs only after neither hand matched by meDrink pid, so a real drink is
        // preferred over a food item tagged with the same id.
        if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
        {
            if (leftHandPlate.activeSelf && Array.Exists(leftHandPlate.GetComponentsInChildren<meFoodItem>(), item => item._indoChinaDrinkId == id))
                return leftHandPlate;
            if (rightHandPlate.activeSelf && Array.Exists(rightHandPlate.GetComponentsInChildren<meFoodItem>(), item => item._indoChinaDrinkId == id))
                return rightHandPlate;
        }
        return null;
    }

    /// <summary>
    /// Gets the drink hand.
    /// </summary>
    /// <returns>The drink hand.</returns>
    /// <param name="handObj">Hand object.</param>
    public GameObject getDrinkHand(GameObject handObj)
    {
        // Returns the given hand itself when it is active and holds a drink; otherwise null.
        // Several getters use a null result here to skip hands that hold drinks.
        if (handObj.activeSelf == true && handObj.GetComponentInChildren<meDrink>())
        {
            return handObj;
        }
        return null;
    }

    /// <summary>
    /// Gets the drink object.
    /// </summary>
    /// <returns>The drink object.</returns>
    /// <param name="handObj">Hand object.</param>
    public GameObject getDrinkObj(GameObject handObj)
    {
        // Returns the drink's own GameObject, not the hand, so removing it leaves the plate in
        // place.
        if (handObj.activeSelf)
        {
            meDrink drink = handObj.GetComponentInChildren<meDrink>();
            if (drink != null)
                return drink.gameObject;
        }
        return null;
    }
    /// <summary>
    /// Destroies the drink.
    /// </summary>
    /// <param name="hand">Hand.</param>
    public static void DestroyDrink(GameObject hand)
    {
        // Removes the drink right away, so later child searches in the same frame no longer find
        // it. The plate is not deactivated here.
        DestroyImmediate(contain.getDrinkObj(hand));
    }
    #endregion

    #region Getting Drink And Food
    /// <summary>
    /// Gets the cooked item.
    /// </summary>
    /// <returns>The cooked item.</returns>
    public meFoodItem getCookedItem()
    {
        // Returns any cooked item from an active hand, left first, whatever its id.
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// Gets the complete cooked item.
    /// </summary>
    /// <returns>The complete cooked item.</returns>
    public meFoodItem getCompleteCookedItem()
    {
        // Like getCookedItem, but it also needs nextPID to be -1.
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.currentFoodState == meFoodItem.iStates.COOKED && leftItem.nextPID == -1)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.currentFoodState == meFoodItem.iStates.COOKED && rightItem.nextPID == -1)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// IndoChina variant of getCompleteCookedItem that also skips items whose _indoChinaDrinkId is
    /// not -1. Items tied to a drink are not returned here.
    /// </summary>
    public meFoodItem getCompleteCookedItem_IndoChina()
    {
        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf && leftItem != null && leftItem.currentFoodState == meFoodItem.iStates.COOKED && leftItem.nextPID == -1 && leftItem._indoChinaDrinkId == -1)
        {
            return leftItem;
        }
        else if (rightHandPlate.activeSelf && rightItem != null && rightItem.currentFoodState == meFoodItem.iStates.COOKED && rightItem.nextPID == -1 && rightItem._indoChinaDrinkId == -1)
        {
            return rightItem;
        }
        return null;
    }

    /// <summary>
    /// Gets the cooked item.
    /// </summary>
    /// <returns>The cooked item.</returns>
    public List<meFoodItem> getCookedItems()
    {
        // Gathers the cooked items from both active hands into a new list in left-right order. The
        // list is empty, never null, when nothing qualifies.
        var foodSelected = new List<meFoodItem>();

        meFoodItem leftItem = getLeftHandItem();
        meFoodItem rightItem = getRightHandItem();

        if (leftHandPlate.activeSelf == true && leftItem != null && leftItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            foodSelected.Add(leftItem);
        }
        if (rightHandPlate.activeSelf == true && rightItem != null && rightItem.currentFoodState == meFoodItem.iStates.COOKED)
        {
            foodSelected.Add(rightItem);
        }
        return foodSelected;
    }

    /// <summary>
    /// Gets the item hand.
    /// </summary>
    /// <returns>The item hand.</returns>
    /// <param name="itemID">Item ID.</param>
    public GameObject getItemHand(int itemID)
    {
        // Looks up the first food item under the plate components, but checks the activity of the
        // hand GameObjects. It returns the hand GameObject whose first item has the given id.
        if (leftHandPlate.activeSelf == true && leftPlate.GetComponentInChildren<meFoodItem>() != null && leftPlate.GetComponentInChildren<meFoodItem>().foodItem.itemId == itemID)
        {
            return leftHandPlate;
        }
        else if (rightHandPlate.activeSelf == true && rightPlate.GetComponentInChildren<meFoodItem>() != null && rightPlate.GetComponentInChildren<meFoodItem>().foodItem.itemId == itemID)
        {
            return rightHandPlate;
        }
        return null;
    }

    /// <summary>
    /// Gets the cooked item hand.
    /// </summary>
    /// <returns>The cooked item hand.</returns>
    /// <param name="itemID">Item ID.</param>
    public GameObject getCookedItemHand(int itemID)
    {
        // Same lookup as getItemHand(int), but the matching item must also be COOKED.
        if (leftHandPlate.activeSelf == true && leftPlate.GetComponentInChildren<meFoodItem>() != null && leftPlate.GetComponentInChildren<meFoodItem>().foodItem.itemId == itemID
            && leftPlate.GetComponentInChildren<meFoodItem>().currentFoodState == meFoodItem.iStates.COOKED)
        {
            return leftHandPlate;
        }
        else if (rightHandPlate.activeSelf == true && rightPlate.GetComponentInChildren<meFoodItem>() != null && rightPlate.GetComponentInChildren<meFoodItem>().foodItem.itemId == itemID
            && rightPlate.GetComponentInChildren<meFoodItem>().currentFoodState == meFoodItem.iStates.COOKED)
        {
            return rightHandPlate;
        }
        return null;
    }

    /// <summary>
    /// Decides whether an item can take the given process step. An uncooked item with nextPID 0 is
    /// matched on the first entry of its processIds; every other item is matched on nextPID. For
    /// example, a raw item with nextPID 0 and processIds[0] = 3 is valid for process 3, while an
    /// item with nextPID 5 is valid only for 5.
    /// </summary>
    private bool isValidItem(meFoodItem item, int processID)
    {
        if ((item.currentFoodState != meFoodItem.iStates.COOKED) && (item.nextPID == 0))
        {
            if (item.foodItem.processIds[0] == processID)
            {
                return true;
            }
        }
        else
        {
            if (item.nextPID == processID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// De select the item hand which is not selcted and  gets the item hand corrosponding to the id mentioned
    /// </summary>
    /// <returns>The item hand.</returns>
    /// <param name="itemID">Item ID.</param>
    /// <param name="isNotCooked">If set to <c>true</c> is not cooked.</param>
    public GameObject getItemHand(int itemID, bool isNotCooked, int processId)
    {
        // Picks the hand that holds the wanted item and destroys the other candidates on that
        // plate. With isNotCooked true, an item must be processable (isValidItem), uncooked and
        // unburnt. With isNotCooked false, an unburnt id match is enough. If the left hand
        // matches, the right plate is never examined.
        meFoodItem[] leftItems = leftPlate.GetComponentsInChildren<meFoodItem>();
        meFoodItem[] rightItems = rightPlate.GetComponentsInChildren<meFoodItem>();
        GameObject hand = null;
        List<GameObject> unMatchedObjLeft = null;
        List<GameObject> matchedObjLeft = null;

        if (leftHandPlate.activeSelf == true && leftItems != null)
        {
            unMatchedObjLeft = new List<GameObject>();
            matchedObjLeft = new List<GameObject>();
            for (int i = 0; i < leftItems.Length; i++)
            {
                if (isValidItem(leftItems[i], processId) && (isNotCooked) && (leftItems[i].foodItem.itemId == itemID) && (!leftItems[i].isCooked() && !leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else if ((!isNotCooked) && (leftItems[i].foodItem.itemId == itemID) && (!leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else
                {
                    unMatchedObjLeft.Add(leftItems[i].gameObject);
                }
            }
            // Runs only when at least one item matched, so matchedObjLeft[0] exists. Every
            // non-matching item on this plate is destroyed, leaving only the chosen items. A plate
            // with no match keeps all its items.
            if (unMatchedObjLeft.Count != leftItems.Length)
            {
                unMatchedObjLeft.Remove(matchedObjLeft[0]);
                ResetUnmatchedItem(unMatchedObjLeft);
            }
            // Returns the left hand before the right plate is touched, so the right hand's items
            // stay as they are.
            if (hand != null)
            {
                return leftHandPlate;
            }
        }

        // The right plate is checked only when the left hand is inactive or has no match.
        List<GameObject> unMatchedObjRight = null;
        List<GameObject> matchedObjRight = null;
        if (rightHandPlate.activeSelf == true && rightItems != null)
        {
            unMatchedObjRight = new List<GameObject>();
            matchedObjRight = new List<GameObject>();
            for (int i = 0; i < rightItems.Length; i++)
            {
                if (isValidItem(rightItems[i], processId) && (isNotCooked) && (rightItems[i].foodItem.itemId == itemID) && (!rightItems[i].isCooked() && !rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else if ((isNotCooked == false) && (rightItems[i].foodItem.itemId == itemID) && (!rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else
                {
                    unMatchedObjRight.Add(rightItems[i].gameObject);
                }
            }
            if (unMatchedObjRight.Count != rightItems.Length)
            {
                unMatchedObjRight.Remove(matchedObjRight[0]);
                ResetUnmatchedItem(unMatchedObjRight);
            }
            if (hand != null)
            {
                return rightHandPlate;
            }
        }
        return null;
    }

    /// <summary>
    /// De select the item hand which is not selcted and  gets the item hand corrosponding to the id mentioned
    /// </summary>
    /// <returns>The item hand.</returns>
    /// <param name="itemID">Item ID.</param>
    public GameObject getItemHand(int itemID, int processId)
    {
        // Selects by item id and process step (isValidItem) and excludes burnt items. Non-matching
        // items on the winning plate are destroyed in the same way as in the three-argument
        // overload.
        meFoodItem[] leftItems = leftPlate.GetComponentsInChildren<meFoodItem>();
        meFoodItem[] rightItems = rightPlate.GetComponentsInChildren<meFoodItem>();
        GameObject hand = null;
        List<GameObject> unMatchedObjLeft = null;
        List<GameObject> matchedObjLeft = null;

        if (leftHandPlate.activeSelf == true && leftItems != null)
        {
            unMatchedObjLeft = new List<GameObject>();
            matchedObjLeft = new List<GameObject>();
            for (int i = 0; i < leftItems.Length; i++)
            {
                if (isValidItem(leftItems[i], processId) && (leftItems[i].foodItem.itemId == itemID) && !leftItems[i].isBurnt())
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else
                {
                    unMatchedObjLeft.Add(leftItems[i].gameObject);
                }
            }
            if (unMatchedObjLeft.Count != leftItems.Length)
            {
                unMatchedObjLeft.Remove(matchedObjLeft[0]);
                ResetUnmatchedItem(unMatchedObjLeft);
            }
            if (hand != null)
            {
                return leftHandPlate;
            }
        }

        List<GameObject> unMatchedObjRight = null;
        List<GameObject> matchedObjRight = null;
        if (rightHandPlate.activeSelf == true && rightItems != null)
        {
            unMatchedObjRight = new List<GameObject>();
            matchedObjRight = new List<GameObject>();
            for (int i = 0; i < rightItems.Length; i++)
            {
                if (isValidItem(rightItems[i], processId) && (rightItems[i].foodItem.itemId == itemID) && !rightItems[i].isBurnt())
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else
                {
                    unMatchedObjRight.Add(rightItems[i].gameObject);
                }
            }
            if (unMatchedObjRight.Count != rightItems.Length)
            {
                unMatchedObjRight.Remove(matchedObjRight[0]);
                ResetUnmatchedItem(unMatchedObjRight);
            }
            if (hand != null)
            {
                return rightHandPlate;
            }
        }
        return null;
    }

    /// <summary>
    /// De select the item hand which is not selcted and  gets the item hand corrosponding to the id mentioned
    /// </summary>
    /// <returns>The item hand.</returns>
    /// <param name="itemID">Item ID.</param>
    /// <param name="isNotCooked">If set to <c>true</c> is not cooked.</param>
    public GameObject getItemHand(int itemID, bool isNotCooked)
    {
        // Same selection as the three-argument overload but without the process check. When
        // isNotCooked is true, cooked items are rejected; when it is false, only burnt items are.
        meFoodItem[] leftItems = leftPlate.GetComponentsInChildren<meFoodItem>();
        meFoodItem[] rightItems = rightPlate.GetComponentsInChildren<meFoodItem>();
        GameObject hand = null;
        List<GameObject> unMatchedObjLeft = null;
        List<GameObject> matchedObjLeft = null;

        if (leftHandPlate.activeSelf == true && leftItems != null)
        {
            unMatchedObjLeft = new List<GameObject>();
            matchedObjLeft = new List<GameObject>();
            for (int i = 0; i < leftItems.Length; i++)
            {
                if ((isNotCooked) && (leftItems[i].foodItem.itemId == itemID) && (!leftItems[i].isCooked() && !leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else if ((isNotCooked == false) && (leftItems[i].foodItem.itemId == itemID) && (!leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else
                {
                    unMatchedObjLeft.Add(leftItems[i].gameObject);
                }
            }
            if (unMatchedObjLeft.Count != leftItems.Length)
            {
                unMatchedObjLeft.Remove(matchedObjLeft[0]);
                ResetUnmatchedItem(unMatchedObjLeft);
            }
            if (hand != null)
            {
                return leftHandPlate;
            }
        }

        List<GameObject> unMatchedObjRight = null;
        List<GameObject> matchedObjRight = null;
        if (rightHandPlate.activeSelf == true && rightItems != null)
        {
            unMatchedObjRight = new List<GameObject>();
            matchedObjRight = new List<GameObject>();
            for (int i = 0; i < rightItems.Length; i++)
            {
                if ((isNotCooked) && (rightItems[i].foodItem.itemId == itemID) && (!rightItems[i].isCooked() && !rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else if ((isNotCooked == false) && (rightItems[i].foodItem.itemId == itemID) && (!rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else
                {
                    unMatchedObjRight.Add(rightItems[i].gameObject);
                }
            }
            if (unMatchedObjRight.Count != rightItems.Length)
            {
                unMatchedObjRight.Remove(matchedObjRight[0]);
                ResetUnmatchedItem(unMatchedObjRight);
            }
            if (hand != null)
            {
                return rightHandPlate;
            }
        }
        return null;
    }

    /// <summary>
    /// Accepts any id in the list. The process check applies only when isNotCooked is false, and
    /// when isNotCooked is true the item must be neither cooked nor burnt. An empty list matches
    /// nothing, so both plates keep their items and null is returned.
    /// </summary>
    public GameObject getItemHand(List<int> itemID, bool isNotCooked, int processID)
    {
        meFoodItem[] leftItems = leftPlate.GetComponentsInChildren<meFoodItem>();
        meFoodItem[] rightItems = rightPlate.GetComponentsInChildren<meFoodItem>();
        GameObject hand = null;
        List<GameObject> unMatchedObjLeft = null;
        List<GameObject> matchedObjLeft = null;

        if (leftHandPlate.activeSelf == true && leftItems != null)
        {
            unMatchedObjLeft = new List<GameObject>();
            matchedObjLeft = new List<GameObject>();
            for (int i = 0; i < leftItems.Length; i++)
            {
                if ((isNotCooked) && (itemID.Contains(leftItems[i].foodItem.itemId)) && (!leftItems[i].isCooked() && !leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else if ((isNotCooked == false) && (itemID.Contains(leftItems[i].foodItem.itemId)) && (isValidItem(leftItems[i], processID)) && (!leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else
                {
                    unMatchedObjLeft.Add(leftItems[i].gameObject);
                }
            }
            if (unMatchedObjLeft.Count != leftItems.Length)
            {
                unMatchedObjLeft.Remove(matchedObjLeft[0]);
                ResetUnmatchedItem(unMatchedObjLeft);
            }
            if (hand != null)
            {
                return leftHandPlate;
            }
        }

        List<GameObject> unMatchedObjRight = null;
        List<GameObject> matchedObjRight = null;
        if (rightHandPlate.activeSelf == true && rightItems != null)
        {
            unMatchedObjRight = new List<GameObject>();
            matchedObjRight = new List<GameObject>();
            for (int i = 0; i < rightItems.Length; i++)
            {
                if ((isNotCooked) && (itemID.Contains(rightItems[i].foodItem.itemId)) && (!rightItems[i].isCooked() && !rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else if ((isNotCooked == false) && (itemID.Contains(rightItems[i].foodItem.itemId)) && (isValidItem(rightItems[i], processID)) && (!rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else
                {
                    unMatchedObjRight.Add(rightItems[i].gameObject);
                }
            }
            if (unMatchedObjRight.Count != rightItems.Length)
            {
                unMatchedObjRight.Remove(matchedObjRight[0]);
                ResetUnmatchedItem(unMatchedObjRight);
            }
            if (hand != null)
            {
                return rightHandPlate;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches plate items against a template array by id, currentFoodState and pTextureState, and
    /// accepts only uncooked, unburnt items. Non-matching items on the chosen plate are destroyed.
    /// </summary>
    public GameObject getItemHand(meFoodItem[] tItem)
    {
        meFoodItem[] leftItems = leftPlate.GetComponentsInChildren<meFoodItem>();
        meFoodItem[] rightItems = rightPlate.GetComponentsInChildren<meFoodItem>();
        GameObject hand = null;
        List<GameObject> unMatchedObjLeft = null;
        List<GameObject> matchedObjLeft = null;

        if (leftHandPlate.activeSelf == true && leftItems != null)
        {
            unMatchedObjLeft = new List<GameObject>();
            matchedObjLeft = new List<GameObject>();
            for (int i = 0; i < leftItems.Length; i++)
            {
                if ((isValid(tItem, leftItems[i])) && (!leftItems[i].isCooked() && !leftItems[i].isBurnt()))
                {
                    hand = leftHandPlate;
                    matchedObjLeft.Add(leftItems[i].gameObject);
                }
                else
                {
                    unMatchedObjLeft.Add(leftItems[i].gameObject);
                }
            }
            if (unMatchedObjLeft.Count != leftItems.Length)
            {
                unMatchedObjLeft.Remove(matchedObjLeft[0]);
                ResetUnmatchedItem(unMatchedObjLeft);
            }
            if (hand != null)
            {
                return leftHandPlate;
            }
        }

        List<GameObject> unMatchedObjRight = null;
        List<GameObject> matchedObjRight = null;
        if (rightHandPlate.activeSelf == true && rightItems != null)
        {
            unMatchedObjRight = new List<GameObject>();
            matchedObjRight = new List<GameObject>();
            for (int i = 0; i < rightItems.Length; i++)
            {

                if ((isValid(tItem, rightItems[i])) && (!rightItems[i].isCooked() && !rightItems[i].isBurnt()))
                {
                    hand = rightHandPlate;
                    matchedObjRight.Add(rightItems[i].gameObject);
                }
                else
                {
                    unMatchedObjRight.Add(rightItems[i].gameObject);
                }
            }
            if (unMatchedObjRight.Count != rightItems.Length)
            {
                unMatchedObjRight.Remove(matchedObjRight[0]);
                ResetUnmatchedItem(unMatchedObjRight);
            }
            if (hand != null)
            {
                return rightHandPlate;
            }
        }

        return null;
    }

    /// <summary>
    /// True when any template has the same item id, currentFoodState and pTextureState as
    /// currentItem. An empty template array gives false.
    /// </summary>
    private bool isValid(meFoodItem[] listItem, meFoodItem currentItem)
    {
        for (int i = 0; i < listItem.Length; i++)
        {
            if ((listItem[i].foodItem.itemId == currentItem.foodItem.itemId && listItem[i].currentFoodState == currentItem.currentFoodState && listItem[i].pTextureState == currentItem.pTextureState))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the deferred Destroy, so the removed items stay children until the end of the frame,
    /// and child searches in the same frame can still find them.
    /// </summary>
    private void ResetUnmatchedItem(List<GameObject> unMatchedObject)
    {
        for (int i = 0; i < unMatchedObject.Count; i++)
        {
            Destroy(unMatchedObject[i]);
        }
    }

    /// <summary>
    /// Asks the left plate for candidates for the process step, then the right plate only when the
    /// left gave null or an empty list. Hands that hold a drink or no food item are skipped. The
    /// result may be null.
    /// </summary>
    public List<meFoodItem> getSelectedFromHand(int processID)
    {
        List<meFoodItem> tItem = null;
        if ((leftHandPlate.activeSelf))
        {
            if ((getDrinkHand(leftHandPlate) == null) && (getLeftHandItem() != null))
                tItem = leftPlate.getPossibleItemFromHand(processID);
        }
        if ((rightHandPlate.activeSelf))
        {
            // The right hand is tried only when the left hand gave no usable candidate, so the
            // left hand always takes precedence.
            if (tItem == null || tItem.Count == 0)
            {
                if ((getDrinkHand(rightHandPlate) == null) && (getRightHandItem() != null))
                    tItem = rightPlate.getPossibleItemFromHand(processID);
            }
        }
        return tItem;
    }

    /// <summary>
    /// Merges the candidates from both hands, left entries first. The result is null when neither
    /// hand gives a non-empty list, or when only the right hand qualifies and its list is empty.
    /// </summary>
    public List<meFoodItem> getItemsFromBothHands(int processID)
    {
        List<meFoodItem> tItem = null;
        if ((leftHandPlate.activeSelf) && (getDrinkHand(leftHandPlate) == null) && (getLeftHandItem() != null))
        {
            tItem = leftPlate.getPossibleItemFromHand(processID);
        }
        if ((rightHandPlate.activeSelf) && (getDrinkHand(rightHandPlate) == null) && (getRightHandItem() != null))
        {
            List<meFoodItem> tItem1 = rightPlate.getPossibleItemFromHand(processID);
            // Appends the right hand's candidates to the list the left plate returned, so that
            // list object itself is extended.
            if ((tItem1 != null) && (tItem != null) && (tItem1.Count > 0))
            {
                tItem.AddRange(tItem1);
            }

            if ((tItem1 != null) && (tItem == null) && (tItem1.Count > 0))
            {
                tItem = tItem1;
            }
        }
        return tItem;
    }

    /// <summary>
    /// gets from the selected hand.
    /// </summary>
    /// <param name="processID">Process I.</param>
    public List<meFoodItem> getItemsFromHands(int processID, GameObject handObj)
    {
        // Works on one caller-chosen hand. The plate component is read from that hand's own
        // GameObject, so the hand must carry mePlayerPlate, even though it is used only when the
        // hand is active and holds food but no drink.
        List<meFoodItem> tItem = null;
        mePlayerPlate plate = handObj.GetComponent<mePlayerPlate>();
        if ((handObj.activeSelf) && (getDrinkHand(handObj) == null) && (getHandItem(handObj) != null))
        {
            tItem = plate.getPossibleItemFromHand(processID);
        }
        return tItem;
    }

    /// <summary>
    /// Same merge as the one-argument overload, but the candidates come from
    /// getPossibleItemIncludeCooked, so cooked items can be included.
    /// </summary>
    public List<meFoodItem> getItemsFromBothHands(int processID, bool ignoreBurnOnly)
    {
        List<meFoodItem> tItem = null;
        if ((leftHandPlate.activeSelf) && (getDrinkHand(leftHandPlate) == null) && (getLeftHandItem() != null))
        {
            tItem = leftPlate.getPossibleItemIncludeCooked(processID);
        }
        if ((rightHandPlate.activeSelf) && (getDrinkHand(rightHandPlate) == null) && (getRightHandItem() != null))
        {
            List<meFoodItem> tItem1 = rightPlate.getPossibleItemIncludeCooked(processID);
            if ((tItem1 != null) && (tItem != null) && (tItem1.Count > 0))
            {
                tItem.AddRange(tItem1);
            }

            if ((tItem1 != null) && (tItem == null) && (tItem1.Count > 0))
            {
                tItem = tItem1;
            }
        }
        return tItem;
    }


    /// <summary>
    /// Filters the items with same order available as a priority over other same family items
    /// </summary>
    /// <returns>The items on priority.</returns>
    /// <param name="selectedItems">Selected items.</param>
    public List<meFoodItem> getItemsOnPriority(List<meFoodItem> selectedItems)
    {
        // Reorders the candidates so that items some customer has ordered come first, each group
        // keeping its input order. For example, [A ordered, B not, C ordered] becomes [A, C, B].
        // Null input gives null, and empty input comes back as is.
        List<meFoodItem> prioritised = new List<meFoodItem>();
        List<meFoodItem> unprioritised = new List<meFoodItem>();
        if (selectedItems == null)
        {
            return null;
        }
        foreach (meFoodItem item in selectedItems)
        {

            if (meCustomerGenerator.CGenerator.isOrderAvailableForFoodItemID(item.foodItem.itemId))
            {
                prioritised.Add(item);
            }
            else
            {
                unprioritised.Add(item);
            }
        }
        if (unprioritised.Count > 0)
            prioritised.AddRange(unprioritised);
        if (prioritised == null || prioritised.Count == 0)
        {
            return selectedItems;
        }
        return prioritised;
    }
    /// <summary>
    /// Unlike getItemsOnPriority, this keeps only the ordered combos. If none are ordered, the
    /// original list is returned unchanged. For example, [X not, Y ordered] gives [Y], and [X not]
    /// gives [X].
    /// </summary>
    public List<meComboFoodItem> getCombosOnPriority(List<meComboFoodItem> selectedCombo)
    {
        if (selectedCombo == null)
        {
            return null;
        }
        List<meComboFoodItem> prioritised = new List<meComboFoodItem>();
        foreach (meComboFoodItem item in selectedCombo)
        {

            if (meCustomerGenerator.CGenerator.isOrderAvailableForComboID(item.comboItem.comboID))
            {
                prioritised.Add(item);
            }
        }
        if (prioritised == null || prioritised.Count == 0)
        {
            return selectedCombo;
        }
        return prioritised;
    }

    /// <summary>
    /// Filters the items with same ID as a requirement, but different id as a dependency
    /// </summary>
    /// <returns>The items on priority.</returns>
    /// <param name="selectedItems">Selected items.</param>
    public List<meFoodItem> getItemsForSameFamily(List<meFoodItem> selectedItems)
    {
        List<meFoodItem> prioritised = new List<meFoodItem>();
        List<int> sameIDList = new List<int>();

        // Assumes a non-empty list, because the first element sets the reference raw id and
        // texture state. It keeps one item per itemId, the first seen, that shares both. For
        // example, raw ids [2, 2, 5] with item ids [10, 10, 11] and equal states give only the
        // first item.
        int rawID = selectedItems[0].foodItem.rawItemId;
        meFoodItem selectedItem = selectedItems[0];
        foreach (meFoodItem item in selectedItems)
        {

            if (item.foodItem.rawItemId == rawID && !sameIDList.Contains(item.foodItem.itemId) && selectedItem.pTextureState == item.pTextureState)
            {
                prioritised.Add(item);
                sameIDList.Add(item.foodItem.itemId);
            }
        }
        return prioritised;
    }

    public List<meFoodItem> getItemsForSameFamily(List<meFoodItem> selectedItems, meFoodItem stationItem)
    {
        List<meFoodItem> prioritised = new List<meFoodItem>();
        List<int> sameIDList = new List<int>();
        List<int> sameFamilyList = new List<int>();
        // The first element's raw id is the reference, so the list must be non-empty. sameIDList
        // allows each itemId only once, and sameFamilyList records the raw ids of items taken from
        // outside the station's raw id.
        int rawID = selectedItems[0].foodItem.rawItemId;
        foreach (meFoodItem item in selectedItems)
        {
            // With no station item, the method keeps the first item of each itemId that shares the
            // reference raw id, without comparing texture states.
            if (stationItem == null && item.foodItem.rawItemId == rawID && !sameIDList.Contains(item.foodItem.itemId))
            {
                prioritised.Add(item);
                sameIDList.Add(item.foodItem.itemId);
            }
            else if (stationItem != null && stationItem.foodItem.rawItemId != item.foodItem.rawItemId && !sameIDList.Contains(item.foodItem.itemId))
            {
                // For an item from a different raw family than the station item, the
                // dependentItemID values must differ. It is then accepted when it shares the
                // reference raw id, or when no family is recorded yet or its family was already
                // recorded. After the first accepted item, other raw families are rejected.
                if (stationItem.foodItem.dependentItemID != item.foodItem.dependentItemID)
                {
                    if (item.foodItem.rawItemId == rawID)
                    {
                        prioritised.Add(item);
                        sameIDList.Add(item.foodItem.itemId);
                        sameFamilyList.Add(item.foodItem.rawItemId);
                    }
                    else if (sameFamilyList.Count == 0 || sameFamilyList.Contains(item.foodItem.rawItemId))
                    {
                        prioritised.Add(item);
                        sameIDList.Add(item.foodItem.itemId);
                        sameFamilyList.Add(item.foodItem.rawItemId);
                    }
                }
            }
            else if (stationItem != null && stationItem.nextPID == 9 && stationItem.foodItem.rawItemId == item.foodItem.rawItemId && !sameIDList.Contains(item.foodItem.itemId))//Assembling from the same dish previous step was done but the item ids are difrent
            {
                // In this branch, only items from the reference family are accepted, and they are
                // also recorded in sameFamilyList.
                if (item.foodItem.rawItemId == rawID)
                {
                    prioritised.Add(item);
                    sameIDList.Add(item.foodItem.itemId);
                    sameFamilyList.Add(item.foodItem.rawItemId);
                }
            }
        }
        return prioritised;
    }

    /// <summary>
    /// True only when there are prioritised items, a station item exists, and the first prioritised
    /// item's id differs from the station's. The same id, an empty list or a null on either side
    /// gives false.
    /// </summary>
    public bool canPriorityAccepted(List<meFoodItem> afterPriority, meFoodItem onStation)
    {
        if (afterPriority != null && afterPriority.Count > 0 && onStation != null)
        {

            if (onStation.foodItem.itemId == afterPriority[0].foodItem.itemId)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Filters the items with same order available as a priority over other same family items
    /// </summary>
    /// <returns>The items on priority.</returns>
    /// <param name="selectedItems">Selected items.</param>
    public List<meFoodItem> getRawIdSortedItems(List<meFoodItem> selectedItems)
    {
        // Keeps only the items whose raw id matches an ordered item. If several ordered items have
        // different raw ids, the last one in the list wins.
        List<meFoodItem> prioritised = new List<meFoodItem>();
        int IDToPrioritize = 0;
        if (selectedItems == null)
        {
            return null;
        }
        foreach (meFoodItem item in selectedItems)
        {
            if (meCustomerGenerator.CGenerator.isOrderAvailableForFoodItemID(item.foodItem.itemId))
            {
                IDToPrioritize = item.foodItem.rawItemId;
            }
        }
        // For example, items with raw ids [2, 2, 5] where the first and third are ordered give
        // IDToPrioritize 5, so only the third item is kept.
        foreach (meFoodItem item in selectedItems)
        {
            if (item.foodItem.rawItemId == IDToPrioritize)
            {
                prioritised.Add(item);
            }
        }
        // When nothing is ordered, IDToPrioritize stays 0, and if no item has that raw id the
        // unfiltered input is returned.
        if (prioritised == null || prioritised.Count == 0)
        {
            return selectedItems;
        }
        return prioritised;
    }
    #endregion

    #region SetItems and Apply On Hand

    /// <summary>
    /// Gets all possible items.
    /// </summary>
    /// <returns>The all possible items.</returns>
    /// <param name="samplePlate">Sample plate.</param>
    /// <param name="plate">Plate.</param>
    private meFoodItem[] getAllPossibleItems(meFoodItem samplePlate, mePlayerPlate plate)
    {
        // Expands one sample item into a clone for each prepared item that its raw id can become,
        // and parents each clone under the plate. The sample is always destroyed afterward, so the
        // caller must not use it again.
        var items = new List<meFoodItem>();

        var itemsAndProcess = LevelConfigure.getItemsFromRawID(samplePlate.foodItem.rawItemId);
        // The special event cuisine skips the level-unlock filter and clones every item variant
        // for the raw id.
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            for (int i = 0; i < itemsAndProcess.Count; i++)
            {
                var nItem = Instantiate(samplePlate);
                nItem.foodItem = itemsAndProcess[i];
                nItem.transform.parent = plate.transform;
                nItem.transform.localScale = Vector3.one;
                nItem.name = itemsAndProcess[i].itemName;
                items.Add(nItem);
            }

            if (items.Count == 0)
            {
                plate.gameObject.SetActive(false);
            }
            //Destroy the sample food item.
            Destroy(samplePlate.gameObject);

            return items.ToArray();
        }

        for (int i = 0; i < itemsAndProcess.Count; i++)
        {
            // An item variant is offered when it unlocks at or below either the best level already
            // won or the level being played. For example, unlocksInLevel 4 passes with a best
            // level of 3 if the current level is 4.
            if (itemsAndProcess[i].unlocksInLevel <= meGameController.controller.iMaxLevelSuccessPlayed()
                 || itemsAndProcess[i].unlocksInLevel <= meGameController.CuisineInfo.currentLevel)
            {
                var nItem = Instantiate(samplePlate);
                nItem.foodItem = itemsAndProcess[i];
                nItem.transform.parent = plate.transform;
                nItem.transform.localScale = Vector3.one;
                nItem.name = itemsAndProcess[i].itemName;
                items.Add(nItem);
            }
        }

        // If no variant qualifies, the plate is hidden again, so the hand stays free instead of
        // showing an empty plate.
        if (items.Count == 0)
        {
            plate.gameObject.SetActive(false);
        }
        //Destroy the sample food item.
        Destroy(samplePlate.gameObject);

        return items.ToArray();
    }

    /// <summary>
    /// Combines the dishes.
    /// </summary>
    /// <returns>The dishes.</returns>
    /// <param name="comboItem">Combo item.</param>
    public GameObject CombineDishes(meComboItem comboItem)
    {
        // Takes a combo object from the level controller and assigns the combo data to it. It does
        // not put the object into a hand; the caller does that.
        GameObject nGObject = meLevelController.instance.getComboObject();
        nGObject.GetComponent<meComboFoodItem>().comboItem = comboItem;
        return nGObject;
    }

    public void CreateFoodItem(meItem itemClicked)
    {
        // The prototype raw item is created only when a hand is free. When both hands are full it
        // stays null, and only the hands-full feedback runs below.
        GameObject nGObject = null;
        if (!leftHandPlate.activeSelf || !rightHandPlate.activeSelf)
        {
            nGObject = Instantiate(meLevelController.instance.rowItemPrefab_Android);
            nGObject.GetComponent<meFoodItem>().foodItem = itemClicked;
        }

        // During the in-game tutorial, picking a raw item sends a screen event for the specific
        // tutorial that is active, and then advances the tutorial step. This happens even when
        // both hands are full.
        if (meGameController.controller.isInGameTutorial())
        {
            if (meGameController.CurrentCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 6 && UIRoot.root.tutorial.isPaneerTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_RawItemPick);
            }

            else if (meGameController.CurrentCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 8 && UIRoot.root.tutorial.isChickenTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_RawItemPick);

            }

            else if (meGameController.CurrentCusine == EnumCusine.Northen && LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 4 && UIRoot.root.tutorial.isAlooTutorial)
            {
                meAnalyticsManager.Instance.setScreenEvent(Screens.Level5_Tap_To_Pick_Aloo_Tutorial);
            }
            meTutorialHandler.onProcessComplete();
        }

        // Fills the left hand first. Activating the plate and clearing its old children before
        // building the item variants keeps old items from mixing with the new ones.
        if (!leftHandPlate.activeSelf)
        {

            leftHandPlate.SetActive(true);

            DestroyItemInside((leftHandPlate.transform));

            CreateFoodItems(nGObject.GetComponent<meFoodItem>(), leftPlate);

        }
        else if (!rightHandPlate.activeSelf)
        {
            rightHandPlate.SetActive(true);

            DestroyItemInside(rightHandPlate.transform);

            CreateFoodItems(nGObject.GetComponent<meFoodItem>(), rightPlate);
        }
        else
        {
            // Both plates are already active, so nothing is created and only the feedback plays.
            PlayHandsFull();
        }
    }

    /// <summary>
    /// Builds a free-standing food item with the fixed item id 4 and its raw sprite. It is not
    /// parented to any hand, so the caller places and later destroys it.
    /// </summary>
    public meFoodItem getUnusedFoodItems()
    {
        GameObject nGObject = Instantiate(meLevelController.instance.rowItemPrefab_Android);
        nGObject.transform.localScale = Vector3.one;
        meFoodItem mfi = nGObject.GetComponent<meFoodItem>();
        mfi.foodItem = LevelConfigure.getItemByID(4);
        SetImage(mfi);

        return mfi;
    }

    /// <summary>
    /// Builds the same kind of object as getUnusedFoodItems, with the same fixed item id and raw
    /// sprite, and also leaves placement to the caller.
    /// </summary>
    public meFoodItem getFoodItemForTapAndHod()
    {
        GameObject nGObject = Instantiate(meLevelController.instance.rowItemPrefab_Android);
        nGObject.transform.localScale = Vector3.one;
        meFoodItem mfi = nGObject.GetComponent<meFoodItem>();
        mfi.foodItem = LevelConfigure.getItemByID(4);
        SetImage(mfi);
        return mfi;
    }

    /// <summary>
    /// Turns a single raw prototype into all its available variants on the plate. Each variant gets
    /// its raw sprite, sits at z -0.5 in front of the plate, and has its Animator disabled so it
    /// starts static.
    /// </summary>
    private void CreateFoodItems(meFoodItem rawItems, mePlayerPlate plate)
    {
        meFoodItem[] items = null;
        //RawItems to prepared items.
        items = getAllPossibleItems(rawItems, plate);

        foreach (meFoodItem item in items)
        {
            SetImage(item);
            item.transform.localPosition = new Vector3(0f, 0f, -0.5f);
            item.gameObject.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// Sets the image to raw items.
    /// </summary>
    /// <param name="item">Item.</param>
    private void SetImage(meFoodItem item)
    {
        // Looks up the sprite for the item's raw texture through LevelConfigure and applies it to
        // the item's SpriteRenderer, so the item needs that component.
        Sprite nSprite = LevelConfigure.getInstance.getSpriteFromTexture(item.foodItem.getRawItemTexture());

        item.GetComponent<SpriteRenderer>().sprite = nSprite;

    }

    #endregion

    #region Dustbin

    /// <summary>
    /// Evaluates the selected items having trash priority
    /// </summary>
    private void EvaluateTrashItemSelection()
    {
        // Scores both hands, and each result carries the priority in slot 0 and the coin change in
        // slot 1.
        int[] leftItemPriority = getItemTrashID(leftHandPlate);
        int[] rightItemPriority = getItemTrashID(rightHandPlate);

        int trashPriorityIDLeft = leftItemPriority[0];
        int trashPriorityIDRight = rightItemPriority[0];

        // When both hands hold something, the lower priority value is trashed. On a tie the left
        // hand goes, except that a left CookedFood or ComboFood is never chosen here. For example,
        // left Raw (1) and right Burnt (0) trash the right hand, while left CookedFood (9) and
        // right ComboFood (10) also trash the right hand, at i = 10.
        if (trashPriorityIDLeft >= 0 && trashPriorityIDRight >= 0 && trashPriorityIDLeft != (int)TrashPriority.None && trashPriorityIDRight != (int)TrashPriority.None)
        {
            // Scans the priority values from 0 up to the number of enum names, so the first hand
            // whose value comes up is the one thrown away.
            for (int i = 0; i < Enum.GetNames(typeof(TrashPriority)).Length; i++)
            {
                if (trashPriorityIDLeft == (int)i && trashPriorityIDLeft != (int)TrashPriority.ComboFood && trashPriorityIDLeft != (int)TrashPriority.CookedFood)
                {
                    ProcessTrashAction(leftHandPlate, leftItemPriority[1]);
                    return;
                }
                else if (trashPriorityIDRight == (int)i)
                {
                    ProcessTrashAction(rightHandPlate, rightItemPriority[1]);
                    return;
                }
            }
        }
        else
        {
            // When only one hand holds something, that hand is trashed whatever its priority,
            // ordered cooked food included.
            if (trashPriorityIDLeft >= 0 && trashPriorityIDLeft != (int)TrashPriority.None)
            {
                ProcessTrashAction(leftHandPlate, leftItemPriority[1]);
                return;
            }
            else if (trashPriorityIDRight >= 0 && trashPriorityIDRight != (int)TrashPriority.None)
            {
                ProcessTrashAction(rightHandPlate, rightItemPriority[1]);
                return;
            }
        }
    }

    /// <summary>
    /// Called when [dustbin click].
    /// </summary>
    public void OnDustbinClick()
    {
        // Each dustbin click empties at most one hand, so two clicks are needed to clear both.
        EvaluateTrashItemSelection();
    }

    /// <summary>
    /// deactivates the plate of the specified id on EP
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public static void DeactivatePlate(int itemID)
    {
        // Frees the hand whose first food item has the given id, deactivating the plate but
        // leaving its children in place.
        GameObject oItem = contain.getItemHand(itemID);
        oItem.SetActive(false);
    }

    public static void DeactivateCookedPlate(int itemID)
    {
        // Frees the hand whose first food item has the id and is COOKED.
        GameObject oItem = contain.getCookedItemHand(itemID);
        oItem.SetActive(false);
    }

    /// <summary>
    /// deactivates the plate of the specified id on serve
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public static void DeactivatePlate(int itemID, bool isCombo)
    {
        // Hides the combo's parent plate before destroying the combo, because the parent must be
        // reached through the combo's transform while it still exists.
        GameObject oItem = contain.getComboItemByID(itemID).gameObject;
        oItem.transform.parent.gameObject.SetActive(false);
        DestroyImmediate(oItem);
    }

    public static void DeactivatePlates(meFoodItem fItem)
    {
        // Finds the plate that holds the given item among its parents and hides it. The children
        // stay under the hidden plate.
        mePlayerPlate pPlts = fItem.GetComponentInParent<mePlayerPlate>();
        contain.DeActivatePlayerPlates(pPlts);
    }

    private void DeActivatePlayerPlates(mePlayerPlate plate)
    {
        plate.gameObject.SetActive(false);
    }

    /// <summary>
    /// Empties and hides the plate, then books the loss. lossofCoins is zero or negative, so adding
    /// it lowers the coin score and the trash amount on the result screen.
    /// </summary>
    private void ProcessTrashAction(GameObject plate, int lossofCoins)
    {
        int itemChildCount = plate.transform.childCount;
        // DestroyImmediate removes the child at once, so childCount drops on each pass. With the
        // deferred Destroy, this loop would never end.
        while (plate.transform.childCount > 0)
        {
            DestroyImmediate(plate.transform.GetChild(0).gameObject);
        }
        plate.SetActive(false);

        // The analytics and result-screen trash counts go up by one for each emptied hand,
        // whatever the number of children or the loss.
        MeCoinCounter.IncrementCoinScore(lossofCoins);
        meAnalyticsManager.Instance.ItemTrashCount++;
        UIRoot.root.resultScreen.foodTrashCount++;
        UIRoot.root.resultScreen.foodTrashAmount += lossofCoins;

        // The trash feedback appears only when coins were actually lost, so special drinks and
        // other zero-cost discards stay silent.
        if (lossofCoins != 0)
        {
            UIFeedback.Instance.SetTrashFeedback(lossofCoins);
        }
    }
    #endregion

    /// <summary>
    /// Clears every held plate. Inactive plates are skipped because they are already treated as
    /// empty.
    /// </summary>
    public void RefreshHands()
    {
        if (leftHandPlate.activeSelf)
        {
            DestroyHandObjs(leftHandPlate);
        }
        if (rightHandPlate.activeSelf)
        {
            DestroyHandObjs(rightHandPlate);
        }
    }

    void DestroyHandObjs(GameObject plate)
    {
        // Uses DestroyImmediate so the while loop sees childCount fall, and the plate is hidden
        // only after it is empty.
        while (plate.transform.childCount > 0)
        {
            DestroyImmediate(plate.transform.GetChild(0).gameObject);
        }
        plate.SetActive(false);
    }
}
