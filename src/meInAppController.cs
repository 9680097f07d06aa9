using System;
using UnityEngine;
using UnityEngine.Purchasing;
using LorroNix.Purchasing;

/// <summary>
/// The older shop's store path: the products enum names are the store ids. It registers them with
/// PurchasingManager (which meIAPData initializes); a purchase the store reports paid is handed to
/// the shop cards selling that product through their onPurchaseSucess.
/// </summary>
public class meInAppController : MonoBehaviour
{
	public static meInAppController instance;

	void Awake()
	{
		instance = this;
		foreach (products product in Enum.GetValues(typeof(products)))
		{
			PurchasingManager.Instance.AddProductID(product.ToString(), isOneOffProduct(product) ? ProductType.NonConsumable : ProductType.Consumable);
		}
	}

	/// <summary>
	/// The basket upgrade and unlimited supplies are bought once.
	/// </summary>
	bool isOneOffProduct(products product)
	{
		return product == products.supplies_basket_upgrade || product == products.supplies_unlimited;
	}

	public void BuyConsumable(products product)
	{
		Debug.Log("IAP : Buy product " + product);
		PurchasingManager.Instance.BuyProductID(product.ToString());
	}

	/// <summary>
	/// Copies the store prices into the shop's coin and supply card data.
	/// </summary>
	public void getListOfProduct()
	{
		SetStorePrices(UIRoot.root.shop.coinData);
		SetStorePrices(UIRoot.root.shop.SupplyData);
	}

	void SetStorePrices(UIShop.ShopCardData[] cardData)
	{
		foreach (UIShop.ShopCardData data in cardData)
		{
			LorroNix.Purchasing.Product product = PurchasingManager.Instance.GetSpecificProductByProductId(data.productID.ToString());
			if (product != null && !string.IsNullOrEmpty(product.Price))
			{
				data.productPrice = product.Price;
			}
		}
	}

	/// <summary>
	/// Reached through meIAPData for the products it does not list.
	/// </summary>
	public bool OnPurchaseProcess(LorroNix.Purchasing.Product product, PurchaseError purchaseError)
	{
		if (purchaseError != null)
		{
			Debug.Log("IAP : Purchase of " + product.ID + " failed " + purchaseError._purchasefailureReason);
			return false;
		}
		Debug.Log("IAP : Purchase of " + product.ID + " paid");
		products bought = (products)Enum.Parse(typeof(products), product.ID);
		foreach (UIShopCard card in FindObjectsOfType<UIShopCard>())
		{
			if (card.productID == bought)
				card.onPurchaseSucess(bought);
		}
		foreach (UICoinOfferCard card in FindObjectsOfType<UICoinOfferCard>())
		{
			if (card.productID == bought)
				card.onPurchaseSucess(bought);
		}
		foreach (UIComboCard card in FindObjectsOfType<UIComboCard>())
		{
			if (card.productID == bought)
				card.onPurchaseSucess(bought);
		}
		return true;
	}
}
