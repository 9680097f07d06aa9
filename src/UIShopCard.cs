/*
 * Drives one shop card: SetShopCard fills or hides it from a ShopCardData, the button sends its
 * product to meInAppController, and onPurchaseSucess applies what was bought. Quantity-based
 * products are forwarded to UIShop.OnPurchaseButtonClick, while the unlimited and basket-upgrade
 * products set PlayerData flags directly. After a basket upgrade the success popup is given
 * ScaleAndMoveSupplyBasket on this card by name, which flies the icon toward the HUD and then
 * refreshes the supply tab so the bought card is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopCard : MonoBehaviour
{
	public enum ShopCurrencyType
	{
		SUPPLY,
		DIAMOND,
		COIN
	}

	public GameObject root;

	public Text txCost;

	public Text txPurchasePoints;

	public Image imIcon;

	public ShopCurrencyType type;

	private float ipurchaseCost;

	private int ipurchaseQunatity;

	private Sprite spIcon;

	public string productPrice;

	public products productID;

	public void Show()
	{
		root.SetActive(value: true);
	}

	public void Hide()
	{
		root.SetActive(value: false);
	}

	public void SetShopCard(ShopCurrencyType typ, UIShop.ShopCardData data)
	{
		// A non-supply card with both cost and quantity at 0 is hidden; supply cards are never
		// hidden by this rule.
		if (typ != ShopCurrencyType.SUPPLY && data.iPurchaseCost == 0f && data.iPurchaseQuantity == 0)
		{
			root.SetActive(value: false);
		}
		else if (data.productID == products.supplies_basket_upgrade && meGameController.playerDaya.isBaskedUpgradePurchased)
		{
			// An upgrade already bought hides the card's parent slot and sets the grandparent grid
			// spacing to 50 on x.
			root.transform.parent.parent.GetComponent<GridLayoutGroup>().spacing = new Vector2(50f, 0f);
			root.transform.parent.gameObject.SetActive(value: false);
		}
		else
		{
			ipurchaseCost = data.iPurchaseCost;
			ipurchaseQunatity = data.iPurchaseQuantity;
			productPrice = data.productPrice;
			productID = data.productID;
			type = typ;
			spIcon = data.icon;
			SetPrice();
			txPurchasePoints.text = data.productDescription;
		}
	}

	public void SetShopCard(UIShop.ShopCardData data)
	{
	}

	private void SetPrice()
	{
		if (meGameController.controller.pluginManager.checkInternetAvailability())
		{
			// Online shows the stored price string; offline shows "N/A" whatever the data holds.
			txCost.text = string.Empty + productPrice;
		}
		else
		{
			txCost.text = "N/A";
		}
		if (spIcon != null)
		{
			imIcon.sprite = spIcon;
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
		if (product == products.supplies_basket_upgrade)
		{
			PurchaseSucess_UpgradeBasket();
		}
		else if (product == products.supplies_unlimited)
		{
			meGameController.playerDaya.isUnlimitedLifePurchased = true;
			meGameController.playerDaya.isRemoveAdsPurchased = true;
			meGameController.UpdateUI();
			// In game, in a tutorial, or before the story has played, a toast is shown instead of
			// the popup.
			if (meGameController.controller.isInGameTutorial() || meGameController.controller.isGameStateInGame() || UIRoot.root.tutorial.isInUITutorial() || !meGameController.playerDaya.isStoryPlayed)
			{
				meGameController.controller.pluginManager.showTost("All your purchases have been restored");
			}
			else
			{
				ShowSucessMsg(" unlimited supplies", "OnClose");
			}
		}
		else if (ipurchaseQunatity > 0)
		{
			// Any other product grants only when the quantity stored by SetShopCard is above 0.
			meGameController.playerDaya.isRemoveAdsPurchased = true;
			UIRoot.root.shop.OnPurchaseButtonClick(type, ipurchaseCost, ipurchaseQunatity);
		}
	}

	private void PurchaseSucess_UpgradeBasket()
	{
		meGameController.playerDaya.supplyMaxAmount = meGameController.controller.MaxSupplyCapping;
		meGameController.playerDaya.isBaskedUpgradePurchased = true;
		meGameController.playerDaya.isRemoveAdsPurchased = true;
		// The cap is raised to MaxSupplyCapping before the basket is filled with 100.
		meGameController.FillBasket(100);
		if (meGameController.controller.isGameStateInGame() || UIRoot.root.tutorial.isInUITutorial() || !meGameController.playerDaya.isStoryPlayed)
		{
			meGameController.controller.pluginManager.showTost("All your purchases have been restored");
		}
		else
		{
			ShowSucessMsg_(" supply basket ", "ScaleAndMoveSupplyBasket");
		}
	}

	private void ScaleAndMoveSupplyBasket()
	{
		// Moving the icon under the shop root takes it out of the card before it travels.
		imIcon.transform.parent = UIRoot.root.shop.root.transform;
		StartCoroutine(ScaleOverTime(0.25f));
		StartCoroutine(MoveOverTime(0.25f));
		// Both coroutines wait 0.5 s and then run 0.25 s, ending near 0.75 s, so hiding at 0.8 s
		// comes after the motion.
		Invoke("HideImage", 0.8f);
	}

	private System.Collections.IEnumerator ScaleOverTime(float time)
	{
		yield return new WaitForSeconds(0.5f);
		Vector3 originalScale = imIcon.transform.localScale;
		Vector3 destinationScale = new Vector3(0.3f, 0.3f, 1f);
		float currentTime = 0f;
		do
		{
			// The do-while applies at least one frame; Vector3.Lerp clamps t at 1, and e.g. at
			// 0.125 s of 0.25 s the scale is halfway to 0.3.
			imIcon.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
			currentTime += Time.deltaTime;
			yield return null;
		}
		while (currentTime <= time);
	}

	private System.Collections.IEnumerator MoveOverTime(float time)
	{
		yield return new WaitForSeconds(0.5f);
		Vector3 originalPosition = imIcon.transform.position;
		// The target is read once after the delay, so later movement of the HUD icon is not
		// followed.
		Vector3 destinationposition = UIRoot.root.hud.worldHud.upgradedSupplyIcon.transform.position;
		float currentTime = 0f;
		do
		{
			imIcon.transform.position = Vector3.Lerp(originalPosition, destinationposition, currentTime / time);
			currentTime += Time.deltaTime;
			yield return null;
		}
		while (currentTime <= time);
	}

	private void HideImage()
	{
		imIcon.gameObject.SetActive(value: false);
		UIRoot.root.shop.OnUpgradeBasketPurchased();
	}

	private void ShowSucessMsg(string MessageToDisplay, string method)
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow);
		UIRoot.root.popups.infopopup.ShowGeneralInfo(2, UIRoot.root.popups.infopopup.popUpDataList[2].Title, UIRoot.root.popups.infopopup.popUpDataList[2].Descriptaion + MessageToDisplay, "Done", UIRoot.root.shop.gameObject, method).Show();
	}

	private void ShowSucessMsg_(string MessageToDisplay, string method)
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow);
		// Unlike ShowSucessMsg, which passes the shop object, this passes the card's own object
		// with the method name.
		UIRoot.root.popups.infopopup.ShowGeneralInfo(2, UIRoot.root.popups.infopopup.popUpDataList[2].Title, UIRoot.root.popups.infopopup.popUpDataList[2].Descriptaion + MessageToDisplay, "Done", base.gameObject, method).Show();
	}
}
