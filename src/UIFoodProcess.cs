/*
 * Shows the preparation panel for an ordered food. CreateProcess fills the header and one or two
 * UIOrderElements layers, using two layers and a plus sign for a combo, and places any coastal
 * add-on topping. Centring uses Order1Diff and Order2Diff: CreateProcess resets both to -1000, and
 * the WaitAndReset coroutine waits for them to change before SetPosition moves rootObjects.
 * ShowFood pauses the game state and sets isIntroMenu, while ShowFoodIntro does neither, which
 * lets the Paneer Tikka guide prefab appear. Closing restores the time scale, hides the hand and
 * returns a Pause state to InGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using meUI;

public class UIFoodProcess : UIMonoProperty
{

    public Text headerText;
    public string defaultHeader;
    public string IntroHeader;
    public GameObject objClose;
    public UIOrderElements OrderLayerOne;
    public UIOrderElements OrderLayerTwo;
    public GameObject PlusSign;
    public float Order1Diff;
    public float Order2Diff;

    /// <summary>
    /// CreateProcess sets this just before starting the coroutine. It decides whether WaitAndReset
    /// watches one field or two, and how SetPosition offsets the content.
    /// </summary>
    private bool isComboShowing = false;
    public GameObject rootObjects;

    // Ftue
    public GameObject objPriyaFTUE;
    public string stPriyaPrefabName;
    /// <summary>
    /// True after ShowFood and false after ShowFoodIntro. The guide prefab is created only while it
    /// is false.
    /// </summary>
    private bool isIntroMenu = false;

    IEnumerator WaitAndReset()
    {

        if (isComboShowing)
        {
            // Waits until both layers have written their offsets over the -1000 placeholder
            // when showing a combo, or until layer one has when showing a single item.
            while (Order1Diff == -1000f || Order2Diff == -1000f)
                yield return null;
        }
        else
        {
            while (Order1Diff == -1000f)
                yield return null;
        }

        SetPosition();

        yield break;
    }

    void SetPosition()
    {
        // The position is zeroed first, so a combo whose Order1Diff does not exceed Order2Diff
        // stays at the origin. Example: a combo with 40 and 10 shifts x by -30, and a single item
        // with Order1Diff 25 moves x to 25.
        rootObjects.transform.localPosition = new Vector3(0, 0, 0);
        if (isComboShowing)
        {
            if (Order1Diff > Order2Diff)
            {
                rootObjects.transform.localPosition = new Vector3(Order2Diff - Order1Diff, 0f);
            }
        }
        else
        {
            rootObjects.transform.localPosition = new Vector3(Order1Diff, 0f);
        }
    }

    public void CreateProcess(iObjects foodObject)
    {
        DestroyFtue();
        // Stops a wait left over from a previous order, so only the coroutine started at the end
        // of this call moves the content.
        StopCoroutine("WaitAndReset");

        if (foodObject.isComboitem)
        {
            headerText.text = foodObject.comboItem.comboItemName + SetAddonText(foodObject);

            OrderLayerOne.TurnOn(true);
            OrderLayerTwo.TurnOn(true);
            PlusSign.SetActive(true);

            // A combo must have at least two entries: index 0 feeds the first layer and index 1
            // the second.
            OrderLayerOne.SetProcess(foodObject.comboItem.combo[0]);
            OrderLayerTwo.SetProcess(foodObject.comboItem.combo[1]);
        }
        else
        {
            headerText.text = foodObject.item.itemName + SetAddonText(foodObject);

            OrderLayerOne.TurnOn(true);
            OrderLayerTwo.TurnOn(false);
            PlusSign.SetActive(false);

            OrderLayerOne.SetProcess(foodObject.item);

            //FTUE
            if (!isIntroMenu)
            {
                if (foodObject.item.itemName == "Paneer Tikka")
                {
                    setFTUElements();
                }
            }
        }

        // Both layers are cleared before a topping is placed, so a topping from an earlier order
        // does not carry over.
        OrderLayerOne.deactivateCoastalTopping();
        OrderLayerTwo.deactivateCoastalTopping();

        // Any add-on of 1 or more goes on the second layer for a combo, and on the only layer
        // otherwise.
        if (foodObject.coastal_AddOn >= 1)
        {
            if (foodObject.isComboitem)
            {
                OrderLayerTwo.setCoastalTopping(foodObject);
            }
            else
            {
                OrderLayerOne.setCoastalTopping(foodObject);
            }
        }

        // Set Position
        isComboShowing = foodObject.isComboitem;
        // -1000 marks the offsets as not yet known, and WaitAndReset polls each frame until they
        // hold other values.
        Order1Diff = -1000f;
        Order2Diff = -1000f;

        StartCoroutine("WaitAndReset");
    }

    private string SetAddonText(iObjects fObject)
    {
        string ads = string.Empty;
        // Only add-on values 1 and 2 get a suffix, whether or not the item is a combo. For
        // example, 2 gives " & Rice", and 0 or 3 give an empty string.
        if (fObject.isComboitem && fObject.coastal_AddOn == 1)
        {
            ads = " & Salad";
        }
        else if (fObject.isComboitem && fObject.coastal_AddOn == 2)
        {
            ads = " & Rice";
        }
        else if (!fObject.isComboitem && fObject.coastal_AddOn == 1)
        {
            ads = " & Salad";
        }
        else if (!fObject.isComboitem && fObject.coastal_AddOn == 2)
        {
            ads = " & Rice";
        }

        return ads;
    }

    public void setFTUElements()
    {
        // The prefab is loaded by name from Resources and placed under root at the local origin
        // with unit scale. DestroyFtue removes it at the start of the next CreateProcess.
        objPriyaFTUE = Instantiate(Resources.Load(stPriyaPrefabName, typeof(GameObject))) as GameObject;
        objPriyaFTUE.transform.parent = root.transform;
        objPriyaFTUE.transform.localPosition = new Vector3(0, 0, 0);
        objPriyaFTUE.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void DestroyFtue()
    {
        if (objPriyaFTUE != null)
        {
            // After DestroyImmediate, Unity's overloaded equality makes the reference compare
            // equal to null, so a repeat call does nothing.
            DestroyImmediate(objPriyaFTUE);
        }
    }
    public void Restore()
    {
        Time.timeScale = 1.0f;
    }
    public void OnCloseButton()
    {
        meGameController.controller.DoBlur(false);
        root.GetComponent<Animator>().SetTrigger("Out");
        // The 0.4 s delay lets the Out trigger play before Hide deactivates the panel.
        Invoke("Hide", 0.4f);
        if (meGameController.controller.isInGameTutorial())
        {
            meGameController.controller.OnProcessClose();
            // Tutorial flags and screen events are set only for the Northen cuisine and unlock IDs
            // 6, 8 and 4. Any other ID sets nothing.
            if (meGameController.CurrentCusine == EnumCusine.Northen)
            {
                if(LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 6)
                {
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Paneer_Tikka_Tap_To_Continue_Tutorial);
                    UIRoot.root.tutorial.isPaneerTutorial = true;
                }

                // CHICKEN
                if (LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 8)
                {
                    UIRoot.root.tutorial.isChickenTutorial = true;
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_Start);
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Tandoori_Chicken_Tap_To_Continue_Tutorial);
                }

                // Aloo Tikki Start 
                if (LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 4)
                {
                    UIRoot.root.tutorial.isAlooTutorial = true;
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Aloo_Tikka_Tap_To_Continue_Tutorial);
                }
            }
        }

        // The time scale is reset right away, and Restore resets it again when the delayed Hide
        // runs.
        Time.timeScale = 1.0f;
    }

    public void ShowFood(iObjects foodObj)
    {
        isIntroMenu = true;
        meGameController.controller.DoBlur(true);
        Show();
        root.GetComponent<Animator>().SetTrigger("In");
        CreateProcess(foodObj);
        // Hide switches this Pause state back to InGame.
        meGameController.ChangeState(meGameController.GameState.Pause);
    }

    public void ShowFoodIntro(iObjects foodObj)
    {
        isIntroMenu = false;
        meGameController.controller.DoBlur(true);
        Show();
        root.GetComponent<Animator>().SetTrigger("In");
        CreateProcess(foodObj);
    }

    public void ShowHandOnClose()
    {
        if (meGameController.controller.iMaxLevelSuccessPlayed() == 0)
        {
            UIRoot.root.hand.SetHandObject(objClose);
        }
    }
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {


        UIRoot.root.hand.Disablehand();
        Restore();
        base.Hide();

        // Only a Pause state is changed, so any other state set in the meantime is left as it is.
        if (meGameController.controller.gameState == meGameController.GameState.Pause)
        {
            meGameController.controller.gameState = meGameController.GameState.InGame;
        }


    }
}
