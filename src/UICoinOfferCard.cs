/*
 * Fills and drives one coin offer card in the offer popup. SetOfferCard writes the discounted and
 * slash prices from a GameProduct, or N/A for both when there is no internet, and puts the first
 * reward amount in the description. The purchase button passes productID to meInAppController.
 * onPurchaseSucess closes the offer popup and, for the three recommended coin offers, credits
 * Coins and shows a success message.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219, 0414, 0162

#pragma warning disable 0219, 0414

public class UICoinOfferCard : MonoBehaviour
{
    public GameObject root;
    public Text txCostDiscounted;
    public Text txCostActual;
    public Text txHeading;
    public Text description;
    public Image imIcon;
    public products productID;

    float ipurchaseCost;
    int Coins;                                                                          // Amount of coins to be rewarded for this product
    int Supplies;

    private void Start()
    {


    }

    private void Update()
    {

    }

    #region Actions
    public void Show()
    {
        root.SetActive(true);
    }

    public void Hide()
    {
        root.SetActive(false);
    }

    public void SetOfferCard(GameProduct gameProduct_)
    {
        // A null product leaves every text as it was; a non-null one needs at least one entry in
        // productRewards.
        if (gameProduct_ != null)
        {
            if (meGameController.controller.pluginManager.checkInternetAvailability())
            {
                txCostActual.text = gameProduct_.iapSlashValue;
                txCostDiscounted.text = gameProduct_.iapValue;
				Debug.Log("IAP : Slash Price from SetOffer Card : "+ gameProduct_.iapSlashValue);
                
            }
            else
            {
                txCostActual.text = "N/A";
                txCostDiscounted.text = "N/A";
            }
            description.text = "+ " + gameProduct_.productRewards[0].amount;
        }

    }

    public void OnPurchaseButtonPress()
    {
        if (meInAppController.instance != null)
        {
            meInAppController.instance.BuyConsumable(productID);
        }
    }

    public void onPurchaseSucess(products product)
    {
		UIRoot.root.coinOffer.CloseOnlyOfferPopup();
        if (product == products.recommended_coin_offer_1)
        {
            meGameController.UpdateCurrencyAndUI(Coins, 0, 0, 0);
			ShowSucessMsg(" " + Coins + " Coins");

        }

        if (product == products.recommended_coin_offer_2)
        {
            meGameController.UpdateCurrencyAndUI(Coins, 0, 0, 0);
			ShowSucessMsg(" " + Coins + " Coins");
        }

        if (product == products.recommended_coin_offer_3)
        {
			meGameController.UpdateCurrencyAndUI(Coins, 0, 0, 0);
			ShowSucessMsg(" " + Coins + " Coins");
        }

    }

	private void ShowSucessMsg(string MessageToDisplay)
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);
		// Uses entry 2 of the info popup list for the title and description, appends the reward
		// text, and gives the Done button the coin offer object and CloseOnlyOfferPopup.
		UIRoot.root.popups.infopopup.ShowGeneralInfo(2, UIRoot.root.popups.infopopup.popUpDataList[2].Title,
														UIRoot.root.popups.infopopup.popUpDataList[2].Descriptaion + MessageToDisplay,
															"Done",
															UIRoot.root.coinOffer.gameObject, "CloseOnlyOfferPopup").Show();
	}
    #endregion
}
