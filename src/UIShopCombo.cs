/*
 * Drives the combo and special-offer shop panel. Start seeds a list of five starter-pack offers
 * and tries to persist it as JSON. Show and OnClose lock and unlock the world HUD's currency and
 * daily-challenge buttons around the panel's visibility. ValidatePurchase grants a pack through
 * meGameController and records purchase flags on its player data. ShopCombo at the end is an
 * inspector-serializable record of one combo product, with its price and the supplies and coins it
 * gives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopCombo : meUI.UIMonoProperty
{
    public ShopCombo[] combos;
    public UIComboCard[] comboCards;
    public UIComboCard[] specialOfferCard;
    public GameObject starterPackPanel;
    public GameObject specialOfferPanel;
    private int coins;
    private int gems;
    private int supplies;
    private int powerup;
    public string path;
    public System.Collections.Generic.List<OfferPack> syncOfferPackData = new System.Collections.Generic.List<OfferPack>();
    private void Start()
    {
        #region  Sync Data
       path = Application.dataPath + "/shopData.json";
        // WriteJsonData runs before the Add calls below, so it serializes syncOfferPackData as it
        // stands at that moment, and it writes nothing unless the file already exists.
        WriteJsonData();
        // SetComboData is deferred two seconds by Invoke, so it runs after the offer list below
        // has been filled.
        Invoke(nameof(SetComboData), 2f);


        //StarterPack Offers
        syncOfferPackData.Add(new OfferPack("ABC", 3, OfferPackType.StarterPack, SpecialOfferType.SpecialOffer1, true, 1000, 50, 100));
        syncOfferPackData.Add(new OfferPack("DEF", 4, OfferPackType.StarterPack, SpecialOfferType.SpecialOffer2, true, 2000, 150, 200));
        syncOfferPackData.Add(new OfferPack("GHI", 5, OfferPackType.StarterPack, SpecialOfferType.SpecialOffer3, true, 3000, 250, 300));
        syncOfferPackData.Add(new OfferPack("JKL", 6, OfferPackType.StarterPack, SpecialOfferType.SpecialOffer4, true, 4000, 350, 400));
        syncOfferPackData.Add(new OfferPack("MNO", 7, OfferPackType.StarterPack, SpecialOfferType.SpecialOffer5, true, 5000, 550, 500));
        #endregion
    }
    public override void Show()
    {
        // The HUD currency and daily-challenge buttons stay locked while the shop is open, and
        // OnClose re-enables these same seven buttons.
        UIRoot.root.hud.worldHud.btnCoin.interactable = false;
        UIRoot.root.hud.worldHud.btnGem.interactable = false;
        UIRoot.root.hud.worldHud.btnSupply.interactable = false;
        UIRoot.root.hud.worldHud.coinBtn.interactable = false;
        UIRoot.root.hud.worldHud.supplyBtn.interactable = false;
        UIRoot.root.hud.worldHud.gemBtn.interactable = false;
        UIRoot.root.hud.worldHud.dailyChallengeButton.interactable = false;
        UIRoot.root.hud.worldHud.gemVideoRoot.SetActive(false);
        base.Show();
        // This runs after base.Show so the shop appears without the shared popup back panel behind
        // it.
        UIRoot.root.popups.backPanel.SetActive(false);
    }
    public void SetComboData()
    {
    }
    public void SetSpecialData()
    {

    }
    /// <summary>
    /// Leaves at most one special-offer card visible. Every card is hidden first, then only the
    /// card at index is shown, so an index below zero or past the end leaves all cards hidden.
    /// </summary>
    public void ActivateSpecialOfferCardAtIndex(int index)
    {
        for (int i = 0; i < specialOfferCard.Length; i++)
        {
            specialOfferCard[i].gameObject.SetActive(false);
        }

        if(index >= 0 && index < specialOfferCard.Length)
        {
            specialOfferCard[index].gameObject.SetActive(true);
        }
    }
    public void ValidatePurchase()
    {
        // A player without the combo gets it on the first call. The remove-ads flag is also set,
        // the stored coins, gems, supplies and powerup amounts are added, and the shop closes
        // through the shared UIRoot instance.
        if (!meGameController.playerDaya.isCombo1Purchased)
        {
            meGameController.playerDaya.isRemoveAdsPurchased = true;
            meGameController.UpdateCurrencyAndUI(coins, gems, supplies, powerup);
            meGameController.playerDaya.isCombo1Purchased = true;
            UIRoot.root.comboShop.OnClose();
        }
        else if (!meGameController.playerDaya.isSpecialOfferPurchased)
        {
            // The card is chosen by the saved count before the count is checked. For example, a
            // count of 5 goes to ActivateSpecialOfferCardAtIndex, which hides every card if the
            // array has five or fewer entries, and the count is then reset to 0 below.
            UIRoot.root.comboShop.ActivateSpecialOfferCardAtIndex(meGameController.playerDaya.specialOfferPurchasedCount);
            if(meGameController.playerDaya.specialOfferPurchasedCount > 4)
            {
                meGameController.playerDaya.specialOfferPurchasedCount = 0;
            }
            meGameController.UpdateCurrencyAndUI(coins, gems, supplies, powerup);
            meGameController.playerDaya.isSpecialOfferPurchased = true;
            UIRoot.root.comboShop.specialOfferPanel.SetActive(true);
        }
    }
    public void WriteJsonData()
    {
        string path = Application.dataPath + "/shopdata.json";
        if (System.IO.File.Exists(path))
        {
            // Overwrites the existing file with the list as serialized by Unity's JsonUtility.
            string data = JsonUtility.ToJson(syncOfferPackData);
            System.IO.File.WriteAllText(path, data);
        }
    }
    /// <summary>
    /// Refreshes the panel and returns this same instance, so a caller can chain further calls on
    /// it.
    /// </summary>
    public UIShopCombo ComboShop()
    {
        RefreshComboShop();
        return this;
    }
    private void RefreshComboShop()
    {
    }

    public void ShowComboShop()
    {
        Show();
    }

    public void OnClose()
    {
        UIRoot.root.hud.worldHud.btnCoin.interactable = true;
        UIRoot.root.hud.worldHud.btnGem.interactable = true;
        UIRoot.root.hud.worldHud.btnSupply.interactable = true;
        UIRoot.root.hud.worldHud.coinBtn.interactable = true;
        UIRoot.root.hud.worldHud.supplyBtn.interactable = true;
        UIRoot.root.hud.worldHud.gemBtn.interactable = true;
        UIRoot.root.hud.worldHud.dailyChallengeButton.interactable = true;
        // Show switched gemVideoRoot off, but the close path lets the HUD set its gem ad button
        // state rather than reactivating that object directly.
        UIRoot.root.hud.SetHUDGemAdsButton();
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        // Hide is looked up by name and runs 0.05 seconds later rather than immediately.
        Invoke("Hide", 0.05f);
    }
}
/// <summary>
/// Plain data for one combo product, serializable so the combos array can be filled in the Unity
/// inspector.
/// </summary>
[System.Serializable]
public class ShopCombo
{
    public products productID;
    public float iPurchaseCost;
    public string productPrice;
    public int iPurchaseQuantity_Supplies;
    public int iPurchaseQuantity_Coins;
    public Sprite icon;
}
