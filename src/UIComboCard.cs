/*
 * Drives a starter-pack offer card. It fills reward and price text from the in-app purchase
 * product stored at a fixed index, and starts a purchase for that index when a connection is
 * available. Start subscribes ClosePopUpIfPurchasedSuccessfully to iapData.productBoughtInfo, and
 * OnDisable removes it. When the event reports the same index, the handler flags the pack as
 * bought, saves, plays the coin effect and closes the enclosing UIShopCombo. OfferPack is a
 * serializable record of one offer's type, purchase flag and coin, supply and gem rewards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIComboCard : MonoBehaviour
{
	public GameObject root;
	[Header("----- Combo Card Data------")]
	public Text txCost;
	public Text txHeading;
	public Text description;
	public Text coinText;
	public Text gemText;
	public Text supplyText;
	public Text powerUpText;
	public Text slashText1;
	public Text slashText2;
	public Text buyText;
	public Text discountText;
	public Image imIcon;
	public products productID;
	private float ipurchaseCost;
	private int Coins;
	private int Supplies;
	private int Gems;
	private int powerUp;
	private int count;
	/// <summary>
	/// Index of the starter pack in the IAP product list. The same value reads the product, starts
	/// the purchase and matches the bought-product event, so all three must agree.
	/// </summary>
	const int starterPackProductIndexInAllProducts = 23;

	[Header("-------- Offer Pack Type Data-------")]
	public List<OfferPack> OfferPackDetails = new List<OfferPack>();

	private void Start()
	{
		UIRoot.root.iapData.productBoughtInfo += ClosePopUpIfPurchasedSuccessfully;
		// Runs the refresh at 0, 1 and 3 seconds. Each run rereads the product, so text skipped
		// because the product was missing can still be filled by a later run.
		Invoke("SetComboCardData", 0f);
		Invoke("SetComboCardData", 1f);
		Invoke("SetComboCardData", 3f);
	}

	private void OnDisable()
	{
		UIRoot.root.iapData.productBoughtInfo -= ClosePopUpIfPurchasedSuccessfully;
	}

	public void Show()
	{
		root.SetActive(true);
	}

	public void Hide()
	{
		root.SetActive(false);
	}

	public void CloseWindow()
	{
		GetComponentInParent<UIShopCombo>().OnClose();
	}

	public void SetComboCard(ShopCombo data)
	{
	}


	public void SetComboCardData()
	{
		GameProduct gameProduct = UIRoot.root.iapData.FoundGameProductInAllProducts(starterPackProductIndexInAllProducts);
		if (gameProduct != null)
		{
			// Rewards are read by position. Slot 0 fills the coin text only if it is a COINS
			// reward, and slot 1 fills the supply text only if it is SUPPLIES. With fewer than two
			// rewards both texts keep their previous values, while the price text still updates.
			if (gameProduct.productRewards.Count > 1)
			{
				if (gameProduct.productRewards[0].rewardType == IapRewardData.COINS)
				{
					coinText.text = gameProduct.productRewards[0].amount.ToString();
				}
				if (gameProduct.productRewards[1].rewardType == IapRewardData.SUPPLIES)
				{
					supplyText.text = gameProduct.productRewards[1].amount.ToString();
				}
			}
			buyText.text = gameProduct.iapValue;
		}
	}

	public void OnPurchaseButtonPress()
	{
		// Without a connection no purchase starts. Instead the info popup shows entry 0 of
		// popUpDataList with an OK button.
		if(meGameController.controller.pluginManager.checkInternetAvailability()) {
			UIRoot.root.iapData.OnPurchaseButtonClicked(starterPackProductIndexInAllProducts);
		}
		else
		{
			UIRoot.root.popups.infopopup.ShowGeneralInfo((int)PopUpType.noInternetConnection, UIRoot.root.popups.infopopup.popUpDataList[0].Title, UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion, "OK", null, null).Show();
		}
	}

	void ClosePopUpIfPurchasedSuccessfully(int purchasedProductIndex_)
	{
		if(purchasedProductIndex_ == starterPackProductIndexInAllProducts)
		{
			meGameController.playerDaya.isCombo1Purchased = true;
			DataLoaderController.instance.Save();
			UIRoot.root.PlayCoinToHUD(coinText.transform.position);
			CloseWindow();
		}
	}

	public void onPurchaseSucess(products product)
	{
		if(product == products.combo_1) {
			if(UIRoot.root.isStarterPackagePurchasable)
			{
				// The purchased flag is checked before granting and set after it, so a repeated
				// success call for combo_1 grants nothing.
				if(!meGameController.playerDaya.isCombo1Purchased)
				{
					meGameController.playerDaya.isRemoveAdsPurchased = true;
					meGameController.UpdateCurrencyAndUI(Coins, 0, Supplies, 0);
					meGameController.playerDaya.isCombo1Purchased = true;
					UIRoot.root.comboShop.OnClose();
					ShowSucessMsg(" the masala express starter pack");
				}
			}
		}
		if(product == products.combo_Diwali_Starter)
		{

		}
	}

	void PurchaseSpecialOfferAtIndex(int index_)
	{

	}

	void ShowSucessMsg(string MessageToDisplay)
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);
		UIRoot.root.popups.infopopup.ShowLayOverinfo((int)PopUpType.Message, 
			UIRoot.root.popups.infopopup.popUpDataList[2].Title, 
			UIRoot.root.popups.infopopup.popUpDataList[2].Descriptaion + MessageToDisplay);
	}
}
#region DataClasses
[System.Serializable]
public class OfferPack
{
	public string OfferName;
	public int ID;
	public OfferPackType offerType;
	public SpecialOfferType specialOfferType;
	public bool isOfferPackPurchased;
	public int CoinRewardValue;
	public int SupplyRewardValue;
	public int GemRewardValue;

	public OfferPack(string oferPAck, int id, OfferPackType offertype, SpecialOfferType speOffertype, bool isOfferpurchased, int coinRewrd, int supplyrerdVal, int gemRewrd)
	{
		OfferName = oferPAck;
		ID = id;
		offerType = offertype;
		specialOfferType = speOffertype;
		isOfferPackPurchased = isOfferpurchased;
		CoinRewardValue = coinRewrd;
		SupplyRewardValue = supplyrerdVal;
		GemRewardValue = gemRewrd;
	}
}
#endregion
