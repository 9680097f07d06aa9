/*
 * Popup that sells one of three coin offers, tied to store product indices 20, 21 and 22.
 * CoinOffer refreshes all three cards from the store data, and ShowCoinOffer reveals the chosen
 * card and records it in activeIndex, which PurchaseOffer uses to pick the product. A
 * purchase-completed event from the store closes the popup and plays coins to the HUD when the
 * bought product is one of the three.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DiwaliOfferCoin {
	public products productID;
	public float iPurchaseCost;
	public string productPrice_Discounted;
	public string productPrice_Actual;
	public int iPurchaseQuantity_Coins;
	public Sprite icon;
}

public class UIPopupCoinOffer : meUI.UIMonoProperty
{
	public DiwaliOfferCoin[] offers;

	public UICoinOfferCard[] coinOfferCards;

	private const int coinOffer_1_productIndex = 20;
	private const int coinOffer_2_productIndex = 21;
	private const int coinOffer_3_productIndex = 22;

	/// <summary>
	/// -1 until ShowCoinOffer runs; PurchaseOffer does nothing for any value outside 0 to 2.
	/// </summary>
	int activeIndex = -1;

	private void Start(){
		UIRoot.root.iapData.productBoughtInfo += ClosePopUpIfPurchasedSuccessfully;
	}
		/// <summary>
		/// Unsubscribe productPurchased Info Delegates
		/// </summary>
	void OnDisable(){
		UIRoot.root.iapData.productBoughtInfo -= ClosePopUpIfPurchasedSuccessfully;
	}

	private void Update(){
	}

	public override void Show ()
	{
		// Not shown while a UI tutorial is running.
		if (UIRoot.root.tutorial.isInUITutorial())
			return;
		base.Show ();
		root.GetComponent<Animator> ().SetTrigger ("In");
	}

	/// <summary>
	/// Diwali special event on -  Refreshing Coin offer
	/// </summary>
	public UIPopupCoinOffer CoinOffer(){
		RefresCoinOffers();
		// Returns the popup so a call can follow on it.
		return this;
	}

		private void RefresCoinOffers()
	{
		coinOfferCards[0].SetOfferCard( UIRoot.root.iapData.FoundGameProductInAllProducts(coinOffer_1_productIndex) );
		coinOfferCards[1].SetOfferCard( UIRoot.root.iapData.FoundGameProductInAllProducts(coinOffer_2_productIndex) );
		coinOfferCards[2].SetOfferCard( UIRoot.root.iapData.FoundGameProductInAllProducts(coinOffer_3_productIndex) );
	}

	public void ShowCoinOffer(int OfferIndex){
		activeIndex = OfferIndex;


		Debug.Log("IAP: ACTIVE INDEX" + activeIndex);
		for (int i = 0; i < 3; i++) {
			// Only the card at OfferIndex is shown; an index outside 0 to 2 hides all three but
			// still shows the popup.
			if (OfferIndex == i) // Show card
				coinOfferCards [i].gameObject.SetActive (true);
			else
				coinOfferCards [i].gameObject.SetActive (false);
		}
		Show ();
	}

	public void OnClose(){
		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
		Invoke ("Hide", .05f);
		// Closing also closes the market; CloseOnlyOfferPopup leaves the market open.
		UIRoot.root.market.OnClose ();
	}

	private void ClosePopUpIfPurchasedSuccessfully(int purchasedProductIndex_){
		Debug.Log("IAP: PurchasedSuccessfully fun enter----" + purchasedProductIndex_);

		if(purchasedProductIndex_ == coinOffer_1_productIndex || purchasedProductIndex_ == coinOffer_2_productIndex || purchasedProductIndex_ == coinOffer_3_productIndex)
		{
			// Coins fly from card 0's position whichever offer was bought.
			UIRoot.root.PlayCoinToHUD(coinOfferCards[0].transform.position);
			OnClose();
			Debug.Log("IAP: Coin Offer Close here----" );
		}

	}

	public void PurchaseOffer(){
		if (activeIndex == 0){

			UIRoot.root.iapData.OnPurchaseButtonClicked(coinOffer_1_productIndex);
		}
		if (activeIndex == 1){

			UIRoot.root.iapData.OnPurchaseButtonClicked(coinOffer_2_productIndex);
		}
		if (activeIndex == 2){

			UIRoot.root.iapData.OnPurchaseButtonClicked(coinOffer_3_productIndex);
		}

	}

	public void CloseOnlyOfferPopup()
	{
		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
		Invoke("Hide", .05f);
	}
}
