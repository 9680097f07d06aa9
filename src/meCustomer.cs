/*
 * Runs one seated restaurant customer. After a start delay it shows the ordered dish and any drink
 * on the seat's table. It then counts down a patience timer shown on a slider and moves Spine
 * animations through idle, sad and angry as patience drops. Eat and Drink mark parts of the order
 * served; once every part is served the customer leaves after an eating delay and pays coins
 * scaled by remaining patience. If the timer runs out first, the customer leaves angry and frees
 * the seat. currentSeat and SetTableObjectRef must be called before the order delay ends, because
 * Order uses both.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine.Unity;

public class meCustomer : MonoBehaviour, meInterface.IReference
{

	/// <summary>
	/// Eat and Drink set Eating and Drinking. Idle comes back when their clips complete, and Paying
	/// is set when a served customer leaves. CustomerAnimation changes no mood while the state is
	/// Eating or Drinking.
	/// </summary>
	public enum CustomerState
	{
		Idle,
		Eating,
		Drinking,
		Paying
	};
	/// <summary>
	/// DisableUI and GiveCoinsToCollet cast this directly to meCustomerLocation, so any other
	/// IReference type assigned here throws InvalidCastException there.
	/// </summary>
	public meInterface.IReference locationRef;
	
	/// <summary>
	/// Passed to AssignTask.instance.CustomerServed when the customer pays.
	/// </summary>
	public int iCustomerID;
	public CustomerState customerState;

	public Effects customerVFX;

	/// <summary>
	/// maxValue is set to the starting wait time and value tracks the remaining customerWaitTime,
	/// so normalizedValue is the fraction of patience left. That fraction picks both the mood
	/// animations and the tip tier.
	/// </summary>
	public Slider cWaitingBar;

	/// <summary>
	/// The child named "InGameTimer"; it is hidden in Start and shown by Order, and stays null if
	/// the child is absent.
	/// </summary>
	private GameObject canvasObject;
	/// <summary>
	/// Taken from the seat's location by SetTableObjectRef; it stays null until that call, and most
	/// table layout methods use it.
	/// </summary>
	private TableObject tableObject;

	public CustomerAudioClips customerAudioClips;

    public SkeletonAnimation customerSkeleton;
    private AudioSource source;

    /// <summary>
    /// Handle to the CustomerAction coroutine, so KickCustomer can stop the patience countdown once
    /// the order is complete.
    /// </summary>
    private Coroutine customerCoroutine;

    [SpineAnimation]
    public string idleAnimation;
    [SpineAnimation]
    public string idleAnimationAlt;
    [SpineAnimation]
    public string idleAnimationAlt1;
    [SpineAnimation]
    public string eatAnimation;
    [SpineAnimation]
    public string eatAnimationAlt;
    [SpineAnimation]
    public string drinkAnimation;
    [SpineAnimation]
    public string happyAnimation;
    [SpineAnimation]
    public string sadAnimation;
    [SpineAnimation]
    public string sadAnimationAlt;
    [SpineAnimation]
    public string angryAnimation;
    [SpineAnimation]
    public string angryAnimationAlt;
    [SpineAnimation]
    public string angryAnimationAlt1;
    [SpineAnimation]
    public string angryAnimationAlt2;
    [SpineAnimation]
    public string angryAnimationAlt3;
    [SpineAnimation]
    public string angryLeaveAnimation;
    [SpineAnimation]
    public string orderAnimation;
    /// <summary>
    /// The Start callback appends every started clip name here, so the list grows for the
    /// customer's whole life.
    /// </summary>
    public List<string> lastAnimation;
    /// <summary>
    /// Exclusive upper bounds for Random.Range(int, int). For example, angryAltCount 4 draws 0–3,
    /// choosing angryAnimationAlt to angryAnimationAlt3; idle and eat draws handle only 0 and 1.
    /// </summary>
    public int angryAltCount;
    public int idleAltCount;
    public int eatAltCount;

    public int customerId;
    public string customerName;

    public int indroducedInLevel;

    /// <summary>
    /// Set once from the cuisine's base wait time at 66% and 33%. For example, 30 s gives 19.8 and
    /// 9.9. They are compared only when an eat or drink clip finishes.
    /// </summary>
    public float customerSadTime { get; private set; }
    public float customerAngryTime { get; private set; }

    private int itemID = 0;
    /// <summary>
    /// Set by SetTableObject. 0 makes Drink play the drink clip, and CheckForDrink maps it to a
    /// popup item.
    /// </summary>
    private int drinkID = 0;

    /// <summary>
    /// Working copy whose values are changed in place. customerOrderTime counts down to the order,
    /// and customerWaitTime is the remaining patience that boosts scale and the slider mirrors.
    /// </summary>
    public CustomerVariables cutomerValues;
    /// <summary>
    /// Indexed by cuisine in SetCustomerDataAccordingToCusine: 0 for Northern and any unlisted
    /// cuisine, 1 Southern, 2 Coastal, 3 IndoChinese.
    /// </summary>
    public CustomerVariables[] cutomerCuisineSpecificValues;

    private float sadAnimationTime;
    private float angerAnimationTime;

    /// <summary>
    /// Paid in full for a happy customer. A sad one gets half by integer division, e.g. 15 becomes
    /// 7, unless the guaranteed-tip power-up is on.
    /// </summary>
    public int customerTipPercent;

    /// <summary>
    /// The wait time captured when CustomerAction starts, after the decor boost. It caps the food
    /// and drink patience boosts.
    /// </summary>
    private float MaxWaitTime;

    private meItem itemsHolding;
    private meComboItem comboItemHolding = null;
    private bool isComboItemHolding = false;
    private meSeat cSeat;
	/// <summary>
	/// Set by Eat; together with the two drink flags it decides isCustomerOrderFilled.
	/// </summary>
	private bool isAte;
	/// <summary>
	/// Set by SetTableObject or SetDrink; true means the order includes a drink that must be
	/// served.
	/// </summary>
	private bool isCustomerAskingForDrink;
	/// <summary>
	/// Set as soon as Drink is called; once true, the drink part of the order counts as served.
	/// </summary>
	private bool isDrinkingDone;

	/// <summary>
	/// The served dish wrapper. Eat clears it, and a null sprite in SetTableObject clears it, so
	/// null means no food is pending for Drink and LongPressEvent.
	/// </summary>
	private iObjects foodObject;

    /// <summary>
    /// True between PointerDown and PointerUp; the delayed LongPressEvent opens its popup only if
    /// the press is still held.
    /// </summary>
    private bool longPressOn;
    private bool isOrderHasAddOn;

    /// <summary>
    /// Copied from the dish in SetItem; a nonzero value makes getItemSprite choose add-on textures.
    /// </summary>
    private int costal_AddOn;

    /// <summary>
    /// The name of the last clip started. Complete compares against it to count loops of a looping
    /// clip, which raises Complete on each loop without a new Start.
    /// </summary>
    string animationReference;

    /// <summary>
    /// Both stamped in Order. KickCustomer measures from the first, and Eat measures from the
    /// second for orders with no drink.
    /// </summary>
    DateTime customerServeTimeWithDrink;
    DateTime customerServeTimeWODrink;

    int loopCount;

    /// <summary>
    /// Latches so CustomerAnimation plays sad and angry at most once each. Eat and Drink clear them
    /// when they extend patience, so the moods can play again.
    /// </summary>
    bool canPlaySad;
    bool canPlayAngry;

    /// <summary>
    /// Copied from the dish's hasAddOn in SetItem(iObjects).
    /// </summary>
    public bool isOrderNeedAddOn(){
        return isOrderHasAddOn;
    }

    public int getCoastalAddon{
        get{ return costal_AddOn; }
    }

    /// <summary>
    /// Sets the dish image scale per cuisine; any cuisine not listed keeps its current scale.
    /// </summary>
    private void iOS_ScaleSet(){
        if(meGameController.CurrentCusine==EnumCusine.Northen)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.225f, 0.19f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.Southern)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.225f, 0.19f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.Coastal)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.22f, 0.22f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.IndoChiense)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.22f, 0.22f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.SpecialEventCuisine)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.22f, 0.19f, 1f);
    }
    /// <summary>
    /// Per-cuisine dish image scale used by SetTableObject; SpecialEventCuisine and other unlisted
    /// cuisines keep their current scale.
    /// </summary>
    private void Android_ScaleSet(){
        
         if(meGameController.CurrentCusine==EnumCusine.Northen)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.45f, 0.38f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.Southern)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.45f, 0.38f, 1f);
        else if(meGameController.CurrentCusine==EnumCusine.Coastal)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.44f, 0.44f, 1f );
        else if(meGameController.CurrentCusine==EnumCusine.IndoChiense)
            tableObject.itemImage.gameObject.transform.localScale = new Vector3(0.44f, 0.44f, 1f);
    }

	/// <summary>
	/// Lays out the order icons on the table. A null sprite means a drink-only order, and the drink
	/// icon comes from the kitchen controller by ID. Scaling runs first, so the IndoChinese drink
	/// branch below can override the dish scale with 0.4.
	/// </summary>
	public void SetTableObject(Sprite objectSprite, bool isDrink, int DrinkID)
	{
		// A drink-only order drops any dish reference, so Drink and the fill checks treat the
		// order as drink only.
		if (objectSprite == null) {
			foodObject = null;
			itemsHolding = null;
		
		}
        Android_ScaleSet();
		
		isCustomerAskingForDrink = isDrink;
		tableObject.drinkObject.SetActive(isDrink);
		if (isDrink)
			tableObject.drinkObject.GetComponent<SpriteRenderer> ().sprite = meSectionGeomatry.geomatry.kitchenController.getDrinkIconForID (DrinkID);
		drinkID = DrinkID;
		tableObject.itemImage.sprite = objectSprite;
        // With no dish, the drink icon takes the dish's central spot at a larger scale.
        if (objectSprite == null)
        {
            tableObject.drinkObject.transform.localPosition = new Vector3(0f, 0.01f, -0.1f);
            if(meGameController.CurrentCusine==EnumCusine.Coastal)
                tableObject.drinkObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
                tableObject.drinkObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            else
                tableObject.drinkObject.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        }
    
        // A lone dish is centred; with a drink it is shifted sideways to leave room, by +0.05 for
        // IndoChinese and −0.05 otherwise.
        if (!isDrink)
            tableObject.itemImage.transform.localPosition = new Vector3(0f, 0f, -0.01f);
        else
        {
            if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                tableObject.itemImage.transform.localPosition = new Vector3(0.05f, 0f, -0.01f);
                tableObject.itemImage.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            }
            else
                tableObject.itemImage.transform.localPosition = new Vector3(-0.05f, 0f, -0.01f);
        }
      

        // Dish plus drink: the drink shrinks into a corner, at a position that depends on the
        // cuisine.
        if (objectSprite != null && isDrink)
        {
            if(meGameController.CurrentCusine==EnumCusine.Coastal)
            {
                tableObject.drinkObject.transform.localPosition = new Vector3(0.22f, -0.15f, -0.6f);
                if(meGameController.CurrentCusine==EnumCusine.Coastal)
                    tableObject.drinkObject.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
                else
                    tableObject.drinkObject.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
            }
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                tableObject.drinkObject.transform.localPosition = new Vector3(-0.2f, -0.14f, -0.6f);
                if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
                    tableObject.drinkObject.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
                else
                    tableObject.drinkObject.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            }
            else
            {
                tableObject.drinkObject.transform.localPosition = new Vector3(0.22f, -0.07f, -0.6f);
                tableObject.drinkObject.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
            }
        }

        // Only tables with chutney objects take this path. Red marks a single dish's add-on and
        // green marks a combo's add-on.
        if (tableObject.redChatni != null)
        {
			// For a drink-only order both chutneys are hidden and the method returns, so the
			// reposition below is skipped.
			if (isDrink && objectSprite == null)
			{
				tableObject.redChatni.SetActive(false);
				tableObject.greenChatni.SetActive(false);
				return;
			}

			if (itemsHolding != null)
			{
				tableObject.redChatni.SetActive(itemsHolding.hasAddOn);
				tableObject.greenChatni.SetActive(false);
			}
			// When a combo is held it overrides the red state, so only one colour can show.
			if (comboItemHolding != null)
			{
				tableObject.redChatni.SetActive(false);
				tableObject.greenChatni.SetActive(comboItemHolding.hasAddOn);
			}
			else
				tableObject.greenChatni.SetActive(false);
            tableObject.greenChatni.transform.localPosition = new Vector3(0f, 0f, -0.18f);
			tableObject.redChatni.transform.localPosition = new Vector3(0f, 0f, -0.18f);
		}
	}

	public int GetDrinkID(){
		return drinkID;
	}

	public void DeactivateTableObject()
	{
		tableObject.Hide ();
	}


	/// <summary>
	/// 66% of the current wait time, e.g. 30 → 19.8. The result depends on when it is called,
	/// because customerWaitTime is boosted and counted down in place.
	/// </summary>
	private float getSadTime(){
		return cutomerValues.customerWaitTime * 0.66f;
	}

	private float getAngryTime(){
		return cutomerValues.customerWaitTime * 0.33f;
	}

	/// <summary>
	/// The drink icon is hidden only while the seat reports a customer.
	/// </summary>
	public void DeactivateDrinkObject(){
		meCustomer collosionCustomer = cSeat.getCustomer ();
		if (collosionCustomer != null) {
			tableObject.drinkObject.SetActive (false);
		}		
	}

	/// <summary>
	/// Order of steps: cache the audio source, hide the timer, load cuisine values, and then
	/// schedule both the order cue and the order countdown from the loaded order time.
	/// </summary>
	void Start()
	{
        source = GetComponent<AudioSource>();
        canvasObject = getCanvasObject();
		if (canvasObject != null) {
			canvasObject.SetActive (false);
		}

        SetCustomerDataAccordingToCusine();

        // The order cue fires 2 s before the order appears. For example, an order time of 5 cues
        // at 3 s, though Invoke, unlike ShowOrder, keeps running during pause.
        Invoke("ThinkForOrder", cutomerValues.customerOrderTime - 2.0f);
        StartCoroutine(ShowOrder());
        // Removed again in OnDestroy so the skeleton does not call back into a destroyed customer.
        customerSkeleton.state.Complete += CustomerSkeleton_state_Complete;
        customerSkeleton.state.Start += CustomerSkeleton_state_Start;
        lastAnimation = new List<string>();


    }

    /// <summary>
    /// Records the clip for the loop counting and the lastAnimation history.
    /// </summary>
    private void CustomerSkeleton_state_Start(Spine.TrackEntry trackEntry)
    {
        lastAnimation.Add(trackEntry.Animation.Name);
        animationReference = trackEntry.Animation.Name;

    }

    private void CustomerSkeleton_state_Complete(Spine.TrackEntry trackEntry)
    {
        // loopCount grows while completions match the most recently started clip and falls back to
        // 1 when they do not. The idle branches below switch clips once it reaches 2.
        if (animationReference == trackEntry.Animation.Name)
            loopCount++;
        else
            loopCount = 1;
        // The one-shot sad clip is followed by the looping sad variant.
        if (trackEntry.Animation.Name.Equals(sadAnimation))
        {
            customerSkeleton.state.SetAnimation(0, sadAnimationAlt, true);
        }
        // The one-shot angry clip is followed by a random non-looping variant. angryAnimation is
        // replaced by that variant, so the next PlayAngry plays it directly.
        if (trackEntry.Animation.Name.Equals(angryAnimation))
        {
            int i = 0;
            i = UnityEngine.Random.Range(0, angryAltCount);

            string angryAnimationToSet = null;
            if (i == 0)
            {
                customerSkeleton.state.SetAnimation(0, angryAnimationAlt, false);
                angryAnimationToSet = angryAnimationAlt;
            }
            if (i == 1)
            {
                customerSkeleton.state.SetAnimation(0, angryAnimationAlt1, false);
                angryAnimationToSet = angryAnimationAlt1;
            }
            if (i == 2)
            {
                customerSkeleton.state.SetAnimation(0, angryAnimationAlt2, false);
                angryAnimationToSet = angryAnimationAlt2;
            }
            if (i == 3)
            {
                customerSkeleton.state.SetAnimation(0, angryAnimationAlt3, false);
                angryAnimationToSet = angryAnimationAlt3;
            }
            angryAnimation = angryAnimationToSet;
        }
        // Once base idle has looped twice, a random idle variant starts. Each variant returns to
        // base idle after two loops, provided a variant name is set.
        if (idleAnimationAlt != string.Empty && trackEntry.Animation.Name.Equals(idleAnimation) && loopCount >= 2)
        {
            int i = 0;
            i = UnityEngine.Random.Range(0, idleAltCount);
            if (i == 0)
                customerSkeleton.state.SetAnimation(0, idleAnimationAlt, true);
            if (i == 1)
                customerSkeleton.state.SetAnimation(0, idleAnimationAlt1, true);
        }
        else if (trackEntry.Animation.Name.Equals(idleAnimationAlt) && loopCount >= 2)
        {
            customerSkeleton.state.SetAnimation(0, idleAnimation, true);
        }
        else if (trackEntry.Animation.Name.Equals(idleAnimationAlt1) && loopCount >= 2)
        {
            customerSkeleton.state.SetAnimation(0, idleAnimation, true);
        }
        // When an eating or drinking clip ends, the guest is Idle again and the pose goes back to
        // the mood that matches the remaining wait time.
        if (trackEntry.Animation.Name.Equals(drinkAnimation) ||
            trackEntry.Animation.Name.Equals(eatAnimation) ||
            trackEntry.Animation.Name.Equals(eatAnimationAlt)
            )
        {
            customerState = CustomerState.Idle;
            // With thresholds 19.8 and 9.9, 15 s left gives the sad loop, 5 s left gives the angry
            // loop, and 25 s left gives idle.
            if (cutomerValues.customerWaitTime > customerAngryTime && cutomerValues.customerWaitTime <= customerSadTime)
                customerSkeleton.state.SetAnimation(0, sadAnimationAlt, true);
            else if (cutomerValues.customerWaitTime <= customerAngryTime)
                customerSkeleton.state.SetAnimation(0, angryAnimationAlt, true);
            else
            {
                customerSkeleton.state.SetAnimation(0, idleAnimation, true);
            }
        }
    }

/// <summary>
/// Counts the order delay down each frame except while paused, then calls Order once it reaches
/// zero or below.
/// </summary>
private IEnumerator ShowOrder()
    {
        while (cutomerValues.customerOrderTime > 0)
        {
            if (meGameController.controller.gameState != meGameController.GameState.Pause)
            {
                cutomerValues.customerOrderTime -= Time.deltaTime;
            }
            yield return null;
        }
        Order();
    }

    void OnDestroy()
    {
        customerSkeleton.state.Complete -= CustomerSkeleton_state_Complete;
        customerSkeleton.state.Start -= CustomerSkeleton_state_Start;
    }

    /// <summary>
    /// Plays the order sound and a one-shot order clip; Order later switches to looping idle.
    /// </summary>
    private void ThinkForOrder()
    {
        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.orderClip, false);
        customerSkeleton.state.SetAnimation(0, orderAnimation, false);
    }

	/// <summary>
	/// Needs currentSeat to be set first, since it reads the seat's location.
	/// </summary>
	public void SetTableObjectRef()
	{
        tableObject = cSeat.location.tableObject;
	}

	public int currentItemId{
		get{
			return itemID;
		}
	}

	public meSeat currentSeat
	{
		set
		{
			cSeat = value;
		}
	}
   
    /// <summary>
    /// Makes the order visible and starts patience. The decor boost is added before CustomerAction
    /// captures MaxWaitTime, so boosts can refill up to it; for example, 30 s with a 20% upgrade
    /// becomes 36 s.
    /// </summary>
    private void Order()
    {
        customerServeTimeWithDrink = DateTime.Now;
        customerServeTimeWODrink = DateTime.Now;

        if (canvasObject != null)
        {
            canvasObject.SetActive(true);
        }
        customerSkeleton.state.SetAnimation(0, idleAnimation, true);
        customerState = CustomerState.Idle;
        tableObject.Show();
        tableObject.itemImage.gameObject.SetActive(true);
        cutomerValues.customerWaitTime += cutomerValues.customerWaitTime * (meCustomerGenerator.CGenerator.decorUpgradePercent * 0.01f);
		customerCoroutine = StartCoroutine(CustomerAction());
        meCustomerGenerator.CGenerator.TotalCustomersApper++;
        // Turns on the location's collider for the waiting phase; CustomerAction turns it off when
        // the customer times out.
        cSeat.location.LocationCollider(true);
    }



	/// <summary>
	/// Transform.Find with a plain name searches only direct children.
	/// </summary>
	GameObject getCanvasObject(){
		Transform objectTransform = gameObject.transform.Find ("InGameTimer");
		if (objectTransform != null) {
			return objectTransform.gameObject;
		}
		return null;
	}


	public void SetLocationReference(meInterface.IReference lRef){
		locationRef = lRef;
	}

	/// <summary>
	/// Sets only the dish, leaving the add-on, combo and coastal fields unchanged.
	/// </summary>
	public void SetItem (meItem item)
	{
		itemsHolding = item;
	}
	/// <summary>
	/// Null is ignored. A combo goes through the IsComboItemHolding setter, which extends patience.
	/// Start reloads customerWaitTime, so that extension only lasts if this runs after Start.
	/// </summary>
	public void SetItem (iObjects item)
	{
		if (item == null) {
			return;
		}
		foodObject = item;
		if (item.isComboitem) {
			comboItemHolding = item.comboItem;
			IsComboItemHolding = true;
			isOrderHasAddOn = item.comboItem.hasAddOn;
		} else{
			itemsHolding = item.item;
			isOrderHasAddOn = item.item.hasAddOn;
		}
		costal_AddOn = foodObject.coastal_AddOn;
    }

	public bool IsComboItemHolding
	{
		get{ return isComboItemHolding; }
        set
        {
            isComboItemHolding = value;
            // Adds half of the current wait on every set, e.g. 30 → 45, even when the value
            // assigned is false.
            cutomerValues.customerWaitTime += cutomerValues.customerWaitTime / 2;
        }
    }

	/// <summary>
	/// Returns the drink ID only when no single dish is held and a drink was requested; otherwise
	/// −1. A combo with a drink returns the ID, because combos leave itemsHolding null.
	/// </summary>
	public int GetDrink()
	{
		if (itemsHolding != null)
			return -1;
		else if(isCustomerAskingForDrink)
			return drinkID;
		else
			return -1;
	}

	public meItem getItem(){
		return itemsHolding;
	}

	public iObjects getItemObject(){
		return foodObject;
	}

	/// <summary>
	/// Marks the drink served. It sends the customer off if the food is already eaten or none was
	/// ordered; otherwise it extends patience and rearms the moods. It then plays the drink clip
	/// for drink ID 0 or a random eat clip otherwise, and that clip's completion restores Idle.
	/// </summary>
	public void Drink()
	{		
		if (UIRoot.root.tutorial.isLassiTutorial) {
			meAnalyticsManager.Instance.setScreenEvent (Screens.Tutorial_Tap_to_Serve_Lassi);
		}

		meAudioController.Instance.PlayLocationAudio (source, customerAudioClips.drinkClip, false);

		customerState = CustomerState.Drinking;
		isDrinkingDone = true;


		DeactivateDrinkObject ();
        // Eat clears foodObject, so after eating a single dish the second branch matches, and
        // after a combo the third does.
        if (foodObject != null && isAte )
        {
            KickCustomer();
        }
        else if(itemsHolding != null && isAte)
        {
            KickCustomer();
        }
        else if (foodObject == null && itemsHolding == null)
        {
            KickCustomer();
        }
        else
        {
            IncreaseTimeforDrink();
            canPlaySad = false;
            canPlayAngry = false;
        }
        float cWaitingBarPercentage = (float)System.Math.Round(cWaitingBar.normalizedValue, 2);
        if (GetDrinkID() == 0)
        {
            customerSkeleton.state.SetAnimation(0, drinkAnimation, false);
        }
        else
        {
            int i = 0;
            i = UnityEngine.Random.Range(0, eatAltCount);
            if (i == 0)
                customerSkeleton.state.SetAnimation(0, eatAnimation, false);
            if (i == 1)
                customerSkeleton.state.SetAnimation(0, eatAnimationAlt, false);
        }
    }

    /// <summary>
    /// Ends the wait. It logs the serve time, hides the table and bar, and schedules Disappear
    /// after the eating time. Stopping CustomerAction keeps the timeout branch from firing.
    /// </summary>
    private void KickCustomer()
    {
        TimeSpan customerServeDeltaTime  =   System.DateTime.Now - customerServeTimeWithDrink;
        meCustomerGenerator.CGenerator.customerServeTimeDeltaWithDrink.Add(customerServeDeltaTime.Seconds);

        DisableUI();
        Invoke("Disappear", cutomerValues.customerEatingTime);
        customerVFX.PlayHappyEffect();
        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.exitClip, false);
        if (customerCoroutine != null)
        {
            StopCoroutine(customerCoroutine);
        }
    }

    /// <summary>
    /// Counts the delay down only in game and outside the trash tutorial, then invokes the named
    /// method once; the loop keeps yielding afterwards.
    /// </summary>
    private IEnumerator WaitAndExecute(float delay, string functionName)
    {
        bool executedOnce = false;
        while (true)
        {
			if (!UIRoot.root.tutorial.isTrashTutorial && !executedOnce && meGameController.controller.gameState == meGameController.GameState.InGame)
            {
                if (delay > 0f)
                {
                    delay -= Time.deltaTime;
                }
                else
                {
                    if(customerState != CustomerState.Drinking || customerState != CustomerState.Eating)
                    {
                        executedOnce = true;
                        Invoke(functionName, 0f);
                    }
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Runs every frame next to CustomerAction. It plays sad when the rounded bar fraction is
    /// strictly between 0.33 and 0.66, and angry when it is strictly between 0 and 0.33. For
    /// example, 0.5 plays sad, 0.2 plays angry, and exactly 0.33 plays nothing.
    /// </summary>
    private IEnumerator CustomerAnimation()
    {
        while (true)
        {
            if (!UIRoot.root.tutorial.isTrashTutorial && meGameController.controller.gameState == meGameController.GameState.InGame)
            {
                float cWaitingBarPercentage = (float)System.Math.Round(cWaitingBar.normalizedValue, 2);
                if (customerState != CustomerState.Drinking && customerState != CustomerState.Eating)
                {
                    if (cWaitingBarPercentage > 0.33f && cWaitingBarPercentage < 0.66f && !canPlaySad)
                    {
                        PlaySad();
                        canPlaySad = true;
                    }
                    else if (cWaitingBarPercentage > 0.00f && cWaitingBarPercentage < 0.33f && !canPlayAngry)
                    {
                        PlayAngry();
                        canPlayAngry = true;
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Starts the bar at full patience and counts it down only in game and outside the trash
    /// tutorial. On expiry with an unfilled order the customer leaves angry. If the order is
    /// already filled at zero, the loop just keeps yielding.
    /// </summary>
    private IEnumerator CustomerAction()
    {
        MaxWaitTime = cutomerValues.customerWaitTime;
        cWaitingBar.maxValue = cutomerValues.customerWaitTime;
        cWaitingBar.value = cutomerValues.customerWaitTime;

        sadAnimationTime = getSadTime();
        cutomerValues.customerAngerTime = getAngryTime();



        StartCoroutine(CustomerAnimation());

        while (true)
        {
            if (!UIRoot.root.tutorial.isTrashTutorial && meGameController.controller.gameState == meGameController.GameState.InGame)
            {
                if (!cWaitingBar.gameObject.activeSelf) {
                    cWaitingBar.gameObject.SetActive (true);
                }

                if (cutomerValues.customerWaitTime > 0)
                {
                    cutomerValues.customerWaitTime-=Time.deltaTime;
                    cWaitingBar.value = cutomerValues.customerWaitTime;
                }
                else
                {
                    if (!isCustomerOrderFilled())
                    {
                        // Leaving starts here. The analytics call, the collider switch-off, the
                        // angry exit clip and the sound follow in the same frame, and break ends
                        // the coroutine.
                        DisappearWithoutEating();
                        reportCustomerLeftAnalytics();
                        cSeat.location.LocationCollider(false);
                        customerSkeleton.state.SetAnimation(0, angryLeaveAnimation, false);
                        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.exitClip, false);
                        break;
                    }

                }
            }
            else if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame) {
                if (cWaitingBar.gameObject.activeSelf) {
                    cWaitingBar.gameObject.SetActive (false);
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// One-shot clip; the Complete handler follows it with the looping sad variant.
    /// </summary>
    private void PlaySad()
    {
        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.sadClip, false);
        SetAnimation(sadAnimation, false);
    }

    /// <summary>
    /// Besides the effect and sound, this flags the generator that a customer went angry.
    /// </summary>
    private void PlayAngry()
    {
        customerVFX.angryEffect.SetActive(true);
        customerVFX.angryEffect.GetComponent<ParticleSystem>().Play();
        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.angryClip, false);
        SetAnimation(angryAnimation, false);
        meCustomerGenerator.CGenerator.customerGoneAngry = true;
    }


    private void PlayHappyAnimation()
    {
        customerSkeleton.state.SetAnimation(0, happyAnimation, false);
    }

    private void SetAnimation(string animation, bool isLooping)
    {
        customerSkeleton.state.SetAnimation(0, animation, isLooping);
    }

	/// <summary>
	/// True at 2 s or less, including after the timer has expired.
	/// </summary>
	public bool isLastTwoSeconds(){
		if (cutomerValues.customerWaitTime <= 2)
			return true;
		else
			return false;
	}
	
    /// <summary>
    /// Marks the food eaten and hides the dish. The customer leaves now unless a requested drink is
    /// still pending, in which case patience is extended and the drink icon is re-centred as for a
    /// drink-only order.
    /// </summary>
    public void Eat()
    {
        meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.eatingClip, false);

        int i = 0;
        i = UnityEngine.Random.Range(0, eatAltCount);
        if (i == 0)
            customerSkeleton.state.SetAnimation(0, eatAnimation, false);
        if (i == 1)
            customerSkeleton.state.SetAnimation(0, eatAnimationAlt, false);
        customerState = CustomerState.Eating;
        customerVFX.angryEffect.SetActive(false);
        tableObject.itemImage.gameObject.SetActive(false);
        isAte = true;
        foodObject = null;

        // && binds tighter than ||, so this reads (drink requested and done) or no drink
        // requested.
        if (isCustomerAskingForDrink && isDrinkingDone || !isCustomerAskingForDrink)
        {
            KickCustomer();
            if (isCustomerAskingForDrink == false)
            {
                TimeSpan customerServeDeltaTime = System.DateTime.Now - customerServeTimeWODrink;
                meCustomerGenerator.CGenerator.customerServeTimeDeltaWODrink.Add(customerServeDeltaTime.Seconds);
            }
        }

        else if (isCustomerAskingForDrink)
        {
            // Waiting for the drink: the moods are rearmed and patience is boosted, capped at
            // MaxWaitTime.
            canPlaySad = false;
            canPlayAngry = false;
            IncreaseTimeforFoodItem(); 

            tableObject.drinkObject.transform.localPosition = new Vector3(0f, 0.01f, -0.1f);
            if (meGameController.CurrentCusine == EnumCusine.Coastal)
                tableObject.drinkObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
                tableObject.drinkObject.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            else
                tableObject.drinkObject.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
			if (meGameController.CurrentCusine == EnumCusine.Southern) {
				tableObject.redChatni.SetActive (false);
				tableObject.greenChatni.SetActive (false);
			}
        }
        // Eating at Coastal level 8 or 9 marks the matching tutorial flag on CuisineInfo as
        // finished.
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
        {
            if (meGameController.CuisineInfo.currentLevel == 8)
                meGameController.CuisineInfo.isSaladTutorialFinished = true;
            if (meGameController.CuisineInfo.currentLevel == 9)
                meGameController.CuisineInfo.isRiceTutorialFinished = true;
        }
    }

    private void DisableUI()
    {
        meCustomerLocation cLocation = (meCustomerLocation)locationRef;

        DeactivateTableObject();

        // Hides the slider's parent, so the whole timer display disappears.
        cWaitingBar.gameObject.transform.parent.gameObject.SetActive(false);
    }



    private void DisappearWithoutEating()
    {
        StartCoroutine(OutAndDissappear());
    }

    private void Disappear()
    {
        PlayHappyAnimation();
        StartCoroutine(OutAndDissappear());
    }

    /// <summary>
    /// Exit sequence on scaled time: after 0.3 s the table is hidden, after 0.1 s more the exit
    /// effect plays and the customer pays or frees the seat, and after 0.5 s more the object is
    /// destroyed.
    /// </summary>
    IEnumerator OutAndDissappear()
    {
		yield return new WaitForSeconds (0.3f);
		DeactivateTableObject ();
        yield return new WaitForSeconds(0.1f);
        PlayOutVFX();
        // The paid path leaves freeing the seat to GiveCoinsToCollet, which frees it only in its
        // no-location case.
        if (isCustomerOrderFilled())
        {
            customerState = CustomerState.Paying;
            AssignTask.instance.CustomerServed(iCustomerID);
            GiveCoinsToCollet();
        }
        else
        {
            cSeat.isSeatAvailable = true;
            cSeat.SetCustomer(null);
            Events.onCustomerDisappear.Invoke();
        }
        yield return new WaitForSeconds(0.5f);
        DistroyObj();
    }

    private void PlayOutVFX()
    {
        customerVFX.outEffect.SetActive(true);
    }

    /// <summary>
    /// Removed from the generator's active list first, then destroyed in the same frame with
    /// DestroyImmediate.
    /// </summary>
    private void DistroyObj()
    {
        meCustomerGenerator.RemoveActiveCustomer(gameObject);
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Texture choice, in order: combo with an add-on, plain combo, a single dish with a dependent
    /// item, a coastal add-on by item ID, and finally the cooked texture. The add-on branches read
    /// foodObject, and the single-dish branches need itemsHolding to be set.
    /// </summary>
    public Sprite getItemSprite()
    {
        if (isComboItemHolding)
        {
                if (costal_AddOn != 0)
                    return LevelConfigure.getInstance.getSpriteFromTexture(foodObject.comboItem.comboTextureWithAdOns);
                else
                    return LevelConfigure.getInstance.getSpriteFromTexture(comboItemHolding.comboTexture);
        }
        else
        {
            if (itemsHolding.dependentItemID != -1)
            {
                return LevelConfigure.getInstance.getSpriteFromTexture(itemsHolding.dependentTexture);
            }
            else
            {
                if (costal_AddOn != 0)
                    return LevelConfigure.getInstance.getSpriteFromTexture(meCoastalAdons.instance.getCostalAdonTexture(foodObject.item.itemId, costal_AddOn));
                else
                    return LevelConfigure.getInstance.getSpriteFromTexture(itemsHolding.getCookedTexture());
            }
        }
    }

	public void SetDrink(bool active){
		isCustomerAskingForDrink = active;
	}

	/// <summary>
	/// A pending drink always makes this false; a served drink-only order is true; in every other
	/// case it follows isAte. For example, food plus drink with only the food eaten gives false.
	/// </summary>
	public bool isCustomerOrderFilled(){
		
			if (isCustomerAskingForDrink && !isDrinkingDone)
			{
				return false;
			}

			if (comboItemHolding == null && itemsHolding == null && isCustomerAskingForDrink && isDrinkingDone)
			{
				return true;
			}
			else
			{
				return isAte;
			}
	}

	public bool isCustomerAte
	{
		// Also true when no single dish is held, as for drink-only or combo orders.
		get{ return isAte || itemsHolding == null; }
	}

    public bool IsAte
    {
        get
        {
            return isAte;
        }
    }

	/// <summary>
	/// Pays by the remaining patience fraction. Above 0.66 the customer is happy and gets the full
	/// tip. Above 0.33 the customer is sad and gets half the tip unless guaranteed. Otherwise the
	/// customer is angry and gets nothing unless the guarantee applies, or, with no location,
	/// simply frees the seat. For example, 20 of 30 gives 0.667, which is happy.
	/// </summary>
	public void GiveCoinsToCollet(){
		meCustomerLocation cLocation = (meCustomerLocation)locationRef;
		
		meCustomerGenerator.CGenerator.TotalServedCustomers++;
		
		meAudioController.Instance.PlayLocationAudio(source, customerAudioClips.payClip, false);
		
		float cWaitingBarPercentage = cWaitingBar.value / cWaitingBar.maxValue;
		if (cWaitingBarPercentage > 0.66f)
		{
			cLocation.ActivateCoin(0, true);
			cLocation.EnableCoins(true, customerTipPercent);
			meCustomerGenerator.CGenerator.TotalServedCustomersWithHighPations++;
			reportCustomerServeAnalytics ("Happy");
		}
		else if (cWaitingBarPercentage > 0.33f)
		{
			cLocation.ActivateCoin(1, true);
			if (mePowerUpController.getInstance.isGurantedTip)
				cLocation.EnableCoins(true, customerTipPercent);
			else
				cLocation.EnableCoins(true, customerTipPercent/2);
			meCustomerGenerator.CGenerator.TotalServedCustomersWithMedPations++;
			reportCustomerServeAnalytics ("Sad");
		}
		else if (cLocation == null)
		{
			cSeat.isSeatAvailable = true;
			cSeat.SetCustomer(null);
			Events.onCustomerDisappear.Invoke();
			Invoke("DistroyObj", 0.5f);
			return;
		} else{
			if (mePowerUpController.getInstance.isGurantedTip)
			{
				cLocation.ActivateCoin(1, true);
				cLocation.EnableCoins(true, customerTipPercent);
				reportCustomerServeAnalytics ("Angry");
			}
			else
			{
				cLocation.ActivateCoin(2, true);
				cLocation.EnableCoins(false, 0);
				reportCustomerServeAnalytics ("Angry");
			}
		}
	}


	public bool isCustomerWantsaDrink(){
		if(isCustomerAskingForDrink && !isDrinkingDone)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

    /// <summary>
    /// Multiplies the remaining wait by the generator's food factor and clamps it to MaxWaitTime.
    /// For example, 10 s times 1.5 gives 15, capped to 12 if that is the maximum.
    /// </summary>
    private void IncreaseTimeforFoodItem()
    {

        cutomerValues.customerWaitTime = cutomerValues.customerWaitTime * (meCustomerGenerator.CGenerator.food_CustomerTimeBoostPercentage);

        if (MaxWaitTime < cutomerValues.customerWaitTime)
            cutomerValues.customerWaitTime = MaxWaitTime;
    }

    /// <summary>
    /// Same as the food boost, but with the drink multiplier, and also clamped to MaxWaitTime.
    /// </summary>
    private void IncreaseTimeforDrink()
    {
        cutomerValues.customerWaitTime *= meCustomerGenerator.CGenerator.drink_CustomerTimeBoostMultiplier;
       
        if (MaxWaitTime < cutomerValues.customerWaitTime)
            cutomerValues.customerWaitTime = MaxWaitTime;
    }

    #region LongPressFood

    /// <summary>
    /// Only the pending long press is cancelled; a scheduled Disappear or ThinkForOrder stays.
    /// </summary>
    public void PointerUp()
    {
        longPressOn = false;
        CancelInvoke("LongPressEvent");
		// In the Northern level 3 tap-and-hold tutorial, releasing also stops the tutorial
		// progress bar.
		if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame && meGameController.CurrentCusine == EnumCusine.Northen && meGameController.CuisineInfo.currentLevel == 3) {
			TapAndHoldProgressBar.instance.StopPregressBar ();
		}
    }

    /// <summary>
    /// Schedules LongPressEvent 0.5 s after the press; PointerUp cancels it if the press ends
    /// sooner.
    /// </summary>
    public void PointerDown()
    {
        longPressOn = true;
        Invoke("LongPressEvent", 0.5f);

		if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame && meGameController.CurrentCusine == EnumCusine.Northen && meGameController.CuisineInfo.currentLevel == 3) {
			UIRoot.root.tutorial.tapAndHoldSlider.SetActive (true);
			TapAndHoldProgressBar.instance.StartProgressBar ();
		}
    }

    /// <summary>
    /// In tutorials only Northern level 3 continues. While the tutorial slider is shown and not
    /// past 0.9, the check re-runs every 0.5 s until it fills or the press is released. With no
    /// food pending it shows drink info instead.
    /// </summary>
    private void LongPressEvent()
    {
		if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame) {
			if (meGameController.CurrentCusine != EnumCusine.Northen || meGameController.CuisineInfo.currentLevel != 3) {
				return;
			}
		}

		if (UIRoot.root.tutorial.tapAndHoldSlider.activeSelf) {
			if (TapAndHoldProgressBar.instance.TSlider.value > 0.9f) {
				
			} else {
				Invoke ("LongPressEvent", 0.5f);
				return;
			}
		}

        if (foodObject==null)
        {
            if(isCustomerAskingForDrink)
                CheckForDrink();
            return;
        }
        // The food popup opens only if the press is still held and no popup is already open; it
        // also counts toward the read-recipe daily task.
        if (longPressOn && !UIRoot.root.popups.foodProcess.root.activeSelf)
        {
            if (UIRoot.root == null)
            {
                return;
            }

            if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame) {
				TutorialController.Instance.hideTapAndHoldTutorial ();
			}

			AssignTask.instance.checkDailyTask (DailyTaskName.readRecipe, 1);

			Debug.Log ("longpress show food");

			UIRoot.root.popups.foodProcess.ShowFood(this.foodObject);
	    }
    }

    /// <summary>
    /// Drink info exists only for Coastal and IndoChinese and never in tutorials. Each drink ID
    /// maps to a fixed item ID that is wrapped in a new iObjects for the popup; unmapped IDs show
    /// nothing.
    /// </summary>
    private void CheckForDrink()
    {
        if (meGameController.CurrentCusine != EnumCusine.Coastal && meGameController.CurrentCusine != EnumCusine.IndoChiense)
            return;
		if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame) {
			return;
		}

		if (longPressOn && !UIRoot.root.popups.foodProcess.root.activeSelf)
        {
            if (UIRoot.root == null)
            {
                return;
            }
            iObjects itemToDisplay =new iObjects();
            
            if(meGameController.CurrentCusine == EnumCusine.Coastal)
            {
                if(drinkID==0)
                {
                    itemToDisplay.item= LevelConfigure.getItemByID(3);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }
                else if(drinkID==1)
                {
                    itemToDisplay.item= LevelConfigure.getItemByID(2);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }
            }
            if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                if (drinkID == 0)
                {
                    itemToDisplay.item = LevelConfigure.getItemByID(19);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }
                else if(drinkID==1)
                {
                    itemToDisplay.item = LevelConfigure.getItemByID(20);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }
                if (drinkID == 2)
                {
                    itemToDisplay.item = LevelConfigure.getItemByID(21);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }
                else if (drinkID == 3)
                {
                    itemToDisplay.item = LevelConfigure.getItemByID(22);
                    UIRoot.root.popups.foodProcess.ShowFood(itemToDisplay);
                }

            }
            
        }
    }

    #endregion

    #region User Analytics
	/// <summary>
	/// Reported only for levels 1–3 during normal play, with the level number and the cuisine's
	/// enum value sent as strings.
	/// </summary>
	private void reportCustomerServeAnalytics(string patience){
		if (LevelConfigure.getInstance.currentLevel.levelNumber <= 3 && meGameController.controller.gameState == meGameController.GameState.InGame) {
			meAnalyticsManager.Instance.setCustomer_Served (string.Empty + LevelConfigure.getInstance.currentLevel.levelNumber, string.Empty + (int)meGameController.CurrentCusine, patience);
		}
	}

	/// <summary>
	/// Labels the missed order as the combo name, the single dish name, "Drink", or "Special Item",
	/// then sends it through the same event as a served customer.
	/// </summary>
	private void reportCustomerLeftAnalytics(){
		string customerRequest = null;
		if (foodObject != null && foodObject.comboItem != null) {
			customerRequest = foodObject.comboItem.comboItemName;
		} else if (itemsHolding != null) {
			customerRequest = itemsHolding.itemName;
		} else if (itemsHolding == null && isCustomerAskingForDrink) {
			customerRequest = "Drink";
		} else {
			customerRequest = "Special Item";
		}
		if (LevelConfigure.getInstance.currentLevel.levelNumber <= 3 && meGameController.controller.gameState == meGameController.GameState.InGame) {
			meAnalyticsManager.Instance.setCustomer_Served (string.Empty + LevelConfigure.getInstance.currentLevel.levelNumber, string.Empty + (int)meGameController.CurrentCusine, customerRequest);
		}
	}
    #endregion

    /// <summary>
    /// Copies the four timing values for the current cuisine into the working values, then derives
    /// the sad and angry thresholds from the base wait time, before any boost is applied.
    /// </summary>
    private void SetCustomerDataAccordingToCusine()
    {
        int i = 0;
        if (meGameController.CurrentCusine == EnumCusine.Southern)
            i = 1;
        if (meGameController.CurrentCusine == EnumCusine.Coastal)
            i = 2;
        if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            i = 3;
        cutomerValues.customerAngerTime = cutomerCuisineSpecificValues[i].customerAngerTime;
        cutomerValues.customerEatingTime = cutomerCuisineSpecificValues[i].customerEatingTime;
        cutomerValues.customerWaitTime = cutomerCuisineSpecificValues[i].customerWaitTime;
        cutomerValues.customerOrderTime = cutomerCuisineSpecificValues[i].customerOrderTime;        
        customerSadTime = getSadTime();
        customerAngryTime = getAngryTime();
    }
}
