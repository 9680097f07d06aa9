using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using meUI;
using System;

public class UIHomeScreen : UIBaseProperty
{
    #region UI variables

    [Header("--------UI Refrance-----------")]
    public Button DailyReward;
    public Sprite[] continueCurrentcuisine; // 0=> Northen, 1=> south,2=> coastac , 3->Indechina
    public Image currentCuisineImage;
    public Text cuisineName;
    public Text cuisineStars;
    public Button continueButton;
    public GameObject disableContinueImg;
    public bool isDailyRewardShow = true;

    //Cross promo
    public Image CrossPromoImage;
    public string CrossPromoURL = "http://mobimg.b-cdn.net/androidgame_img/masala_madness_cooking_game/real/1_masala_madness_cooking_game.jpg";


    #endregion

    #region Unity Methods

    public void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        meGameController.playerDaya.isStoryPlayed = true;
        if (!PlayerPrefs.HasKey("existingUserTutorialComplete"))
        {
            PlayerPrefs.SetInt("existingUserTutorialComplete", 0);
        }
    }

    #endregion

    #region Function

    public override void Show()
    {
        if (!UIRoot.root.dailyRewardManager.CheckDailyRewardStatus() || UIRoot.root.dailyRewardManager.rewardState != DailyRewardManager.RewardState.DefaultState)
        {
            ShowStartUpComboPack();
        }

        // Disable or enable gem and ads button
        UIRoot.root.hud.SetHUDGemAdsButton();

        // Disable or enable continue button
        if (meGameController.CuisineInfo.totalLevelPlayed > 2)
        {
            UIRoot.root.homeScreen.continueButton.interactable = false;
            disableContinueImg.SetActive(true);
        }
        else
        {
            UIRoot.root.homeScreen.continueButton.interactable = true;
            disableContinueImg.SetActive(false);
        }

        meGameController.controller.DoBlur(true);

        InitilizedIAPDataFromRemote();

        base.Show();
        OnCurrentCuisine();

        UIRoot.root.dailyChallange.RefreshNotificationIcon();

        if (isDailyRewardShow)
            Invoke("ShowDailyRewardOrTutorial", 1f);

        isDailyRewardShow = false;

        UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
        UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
        UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0, 0);

        meGameController.UpdateUI();
#if UNITY_ANDROID

        if (!meGpsController.instance.CheckUserLoggedIn() && meGameController.controller.pluginManager.checkInternetAvailability())
        {
            PlayerPrefs.SetInt("GiveSignin", -1);
        }
        Debug.Log("gpgs : " + meGameController.playerDaya.isLogedInGPS);
#endif
    }

    private void InitilizedIAPDataFromRemote()
    {
        try
        {
            

            meIAPData.iapDaTa.allProduct = JsonUtility.FromJson<AllProducts>(meFireCompleteTask.Instance.remoteIapData);
            for (int i = 0; i < meIAPData.iapDaTa.allProduct.products.Count; i++)
            {
                meIAPData.iapDaTa.allProduct.products[i].iapValue = meIAPData.iapDaTa.GetProductPrice(i);
                meIAPData.iapDaTa.allProduct.products[i].iapSlashValue = meIAPData.iapDaTa.GetProductsSlashPrice(i);
            }

        }
        catch
        {
            Debug.Log("IAP :  Error throw");
        }
       
    }

    public void ShowStartUpComboPack()
    {
        // Show start up combo pack after a set number of sessions
        int lnewCuisineStartIndex = meLevelController.instance.isNewCuisineUnlocking();

        if (lnewCuisineStartIndex == 0 && meGameController.playerDaya.sessionCounter != 0 && meGameController.playerDaya.sessionCounter % meGameController.controller.intervalForComboOffer == 0
            && !meGameController.playerDaya.isCombo1Purchased)
        {
            meGameController.playerDaya.sessionCounter = 0;
            UIRoot.root.comboShop.ComboShop().ShowComboShop();
        }
    }

    public bool isUserCameFirst()
    {
        return meGameController.playerDaya.CuisinData[0].itemsUpgrade == null
               || meGameController.playerDaya.CuisinData[0].itemsUpgrade.Length == 0;
    }

    public void SelectCuisineButton()
    {
        Hide();
        meGameController.controller.InvokeButtonMethod(SelectCuisineMethod);

        if (!meGameController.CuisineInfo.isMainMenuTutorialFinished)
        {
       
            meGameController.CuisineInfo.isMainMenuTutorialFinished = true;
            meGameController.controller.Save();
            Debug.Log("@@ ** @@ ** @@ Tutorial select cuisine");
            meAnalyticsManager.Instance.setScreenEvent(Screens.Tap_On_Select_Cuisine_Tutorial);
        }


    }

    void SelectCuisineMethod()
    {


        UIRoot.root.AddNavigations(gameObject);
        UIRoot.root.cuisineScreen.Show();

        if (!meGameController.CuisineInfo.isMainMenuTutorialFinished)
        {
            meGameController.CuisineInfo.isMainMenuTutorialFinished = true;
            meGameController.controller.Save();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void HideRoot()
    {
        base.HideRoot();
    }

    #endregion

    #region Button Call


    public void OnDailyRewardShow()
    {
        HideRoot();
        UIRoot.root.dailyRewardManager.isPickOneMore = false;
        meGameController.controller.InvokeButtonMethod(DailyRewardShowMethod);

    }

    void DailyRewardShowMethod()
    {
        Debug.Log("isDailyRewardReady : " + meGameController.playerDaya.isDailyRewardReady + " Reward State : " + DailyRewardManager.instance.rewardState + " Date is Greater : " + DailyRewardManager.instance.CheckIfTodayIsGreaterThanLaunchDate());
        if (meGameController.playerDaya.isDailyRewardReady && DailyRewardManager.instance.rewardState == DailyRewardManager.RewardState.DefaultState && DailyRewardManager.instance.CheckIfTodayIsGreaterThanLaunchDate())
        {
            UIRoot.root.dailyRewardManager.Show();
        }
        else
        {
            UIRoot.root.dailyRewardManager.GetRemaingTime(UIRoot.root.dailyRewardManager.dailyHourTime, DateTime.Now);
            UIRoot.root.dailyRewardManager.ShowDailyRewadWatingPanel();
        }
    }

    public void OnOffrButton()
    {
        if (meGameController.playerDaya.isSpecialOfferPurchased || meGameController.playerDaya.isCombo1Purchased)
            UIRoot.root.comboShop.Show();
    }

    public void ShowDailyRewardOrTutorial()
    {
        if (!meGameController.CuisineInfo.isMainMenuTutorialFinished && !meGameController.playerDaya.isDailyRewardCollected && !meGameController.isExistingUser)
        {
            TutorialController.Instance.StartUITutorial(16);
            PlayerPrefs.SetInt("existingUserTutorialComplete", 1);
        }
        else if (meGameController.CuisineInfo.isMainMenuTutorialFinished && meGameController.playerDaya.isDailyRewardReady && DailyRewardManager.instance.rewardState == DailyRewardManager.RewardState.DefaultState &&
             DailyRewardManager.instance.CheckIfTodayIsGreaterThanLaunchDate())
        {
            HideRoot();
            UIRoot.root.dailyRewardManager.Show();
        }
        else if (meGameController.CuisineInfo.isMainMenuTutorialFinished)
        {
            ToggleRewardButtonVisibility(true);
            ShowStartUpComboPack();
        }
    }

    public void OnCurrentCuisine()
    {
        int value = 0, currentLev = 0;
        if (meGameController.CurrentCusine == EnumCusine.Northen && meGameController.CuisineInfo.currentLevel <= 2)
        {
            UIRoot.root.homeScreen.continueButton.interactable = false;
            disableContinueImg.SetActive(true);
        }
        else
        {
            UIRoot.root.homeScreen.continueButton.interactable = true;
            disableContinueImg.SetActive(false);
        }

        for (int i = 0; i < 4; i++)
        {
            if (meGameController.playerDaya.CuisinData[i].isCuisineIntroduced)
            {
                UIRoot.root.cuisineScreen.playcardeffectsSouthern.SetActive(false);
                UIRoot.root.cuisineScreen.playcardeffectsCoastal.SetActive(false);
                UIRoot.root.cuisineScreen.playcardeffectsIndoChina.SetActive(false);

                currentCuisineImage.sprite = continueCurrentcuisine[i];
                cuisineStars.text = meGameController.playerDaya.iCurrentStars[i] + "/" + meLevelController.instance.iCusineMaxStars[i];
                value = (int)meGameController.playerDaya.CuisinData[i].cusineType;
                currentLev = meGameController.playerDaya.CuisinData[i].currentLevel;
            }

        }


        switch (value)
        {
            case 1: cuisineName.text = "Northern Delight | Lvl " + (currentLev + 1);
                break;
            case 2: cuisineName.text = "Southern Delight | Lvl " + (currentLev + 1);
                break;
            case 3: cuisineName.text = "Coastal Delight | Lvl " + (currentLev + 1);
                break;
            case 4: cuisineName.text = "IndoChinese Delight | Lvl " + (currentLev + 1);
                break;
        }

    }

    public void ContinueGameButton()
    {
        HideRoot();
        meGameController.controller.InvokeButtonMethod(ContinueGameMethod);
    }

    void ContinueGameMethod()
    {
        if (meGameController.playerDaya.CuisinData[3].isCuisineIntroduced)

        {
            Debug.Log("unlocked : " + meGameController.playerDaya.CuisinData[3].cusineType + " < > " + meGameController.playerDaya.CuisinData[3].currentLevel);
            UIRoot.root.cuisineScreen.OnCardSelectPlay(4);
        }
        else if (meGameController.playerDaya.CuisinData[2].isCuisineIntroduced)

        {
            Debug.Log("unlocked : " + meGameController.playerDaya.CuisinData[2].cusineType + "|" + meGameController.playerDaya.CuisinData[2].currentLevel);
            UIRoot.root.cuisineScreen.OnCardSelectPlay(3);
        }
        else if (meGameController.playerDaya.CuisinData[1].isCuisineIntroduced)

        {
            Debug.Log("unlocked : " + meGameController.playerDaya.CuisinData[1].cusineType + "|" + meGameController.playerDaya.CuisinData[1].currentLevel);
            UIRoot.root.cuisineScreen.OnCardSelectPlay(2);

        }
        else if (meGameController.playerDaya.CuisinData[0].isCuisineIntroduced)
        {
            Debug.Log("unlocked : " + meGameController.playerDaya.CuisinData[0].cusineType + "|" + meGameController.playerDaya.CuisinData[0].currentLevel);
            UIRoot.root.cuisineScreen.OnCardSelectPlay(1);

        }
    }

    public void MoreGamesButton()
    {
        Debug.Log("Analytic :: Screens.More_By_EVLARA");
        meAnalyticsManager.Instance.setScreenEvent(Screens.More_By_EVLARA);

        Invoke("MoreGamesURL", 0.15f);

    }
    public void MoreGamesURL()
    {
        Application.OpenURL("https://moregames.example/games");
    }

    public void OnSettingsButton()
    {
        UIRoot.root.popups.settings.Show();
    }

    #endregion 
    #region Notification Button update
    //set active attribute

    public void ToggleRewardButtonVisibility(bool isActive_)
    {
        DailyReward.gameObject.SetActive(isActive_);
    }

    #endregion

    IEnumerator SetImageInUrl(string url)
    {
        WWW www = new WWW(url);

        yield return www;

        CrossPromoImage.sprite = Sprite.Create(www.texture,
           new Rect(0, 0, 128, 128), new Vector2(0.5f, 0.5f));


    }

    public void OnClickEventPanel()
    {
        try
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                if (meFireCompleteTask.Instance.CrossPromoFromRemote.Length > 0)
                {
                    //get remote url in cross promo

                    RemoteCrosspromo crosspromoData;
                    crosspromoData = JsonUtility.FromJson<RemoteCrosspromo>(meFireCompleteTask.Instance.CrossPromoFromRemote);
                    Debug.Log("CrossPromo : Store url available");
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Cross_Promo_Tap);
                    meAnalyticsManager.Instance.LogFacebookEvent(Screens.Cross_Promo_Tap.Value);
                    Debug.Log("CrossPromo : Analytics fired");
                    Application.OpenURL(crosspromoData.crossPromoStoreURL);
                }
                else
                {
                    Debug.Log("CrossPromo : store url not available");
                }
            }
            else
            {
                Debug.Log("CrossPromo : Store Internet not available !");
            }
        }
        catch
        {
            Debug.Log("CrossPromo : Store url Error!");
        }
    }

    //When Clicked on PackButton on mainMenu
    public void PackButton()
    {
        UIRoot.root.iapData.Show();
        UIRoot.root.iapData.OnPackButtonClicked();
    }
}
