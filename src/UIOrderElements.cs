/*
 * Draws an order's recipe as rows of sprites: an Initial row running from the raw item through its
 * process steps to the cooked result and, when the item has a dependent item, a Dependent row for
 * that item's steps and a Combined row for the steps after the two chains meet. SetProcess is the
 * entry point; it fills Initial, then hands off to SetDependentItem, which calls SetFinalOutCome.
 * ItemInput, stored by SetProcess, is read later by SetFinalOutCome and setCoastalTopping, so
 * SetProcess must run before either. Positions are read after short real-time delays through
 * InvokeRealTime.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIOrderElements : MonoBehaviour
{
    public UIProcess Initial;
    public UIProcess Dependent;
    public UIProcess Combined;

    public GameObject ArrowTop;
    public GameObject ArrowDown;

    public Sprite spArrow;
    public Sprite spEqual;

    private string ItemName;
    /// <summary>
    /// Item last passed to SetProcess; the other methods read its process list from here.
    /// </summary>
    private meItem ItemInput;
    private bool isHavingDependent;
    public GameObject chatniDependent;
    public GameObject ChatniDirect;

    public GameObject Combinedroot;

    public GameObject[] coastalAddonObject;

    /// <summary>
    /// Chooses which value GetCenterPoint writes: Order1Diff when 1, Order2Diff for any other
    /// value.
    /// </summary>
    public int id;
    /// <summary>
    /// Turns on.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void TurnOn(bool isActive)
    {
        Initial.root.SetActive(isActive);
        Dependent.root.SetActive(isActive);
        Combined.root.SetActive(isActive);
    }


    /// <summary>
    /// Calls a method on this GameObject by name after delay seconds of unscaled time, so it still
    /// fires while Time.timeScale is 0; the strings passed in must be kept in step if
    /// GetCenterPoint or SetPositions is renamed.
    /// </summary>
    public void InvokeRealTime(string functionName,float delay)    // function and delay to wait for
    {
        StartCoroutine(InvokeRealTimeHelper(functionName, delay));
    }
    IEnumerator InvokeRealTimeHelper(string functionName, float delay)
    {
        float timeElapsed = 0f;
        while (timeElapsed<delay)           // Counts unscaled time, so it also runs while the timescale is 0
        {
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        // SendMessage reaches every component on this GameObject that has a method with this name.
        SendMessage(functionName);
    }

    /// <summary>
    /// Gets the arrow.
    /// </summary>
    /// <returns>The arrow.</returns>
    public Sprite GetArrow()
    {
        return spArrow;
    }

    /// <summary>
    /// Gets the equal.
    /// </summary>
    /// <returns>The equal.</returns>
    public Sprite GetEqual()
    {
        return spEqual;
    }

    /// <summary>
    /// Sets the process.
    /// </summary>
    /// <param name="InputItem">Input item.</param>
    public void SetProcess(meItem InputItem)
    {
        // Set when the cuisine is Southern and a drawn step has process id 9; it decides whether
        // ChatniDirect is shown.
        bool isSouthernChatniNeeded = false;

        ItemInput = InputItem;
        ItemName = InputItem.itemName;

        int totalProcessCount = InputItem.processIds.Length;

        // A dependentItemID of -1 means the item has no dependent item.
        isHavingDependent = !(ItemInput.dependentItemID == -1);

        // Both keep 100 when there is no dependent item; they are only read on the dependent path.
        int lastDependentID = 100;
        int currentDependentID = 100;
        meItem DependentItem = null;
        
        if (isHavingDependent)
        {
            DependentItem = LevelConfigure.getItemByID(ItemInput.dependentItemID);
            // The dependent item's final process id marks where its chain joins this item's chain.
            lastDependentID = DependentItem.processIds[DependentItem.processIds.Length - 1];

        }

        Initial.processImages[0].sprite = LevelConfigure.getInstance.getSpriteFromTexture(InputItem.getRawItemTexture());
        bool triggerExtraStep = false;
        // Slot 0 holds the raw image; slots 1 to 5 show process i-1 with an arrow icon. Once the
        // next process equals the dependent's last process, that slot is still drawn but every
        // later slot is hidden. Example: processIds {3,5,7} with dependent last 7: i=1 draws 3,
        // i=2 finds processIds[2]==7, draws 5 and records 2, and i=3 onward is hidden; steps from
        // index 2 go to the Combined row.
        for (int i = 1; i <= 5; i++)
        {
            if (i <= totalProcessCount && !triggerExtraStep)
            {
                if (isHavingDependent && InputItem.processIds[i] == lastDependentID)
                {
                    currentDependentID = i;
                    triggerExtraStep = true;
                }

                if (meGameController.CurrentCusine == EnumCusine.Southern && ItemInput.processIds[i-1] == 9)
                {
                    isSouthernChatniNeeded = true;
                }

                Initial.processImages[i].sprite = meLevelController.instance.getProcessSprite(InputItem.processIds[i - 1]);

                Initial.processImages[i].gameObject.SetActive(true);
                Initial.processIcons[i].sprite = GetArrow();
                // Turns on the icon before this slot; the else branch turns it off, so each call
                // clears slots left over from an earlier order.
                Initial.processIcons[i - 1].gameObject.SetActive(true);
            }
            else
            {
                Initial.processIcons[i - 1].gameObject.SetActive(false);
                Initial.processImages[i].gameObject.SetActive(false);
            }
        }

        if (!isHavingDependent)     //no dependent items
        {
         
            // With no dependent, the cooked image sits right after the last process slot, behind
            // an equals icon; for 3 processes that is image slot 4 and icon slot 3.
            Initial.processImages[totalProcessCount + 1].sprite = LevelConfigure.getInstance.getSpriteFromTexture(InputItem.getCookedTexture());
            Initial.processImages[totalProcessCount + 1].gameObject.SetActive(true);
            // Reparented so it moves with the cooked image; scale and offset are reset because
            // SetParent keeps the world transform by default.
            ChatniDirect.transform.SetParent(Initial.processImages[totalProcessCount + 1].gameObject.transform);
            ChatniDirect.transform.localScale = new Vector3(1f, 1f, 1f);
            ChatniDirect.transform.localPosition = new Vector3(0, 10, 0);
            ChatniDirect.SetActive(isSouthernChatniNeeded);
            Initial.processIcons[totalProcessCount].sprite = GetEqual();
            Initial.processIcons[totalProcessCount].gameObject.SetActive(true);
        }

        Initial.Show();

        if (isHavingDependent)
        {
            SetDependentItem(DependentItem, currentDependentID);
        }
        else
        {
            Dependent.Hide();
            Combined.Hide();
        }

        ArrowTop.SetActive(isHavingDependent);
        ArrowDown.SetActive(isHavingDependent);

        // Positions are read 0.15 seconds of real time later rather than in this call.
        InvokeRealTime("GetCenterPoint",0.15f);
    }

    /// <summary>
    /// Sets the coastal topping.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void setCoastalTopping(iObjects obj)
    {
        // coastal_AddOn is 1-based: a value of 1 selects element 0.
        int coastalID = obj.coastal_AddOn;
        GameObject toppingObj = coastalAddonObject[coastalID - 1];
        int countProcess = ItemInput.processIds.Length;

        // Both objects go on the cooked image slot, processIds.Length + 1, which is the slot
        // SetProcess fills when there is no dependent.
        toppingObj.transform.SetParent(Initial.processImages[countProcess + 1].gameObject.transform);

        toppingObj.transform.localScale = new Vector3(1f, 1f, 1f);

        // The last array element is placed along with the chosen topping whatever coastal_AddOn
        // is.
        GameObject specialEventItemObj = coastalAddonObject[coastalAddonObject.Length - 1]; // get the last element
        specialEventItemObj.transform.SetParent(Initial.processImages[countProcess + 1].gameObject.transform);
        specialEventItemObj.transform.localScale = new Vector3(1f, 1f, 1f);

        // Combo items lift both objects 30 units; the x offsets stay at 40 and 75.
        if (obj.isComboitem == true)
        {

            specialEventItemObj.transform.localPosition = new Vector3(40, 30, 0);
            toppingObj.transform.localPosition = new Vector3(75, 30, 0);

        }
        else
        {

            specialEventItemObj.transform.localPosition = new Vector3(40, 0, 0);
            toppingObj.transform.localPosition = new Vector3(75, 0, 0);

        }

        toppingObj.SetActive(true);
        specialEventItemObj.SetActive(true);
    }

    /// <summary>
    /// deactivate coastal topping on input wall 
    /// </summary>
    public void deactivateCoastalTopping() {

        // Turns off every element, including the last one that setCoastalTopping places each time.
        foreach(GameObject obj in coastalAddonObject)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the dependent item.
    /// </summary>
    /// <param name="dependentItem">Dependent item.</param>
    /// <param name="idtoFollow">Idtofollow.</param>
    public void SetDependentItem(meItem dependentItem,int idtoFollow)
    {
        Debug.Log(dependentItem.rawItemName);

        int totalProcessCount = dependentItem.processIds.Length;

        Dependent.processImages[0].sprite = LevelConfigure.getInstance.getSpriteFromTexture(dependentItem.getRawItemTexture());
        // Only the first count-1 steps are drawn here, at most 4; the dependent's last step is the
        // one the Initial row matched, and it appears instead as the first slot of the Combined
        // row.
        for (int i = 1; i <= 4; i++)
        {
            if (i <= totalProcessCount - 1)
            {
                Dependent.processImages[i].sprite = meLevelController.instance.getProcessSprite(dependentItem.processIds[i - 1]);

                Dependent.processImages[i].gameObject.SetActive(true);
                Dependent.processIcons[i].sprite = GetArrow();
                Dependent.processIcons[i - 1].gameObject.SetActive(true);
            }
            else
            {
                Dependent.processIcons[i - 1].gameObject.SetActive(false);
                Dependent.processImages[i].gameObject.SetActive(false);
            }
        }
        Dependent.Show();
        // idtoFollow is the index into ItemInput.processIds where the Combined row starts.
        SetFinalOutCome(idtoFollow);
    }

	/// <summary>
    /// Sets the POS.
    /// </summary>
    void SetPositions()
    {
        // Aligns the Combined row horizontally with the top arrow, keeping its y and z.
        Combinedroot.transform.position = new Vector3(ArrowTop.transform.position.x, Combinedroot.transform.position.y, Combinedroot.transform.position.z);
    }

    /// <summary>
    /// Gets the center point.
    /// </summary>
    void GetCenterPoint()
    {
        // p3 is the raw image's x plus the x of Combined slot 2 when the Dependent row is active,
        // and 0 otherwise.
        float p1, p2,p3;
        p1 = 0; p2 = 0;p3 = 0;
        p1 = Initial.processImages[0].gameObject.transform.position.x;
        if (Dependent.root.activeSelf)
        {
            p2 = Combined.processImages[2].gameObject.transform.position.x;
            p3 = p1 + p2;
        }

        if (id == 1)
        {
            UIRoot.root.popups.foodProcess.Order1Diff = p3;
        }
        else
        {
            UIRoot.root.popups.foodProcess.Order2Diff = p3;
        }
    }


    /// <summary>
    /// Sets the final out come.
    /// </summary>
    /// <param name="idtoFollowFrom">Idtofollow from.</param>
    public void SetFinalOutCome(int idtoFollowFrom)
    {
        bool isSouthernChatniNeeded = false;

        int totalProcessCount = ItemInput.processIds.Length;
        InvokeRealTime("SetPositions",0.1f);
        // Draws up to three steps starting at idtoFollowFrom into Combined slots 0 to 2, with
        // arrow icons only between steps; indices past the end are hidden. Example: with 4
        // processes and a start of 2, slots 0 and 1 get indices 2 and 3 and slot 2 is hidden.
        for (int i = idtoFollowFrom; i <= idtoFollowFrom + 2; i++)
        {
            if (i <= totalProcessCount - 1)
            {
                if (meGameController.CurrentCusine == EnumCusine.Southern && ItemInput.processIds[i] == 9)
                {
                    isSouthernChatniNeeded = true;
                }

                Combined.processImages[i-idtoFollowFrom].sprite = meLevelController.instance.getProcessSprite(ItemInput.processIds[i]);

                Combined.processImages[i-idtoFollowFrom].gameObject.SetActive(true);
                if (i != idtoFollowFrom)
                {
                    Combined.processIcons[i-idtoFollowFrom].sprite = GetArrow();
                    Combined.processIcons[i-idtoFollowFrom].gameObject.SetActive(true);
                }
            }
            else
            {
                if (i != idtoFollowFrom)
                {
                    Combined.processIcons[i-idtoFollowFrom].gameObject.SetActive(false);
                }

                Combined.processImages[i-idtoFollowFrom].gameObject.SetActive(false);
            }
        }

        // Slot 2 and icon 2 are then set to the cooked image and the equals sign, replacing
        // whatever the loop put there.
        Combined.processIcons[2].sprite = GetEqual();
        Combined.processIcons[2].gameObject.SetActive(true);
        Combined.processImages[2].sprite = LevelConfigure.getInstance.getSpriteFromTexture(ItemInput.getCookedTexture());
        // Shown only when a Combined step had process id 9 in Southern cuisine.
        chatniDependent.SetActive(isSouthernChatniNeeded);
        Combined.processImages[2].gameObject.SetActive(true);
        Combined.Show();
    }
}
