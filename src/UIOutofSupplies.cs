/*
 * Popup shown when the player runs out of supplies, with two ways to refill: buying the product
 * named by supply_1_id, or watching a rewarded video ad that grants OutOfSupplyValue. The ad path
 * reports to analytics with a level number derived from the player's per-cuisine progress, and the
 * ad controller answers through VideoAdCallBackSupply, named as a string, to grant or withhold the
 * reward. Showing the popup disables the HUD buttons and turns on the back panel; hiding undoes
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOutofSupplies : meUI.UIMonoProperty
{

	/// <summary>
	/// Product id passed to BuyProductById by the first card.
	/// </summary>
	public string supply_1_id;
    public string supply_ad_id;

    public GameObject storeVfx;
    [Header("------- Supply Data-------")]
    public int OutOfSupplyValue;
    public Text outOfSupplyPurchaseCost;


    public override void Show()
    {
        UIRoot.root.dailyRewardManager.HUDButtonInteractable(false);
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
        root.GetComponent<Animator>().SetTrigger("In");
        storeVfx.SetActive(true);
    }

    public void OnShow()
    {
        UIRoot.root.dailyRewardManager.HUDButtonInteractable(false);
        Show();
    }

    public override void Hide()
    {
        UIRoot.root.dailyRewardManager.HUDButtonInteractable(true);
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }

    /// <summary>
    /// Shows the pre-level screen at once and hides this popup 0.05 seconds later; Invoke reaches
    /// the Hide override by name.
    /// </summary>
    public void OnHide()
    {
        UIRoot.root.dailyRewardManager.HUDButtonInteractable(true);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        UIRoot.root.preLevelSelect.Show();
        Invoke("Hide", .05f);
        storeVfx.SetActive(false);
    }
    /// <summary>
    /// OnHide runs before the shop opens, and the shop then switches to its supply section.
    /// </summary>
    public void OnStoreButton()
    {
        OnHide();
        UIRoot.root.iapData.Show();
        UIRoot.root.iapData.OnSupplyButtonClicked();
    }

    public void OnFirstCardSelected()
    {
        UIRoot.root.iapData.BuyProductById(supply_1_id);
    }

    public void OnSecondCardSelected()
    {
     
        int levelNumber = 0;
        // The level number follows the first cuisine whose max completed level is 0: cuisine 1's
        // value alone, else 60 plus cuisine 2's, 120 plus cuisine 3's, or 216 plus cuisine 4's.
        // Example: cuisine 1 at 40, cuisine 2 at 12 and cuisine 3 at 0 give 72. It is passed on as
        // a string.
        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Supply))
        {

            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                levelNumber = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                levelNumber = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {

                levelNumber = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0 )
            {
                levelNumber = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;

            }

            // The result comes back through VideoAdCallBackSupply on this GameObject.
            meGameController.controller.pluginManager.videoAd.ShowRewardedAd(this.gameObject, "VideoAdCallBackSupply", UIVideoRewardType.SUPPLIES, levelNumber.ToString(), "Pre_Level_Screen", meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_SUPPLIES);
        }
        else {
            // With no ad ready, shows info entry 1 and logs a failed-ad event with the same level
            // number.
            UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion, "OK", null, null).Show();

            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0 )
            {
                levelNumber = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0 )
            {
                levelNumber = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {

                levelNumber = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                levelNumber = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;

            }
            meAnalyticsManager.Instance.SetvideoAdFailedEvent(levelNumber.ToString(), "Pre_Level_Screen");
        }
    }


    public void VideoAdCallBackSupply(meVideoAdcontroller.videoAdStatus status)
    {
        int levelNumber = 0;

        // Only a finished ad grants supplies, with the amount passed as the third value of
        // UpdateCurrencyAndUI.
        if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
        {
            meGameController.UpdateCurrencyAndUI(0, 0, OutOfSupplyValue, 0);

            if(meGameController.playerDaya.cuisine2MaxCompletedLevel == 0 )
            {
                levelNumber = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                levelNumber = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {

                levelNumber = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                levelNumber = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;

            }
            meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(levelNumber.ToString(), "Pre_Level_Screen", "0", "0", OutOfSupplyValue.ToString(), "0", "0");
        }
        else if (status == meVideoAdcontroller.videoAdStatus.ADD_SKIPED || status == meVideoAdcontroller.videoAdStatus.CANCLED)
        {
            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                levelNumber = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                levelNumber = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {

                levelNumber = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
				levelNumber = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;

            }
            meAnalyticsManager.Instance.SetvideoAdsCancelledEvent(levelNumber.ToString(), "Pre_Level_Screen");
            Debug.Log(" Ads :: Ads Skipped : Not Rewarded Pre_Level_Screen" );
        }
    }



}
