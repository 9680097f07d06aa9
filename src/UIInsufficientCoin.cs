/*
 * Popup shown when the player lacks coins for a market upgrade, with three layouts: watch a
 * rewarded ad, pay with gems, or go to the store. Each layout method switches the buttons and
 * writes the message from the shortfall and gem cost held on meGameController.controller. The gem
 * button and a finished ad both zero the coin balance and run UpgradeUsingGems on the linked
 * upgrade card. The ad path reports to analytics with a progress number computed from the cuisine
 * completion levels and a screen name chosen by the upgrade card's type.
 */
using UnityEngine;
using UnityEngine.UI;
using meUI;

public class UIInsufficientCoin : UIMonoProperty
{
    /// <summary>
    /// The layout methods switch these four buttons, and each method sets all four, so a layout
    /// never keeps buttons from the previous one.
    /// </summary>
    public GameObject storeButton;
    public GameObject watchAd;
    public GameObject midStoreButton;
    public GameObject gemButton;
    public Text gemButnValue;
    public Text contentRequiredCoin;
    public UIUpgradeCard uiUpgradeCard;

    /// <summary>
    /// Turns the shared back panel on before the popup so it sits behind it, then fires the In
    /// trigger on the root Animator to play the entry animation.
    /// </summary>
    public override void Show()
    {
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public void OnShow()
    {
        Show();
    }

    /// <summary>
    /// Turns the shared back panel off as the popup closes.
    /// </summary>
    public override void Hide()
    {
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }

    /// <summary>
    /// Button entry point that plays the popup-out sound before hiding. The other handlers here
    /// close through this method, so the sound plays for them too.
    /// </summary>
    public void OnHide()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        Hide();
    }

    /// <summary>
    /// Closes this popup, opens the purchase screen and switches it to the coin tab, in that order.
    /// </summary>
    public void OnStoreButton()
    {
        OnHide(); UIRoot.root.iapData.Show(); UIRoot.root.iapData.OnCoinButtonClicked();
        
    }

    /// <summary>
    /// Coins are zeroed and gemCostMarket is passed to UseCurrency before UpgradeUsingGems runs, so
    /// the upgrade happens with coins already at zero. UpdateUI then refreshes the shown balances.
    /// </summary>
    public void OnGemButtonClicked()
    {
        OnHide();
        meGameController.playerDaya._coins = 0;
        meGameController.UseCurrency(0, meGameController.controller.gemCostMarket, 0, 0);
        uiUpgradeCard.UpgradeUsingGems();
        meGameController.UpdateUI();
    }

    /// <summary>
    /// Ad layout: the ad and store buttons are on, and the gem and middle store buttons are off.
    /// With totalCoinDiffMarkt at 150, the message reads You need 150 coins more, with the number
    /// and the word coins colored red through rich-text tags.
    /// </summary>
    public void OnADWatchScreenShow()
    {
        watchAd.SetActive(true);
        storeButton.SetActive(true);
        gemButton.SetActive(false);
        midStoreButton.SetActive(false);
        Debug.Log("UIUpgradeCard.instance.totalCoinDiff:::::::::::" + meGameController.controller.totalCoinDiffMarkt);
        contentRequiredCoin.text = "You need <color=#ff0000ff>" + meGameController.controller.totalCoinDiffMarkt + " coins </color>more to complete this upgrade, Would you like to watch an AD to make up the difference?";
    }

    /// <summary>
    /// Gem layout: the gem button shows gemCostMarket beside the store button, and the message asks
    /// the player to spend gems on the same shortfall.
    /// </summary>
    public void OnGemScreenShow()
    {
        Debug.Log("Gemcost:::::::------------------:::::::"+ meGameController.controller.gemCostMarket);
        gemButnValue.text = meGameController.controller.gemCostMarket.ToString();

        gemButton.SetActive(true);
        storeButton.SetActive(true);
        midStoreButton.SetActive(false);
        watchAd.SetActive(false);
        contentRequiredCoin.text = "You need <color=#ff0000ff>" + meGameController.controller.totalCoinDiffMarkt + " coins </color>more to complete this upgrade, Would you like to spend <color=#ff0000ff>GEMS </color>to make up the Difference?";
        Debug.Log("UIUpgradeCard.instance.totalCoinDiff:::::::::::" + meGameController.controller.totalCoinDiffMarkt);

    }

    /// <summary>
    /// Store-only layout with the single middle store button and no amount in the message.
    /// </summary>
    public void OnSingleStoreShow()
    {
        midStoreButton.SetActive(true);
        watchAd.SetActive(false);
        storeButton.SetActive(false);
        gemButton.SetActive(false);
        contentRequiredCoin.text = "You do not have enough coins to complete this Upgrade!";
    }

    /// <summary>
    /// Plays a rewarded ad when one is available for upgrades. Otherwise it shows an info popup and
    /// logs a failed-ad event.
    /// </summary>
    public void OnVideoAdButton()
    {
        int t_AdUnlockLevel = 0;
        string t_screen = string.Empty;

        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Upgrades))
        {

            // Progress number for analytics. The first cuisine whose following cuisine has no
            // completed levels decides it, with offsets 0, 60, 120 and 216. For example, cuisine2
            // at 0 gives cuisine1's level, cuisine2 at 5 with cuisine3 at 0 gives 65, and cuisine4
            // at 10 gives 226. If cuisine4 is below zero, no branch matches and the value stays 0.
            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                t_AdUnlockLevel = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }

            // Screen name sent with the ad request. An upgrade type other than these three leaves
            // it empty.
            if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.ApplianceUpgrade)
            {
                t_screen = "Market_Appliance_Screen";

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.DecorUpgrade)
            {
                t_screen = "Market_Decor_Screen";

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.FoodUpgrade)
            {
                t_screen = "Market_Food_Screen";
            }

            // The popup closes before the ad starts, so the success path in VideoAdCallBack does
            // not hide it again.
            OnHide();

            // Passes this object and the method name VideoAdCallBack as a string, so that method's
            // name must stay in step with the string.
            meGameController.controller.pluginManager.videoAd.ShowRewardedAd(this.gameObject, "VideoAdCallBack", UIVideoRewardType.UPGRADE, t_AdUnlockLevel.ToString(), t_screen, meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_UPGRADE);
                
        }
        else
        {
            // Takes the title and text from entry 1 of the info popup's data list. This popup is
            // not hidden in this branch.
            UIRoot.root.popups.infopopup.ShowGeneralInfo((int)PopupAnimationType.None, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion,
            "OK", null, null).Show();

            // Same progress calculation as the available branch, used here for the failed-ad
            // event.
            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                t_AdUnlockLevel = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }

            if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.ApplianceUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdFailedEvent(t_AdUnlockLevel.ToString(), "Market_Appliance_Screen");
            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.DecorUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdFailedEvent(t_AdUnlockLevel.ToString(), "Market_Decor_Screen");

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.FoodUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdFailedEvent(t_AdUnlockLevel.ToString(), "Market_Food_Screen");
            }

        }
    }
    /// <summary>
    /// Receives the ad result. Only a finished ad grants the upgrade, a skipped or cancelled ad
    /// closes the popup, and any other status does nothing.
    /// </summary>
    public void VideoAdCallBack(meVideoAdcontroller.videoAdStatus status)
    {
        int t_AdUnlockLevel = 0;

        if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
        {
            Debug.Log("Ads : Inside VideoAdCallBackDouble Check If Part");
            // Same settlement as the gem button without the currency call: coins go to zero, and
            // the upgrade then runs with the video flag set.
            meGameController.playerDaya._coins = 0;
            meGameController.UpdateUI();
            Debug.Log(" =---------------Update Market by Ads called here ");
            uiUpgradeCard.isVideoWatchForMarketUpgrade = true;
            // The flag is set on both the linked card and the static instance before
            // UpgradeUsingGems runs, since the two references may point to different objects.
            UIUpgradeCard.instance.isVideoWatchForMarketUpgrade = true;
            uiUpgradeCard.UpgradeUsingGems();

            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                t_AdUnlockLevel = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }

            // The success event sends the progress number, the screen name and five zero fields.
            if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.ApplianceUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(t_AdUnlockLevel.ToString(), "Market_Appliance_Screen", "0", "0", "0", "0", "0");

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.DecorUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(t_AdUnlockLevel.ToString(), "Market_Decor_Screen", "0", "0", "0", "0", "0");

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.FoodUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(t_AdUnlockLevel.ToString(), "Market_Food_Screen", "0", "0", "0", "0", "0");
            }
        }
        else if ((status == meVideoAdcontroller.videoAdStatus.ADD_SKIPED) || (status == meVideoAdcontroller.videoAdStatus.CANCLED))
        {
            // Closes through OnHide, then logs a cancelled event with the same progress number and
            // screen name.
            OnHide();

            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                t_AdUnlockLevel = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                t_AdUnlockLevel = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }

            if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.ApplianceUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsCancelledEvent(t_AdUnlockLevel.ToString(), "Market_Appliance_Screen");
            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.DecorUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsCancelledEvent(t_AdUnlockLevel.ToString(), "Market_Decor_Screen");

            }
            else if (UIUpgradeCard.instance.Enumtype == UpgradeCardType.FoodUpgrade)
            {
                meAnalyticsManager.Instance.SetvideoAdsCancelledEvent(t_AdUnlockLevel.ToString(), "Market_Food_Screen");
            }
            Debug.Log(" Ads :: Ads Skipped : Not Rewarded Market_Screen");
        }
    }
}
