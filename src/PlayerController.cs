using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player character, on the player prefab beside meContainer (the hands). The input calls
/// OnTap with the kitchen object tapped; the player walks to it and on arrival hands it the
/// player's hands through the object's own entry method, chosen by the component on the tapped
/// object, or else on its parent. OnPress/OnRelease pass a long press on a customer.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Player
    {
        get { return meGameController.Player; }
    }

    public Transform target;
    public bool isMove;

    // Walking speed in units per second; the fast player power-up multiplies it.
    public float speed = 5f;
    public float fastSpeedMultiplier = 1.5f;

    private bool isFast;
    private GameObject tappedObject;

    /// <summary>
    /// A new tap replaces a walk still under way.
    /// </summary>
    public void OnTap(GameObject tapped)
    {
        tappedObject = tapped;
        target = tapped.transform;
        isMove = true;
    }

    public void OnPress(GameObject pressed)
    {
        meCustomer customer = pressed.GetComponentInParent<meCustomer>();
        if (customer != null)
        {
            customer.PointerDown();
        }
    }

    public void OnRelease(GameObject pressed)
    {
        meCustomer customer = pressed.GetComponentInParent<meCustomer>();
        if (customer != null)
        {
            customer.PointerUp();
        }
    }

    public void ResetPlayer()
    {
        isMove = false;
        tappedObject = null;
        transform.localPosition = Vector3.zero;
    }

    public void ActivatePriyaPowerUp(bool activate)
    {
        isFast = activate;
    }

    void Update()
    {
        if (!isMove)
        {
            return;
        }
        // The player keeps her own depth and walks in the kitchen plane.
        Vector3 goal = new Vector3(target.position.x, target.position.y, transform.position.z);
        float step = speed * (isFast ? fastSpeedMultiplier : 1f) * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, goal, step);
        if (transform.position != goal)
        {
            return;
        }
        isMove = false;
        if (!UseObject(tappedObject) && tappedObject.transform.parent != null)
        {
            UseObject(tappedObject.transform.parent.gameObject);
        }
    }

    /// <summary>
    /// The hand items waiting for processID, ordered dishes first, all from the same hand.
    /// </summary>
    private meFoodItem[] getHeldItems(int processID)
    {
        List<meFoodItem> items = meContainer.Contain.getItemsOnPriority(meContainer.Contain.getItemsFromBothHands(processID, true));
        if (items == null || items.Count == 0)
        {
            return null;
        }
        Transform hand = items[0].transform.parent;
        return items.FindAll(item => item.transform.parent == hand).ToArray();
    }

    private bool UseObject(GameObject obj)
    {
        meContainer hands = meContainer.Contain;

        if (obj.GetComponent<meRawItemPlate>() != null)
        {
            hands.CreateFoodItem(obj.GetComponentInChildren<meFoodItem>().foodItem);
            return true;
        }
        if (obj.GetComponent<meDustbin>() != null)
        {
            obj.GetComponent<meDustbin>().ThrowItem();
            return true;
        }
        if (obj.GetComponent<meCustomerLocation>() != null)
        {
            Serve(obj.GetComponent<meCustomerLocation>(), hands);
            return true;
        }
        meDrinkStation drinkStation = obj.GetComponent<meDrinkStation>();
        if (drinkStation != null)
        {
            if (drinkStation.getItem() != null)
            {
                drinkStation.TranformItem(hands.getPlayerHand());
            }
            return true;
        }
        mePowerUpTableStation powerUpTable = obj.GetComponent<mePowerUpTableStation>();
        if (powerUpTable != null)
        {
            if (powerUpTable.isStationEnabled())
            {
                powerUpTable.TranformItem(hands.getPlayerHand());
            }
            return true;
        }
        meChatniStation chatni = obj.GetComponent<meChatniStation>();
        if (chatni != null)
        {
            // One topping a tap: a dish still lacking one first, then a combo.
            List<meFoodItem> dishes = hands.getCookedItems();
            if (dishes.Count > 0 && !chatni.alreadyHasAddon(dishes))
            {
                chatni.SetItemForAddon(dishes);
            }
            else
            {
                chatni.SetItemForAddon(hands.getComboItemFromHand());
            }
            return true;
        }
        meSaladAndRiceStation topping = obj.GetComponent<meSaladAndRiceStation>();
        if (topping != null)
        {
            List<meFoodItem> dishes = hands.getCookedItems();
            if (dishes.Count > 0 && !topping.alreadyHasAddon(dishes))
            {
                topping.SetItemForAddon(dishes);
            }
            else
            {
                topping.SetItemForAddon(hands.getComboItemFromHand());
            }
            return true;
        }
        meAutoContainer autoPot = obj.GetComponent<meAutoContainer>();
        if (autoPot != null)
        {
            // A filled pot adds its rice or noodles to the held items and hands them back.
            if (!autoPot.isEmpty)
            {
                autoPot.SetItem(getHeldItems(autoPot.processID));
            }
            return true;
        }
        meContainerBase pot = obj.GetComponent<meContainerBase>();
        if (pot != null)
        {
            if (pot.getItem() != null && !(pot is meDippingContainer && ((meDippingContainer)pot).CheckItemForCombo()))
            {
                pot.TranformItem(hands.getPlayerHand());
            }
            return true;
        }
        meStationBase station = obj.GetComponent<meStationBase>();
        if (station != null)
        {
            UseStation(station, hands);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each station takes the held items its process waits for (none to only pick up what it holds).
    /// </summary>
    private void UseStation(meStationBase station, meContainer hands)
    {
        meFoodItem[] items = getHeldItems(station.processID);
        meFoodItem item = items != null ? items[0] : null;

        if (station is meTandoor || station is meFryer)
        {
            station.PlaceItemToStation(item, false);
        }
        else if (station is meIdli || station is meSoup)
        {
            // No-burn stations.
            station.PlaceItemToStation(item, true);
        }
        else if (station is meWarming)
        {
            station.PlaceItemToStation(hands.getCookedItem(), false);
        }
        else if (station is meTawa || station is meKadhai)
        {
            station.PlaceItemToStation(items);
        }
        else if (station is meDosa || station is meAppam)
        {
            station.PlaceItemToProcessor(items != null ? new List<meFoodItem>(items) : null);
        }
        else if (station is meChopper)
        {
            ((meChopper)station).SetItemtoChop(items);
        }
        else if (station is meDipping)
        {
            ((meDipping)station).SetItemtoChop(items);
        }
        else if (station is meMasalaMix)
        {
            ((meMasalaMix)station).SetItemtoChop(items);
        }
        else if (station is meMomo)
        {
            ((meMomo)station).SetItemtoChop(items);
        }
        else if (station is meSauce)
        {
            ((meSauce)station).SetItem(items);
        }
        else if (station is meMixing)
        {
            // Mixed items go straight back to the hand; anything left on the mixer is picked up.
            if (items == null && station.getObjFromStation() != null)
            {
                station.GetComponent<meMixingStation>().SetItemForMixing(hands.getPlayerHand());
            }
            else
            {
                ((meMixing)station).SetItem(items);
            }
        }
        else if (station is meAuto)
        {
            ((meAuto)station).StartProcess();
        }
    }

    /// <summary>
    /// A tap on a table: coins left there are collected; otherwise the held dish or combo the seated
    /// customer ordered is served, then the drink.
    /// </summary>
    private void Serve(meCustomerLocation location, meContainer hands)
    {
        if (location.isCoinAvailable())
        {
            location.CollectCoin();
            return;
        }
        meCustomer customer = location.tableRefPoint.GetComponent<meSeat>().getCustomer();
        if (customer == null)
        {
            return;
        }
        location.SetLocationRef();
        location.SetItem();
        if (location.customerHasComboItem())
        {
            meComboFoodItem combo = hands.getComboItemByID(location.getComboID());
            if (combo != null)
            {
                iObjects served = new iObjects();
                served.comboItem = combo.comboItem;
                served.isComboitem = true;
                served.hasAddOn = combo.hasAddOn;
                served.coastal_AddOn = combo.coastalAddonId;
                location.ServeItemToCustomer(served, null);
            }
        }
        else if (customer.getItem() != null && !customer.IsAte)
        {
            meFoodItem dish = hands.getCookedItemToServe(location.getItemID(), customer.getCoastalAddon);
            if (dish != null)
            {
                location.ServeItemToCustomer(dish);
            }
        }
        if (customer.isCustomerWantsaDrink())
        {
            location.ServeDrinkToCustomer(hands.getDrinkHandWithID(customer.GetDrinkID()));
        }
    }
}
