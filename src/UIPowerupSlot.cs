using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerupSlot : MonoBehaviour
{


    public int id = 0;
    public Image imPowerUp;
    public Text txTimeLeft;
    public Text txCostCurrency;
    
    public GameObject selectCardDialog;
    public GameObject readyButton;
    public GameObject Timer;
    public GameObject DeselectButton;
    public GameObject videoAdButton;
    public GameObject GemPurchaseButton;
    public GameObject PowerUpImage;
    public GameObject SelectedText;


    public bool isSelected = false;
    public bool isCooking = false;
    public bool isCooked = false;

    // What the pre-level screen offers in this slot, and its price in gems (0: free with a video).
    public PowerUpsData powerUpData;
    public int gemCost;

    int timeInSeconds = 0;


    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void OnReadyButton()
    {
        Debug.Log("on ready Butn");
            // The controller's preselection is set before the slot's own state changes, and it is
            // not cleared again in UnselectPowerUp or OnDeselectPowerUp.
            meGameController.controller.PowerUpPreSelected = id;
        readyButton.SetActive(false);
        SelectedText.SetActive(true);
        SelectPowerUp(true);
    }

    public void UnselectPowerUp()
    {
        // This guard makes the call do nothing when the slot is not selected.
        if (isSelected)
        {
            SelectPowerUp(false);
            readyButton.SetActive(true);
            SelectedText.SetActive(false);
        }
    }

    public void OnVideoAdButton()
    {
        UIRoot.root.preLevelSelect.OnVideoAdRequested();
    }

    public void OnGemPurchase()
    {
        if (meGameController.playerDaya._gems < gemCost)
        {
            UIRoot.root.popups.uiinsufficienGems.OnShow();
            return;
        }
        meGameController.UseCurrency(0, gemCost, 0, 0);
        PreparePowerUp();
    }

    /// <summary>
    /// Offers a power-up in this slot: its icon, and the video button when it is free or the gem
    /// button with its price. No data hides the slot.
    /// </summary>
    public void SetPowerUp(PowerUpsData data, int cost)
    {
        if (data == null)
        {
            deActivate();
            return;
        }
        powerUpData = data;
        gemCost = cost;
        gameObject.SetActive(true);
        imPowerUp.sprite = data.showIcon;
        txCostCurrency.text = string.Empty + cost;
        selectCardDialog.SetActive(false);
        readyButton.SetActive(false);
        SelectedText.SetActive(false);
        PowerUpImage.SetActive(true);
        Timer.SetActive(false);
        DeselectButton.SetActive(false);
        videoAdButton.SetActive(cost == 0);
        GemPurchaseButton.SetActive(cost > 0);
        isSelected = false;
        isCooking = false;
        isCooked = false;
    }

    /// <summary>
    /// The slot's power-up has been got (video, gems, or earlier for this level): it is ready and
    /// selected for the level.
    /// </summary>
    public void PowerUpLoaded()
    {
        PreparePowerUp();
        OnReadyButton();
    }

    public void deActivate()
    {
        SelectPowerUp(false);
        isCooking = false;
        isCooked = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the slot to its empty state: only the select dialog stays visible and both state
    /// flags are cleared.
    /// </summary>
    public void OnDeselectPowerUp()
    {
        ReportPowerUp(false);

        selectCardDialog.SetActive(true);
        readyButton.SetActive(false);
        Timer.SetActive(false);
        DeselectButton.SetActive(false);
        PowerUpImage.SetActive(false);
        videoAdButton.SetActive(false);
        GemPurchaseButton.SetActive(false);
        SelectedText.SetActive(false);

        SelectPowerUp(false);

        isCooking = false;
        isCooked = false;
    }

    public void OnEquipPowerUp()
    {

        selectCardDialog.SetActive(false);
        readyButton.SetActive(false);
        SelectedText.SetActive(false);
        PowerUpImage.SetActive(true);
        videoAdButton.SetActive(true);
        GemPurchaseButton.SetActive(false);
        DeselectButton.SetActive(true);
        Timer.SetActive(true);
        isCooking = true;
        StartTimer();

    }

    /// <summary>
    /// Same layout as OnEquipPowerUp, but StartTimer is not called, so any running countdown is
    /// left as it is.
    /// </summary>
    public void OnReEquipPowerUp()
    {
        selectCardDialog.SetActive(false);
        readyButton.SetActive(false);
        SelectedText.SetActive(false);
        PowerUpImage.SetActive(true);
        videoAdButton.SetActive(true);
        GemPurchaseButton.SetActive(false);
        DeselectButton.SetActive(true);
        Timer.SetActive(true);
        isCooking = true;

    }

    void StartTimer()
    {
    }

    void TimerDone()
    {
        PreparePowerUp();
    }

    public void SetTimerText()
    {
    }

    void Update()
    {
        // Both texts refresh every frame while cooking, and stop once PreparePowerUp or
        // OnDeselectPowerUp clears the flag.
        if (isCooking)
        {
            SetTimerText();
            SetDiamondText();
        }
    }

    void SetDiamondText()
    {
    }


    public int GetDiamondCostforDeliverNow(int secondsleft)
    {
        return 0;
    }

    /// <summary>
    /// Moves the slot from cooking to cooked: only the ready and deselect buttons stay active, and
    /// the timer stops updating because Update checks isCooking.
    /// </summary>
    public void PreparePowerUp()
    {
        ReportPowerUp(true);
        selectCardDialog.SetActive(false);
        readyButton.SetActive(true);
        SelectedText.SetActive(false);
        PowerUpImage.SetActive(true);
        videoAdButton.SetActive(false);
        GemPurchaseButton.SetActive(false);
        DeselectButton.SetActive(true);
        Timer.SetActive(false);
        isCooking = false;
        isCooked = true;
    }


    /// <summary>
    /// A power-up got for the current level is kept in lvlswithPowerUps until it is used, so the
    /// pre-level screen shows it loaded again after leaving and coming back.
    /// </summary>
    public void ReportPowerUp(bool activate)
    {
        int level = LevelConfigure.getInstance.currentLevel.levelNumber;
        meGameController.CuisineInfo.lvlswithPowerUps.Remove(level);
        if (activate)
        {
            meGameController.CuisineInfo.lvlswithPowerUps.Add(level);
        }
    }

    /// <summary>
    /// Selecting hands the slot's power-up to the power-up controller, which applies it when the
    /// level starts; deselecting takes it back if it is the selected one.
    /// </summary>
    public void SelectPowerUp(bool select)
    {
        isSelected = select;
        if (select || mePowerUpController.getInstance.SelectedPower == powerUpData)
        {
            mePowerUpController.getInstance.SetSelectedPowerUp(select ? powerUpData : null);
            mePowerUpController.getInstance.isPowerUpActivated = select;
        }
    }

    public string ReturnStringfromTimeSpan(TimeSpan t)
    {
        if (t.Days > 0)
        {
            // Only the two largest nonzero units are shown, so smaller units are dropped rather
            // than rounded: 1 day 5 h 59 m gives "01d05h".
            return string.Format("{0}d{1}h", t.Days.ToString("00"), t.Hours.ToString("00"));
        }
        if (t.Hours > 0)
        {
            return string.Format("{0}h{1}m", t.Hours.ToString("00"), t.Minutes.ToString("00"));
        }
        // Under one hour this falls through to minutes and seconds, and a zero or negative span
        // also lands here; 59 m 7 s gives "59m07s".
        return string.Format("{0}m{1}s", t.Minutes.ToString("00"), t.Seconds.ToString("00"));
    }
}
