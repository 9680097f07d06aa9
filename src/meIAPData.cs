using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using LorroNix.Purchasing;

/// <summary>
/// The shop panel and its store: the products come from allProduct (the scene's list, or the remote
/// JSON), prices from the store, purchases go to the store through PurchasingManager. Only a purchase
/// the store reports paid grants the product's rewards, and then productBoughtInfo(index) is raised.
/// </summary>
public class meIAPData : MonoBehaviour
{
	public static meIAPData iapDaTa;

	public delegate void ProductBoughtInfo(int productIndex);
	/// <summary>
	/// Raised with the product's index in allProduct after its rewards were granted.
	/// </summary>
	public ProductBoughtInfo productBoughtInfo;

	public GameObject root;

	[Header("------------Shop Panels---------------")]
	public GameObject coinPanel;
	public GameObject gemsPanel;
	public GameObject supplyPanel;
	public GameObject packPanel;

	public AllProducts allProduct = new AllProducts();

	/// <summary>
	/// True while the supply panel is open, so a supply purchase made there is not announced as restored.
	/// </summary>
	public bool isSupplyPurchasePopupShow = false;

	void Awake()
	{
		iapDaTa = this;
	}

	void Start()
	{
		InitializeIapProductForRemote();
	}

	public void Show()
	{
		root.SetActive(true);
	}

	public void Hide()
	{
		isSupplyPurchasePopupShow = false;
		root.SetActive(false);
	}

	public void OnCoinButtonClicked()
	{
		ShowPanel(coinPanel);
		meAnalyticsManager.Instance.onShopOpen("Coin Shop");
	}

	public void OnGemsButtonClicked()
	{
		ShowPanel(gemsPanel);
		meAnalyticsManager.Instance.onShopOpen("Gems Shop");
	}

	public void OnSupplyButtonClicked()
	{
		ShowPanel(supplyPanel);
		meAnalyticsManager.Instance.onShopOpen("Supply Shop");
	}

	public void OnPackButtonClicked()
	{
		ShowPanel(packPanel);
		meAnalyticsManager.Instance.onShopOpen("Pack Shop");
	}

	void ShowPanel(GameObject panel)
	{
		coinPanel.SetActive(panel == coinPanel);
		gemsPanel.SetActive(panel == gemsPanel);
		supplyPanel.SetActive(panel == supplyPanel);
		packPanel.SetActive(panel == packPanel);
		isSupplyPurchasePopupShow = panel == supplyPanel;
	}

	public void OnPurchaseButtonClicked(int productIndex)
	{
		BuyProductById(allProduct.products[productIndex].productId);
	}

	public void BuyProductById(string productId)
	{
		Debug.Log("IAP : Buy product " + productId);
		PurchasingManager.Instance.BuyProductID(productId);
	}

	/// <summary>
	/// Null when there is no product at that index.
	/// </summary>
	public GameProduct FoundGameProductInAllProducts(int productIndex)
	{
		if (productIndex >= 0 && productIndex < allProduct.products.Count)
		{
			return allProduct.products[productIndex];
		}
		return null;
	}

	/// <summary>
	/// The store's localized price, or the product's own iapValue while the store gives none.
	/// </summary>
	public string GetProductPrice(int productIndex)
	{
		GameProduct gameProduct = allProduct.products[productIndex];
		LorroNix.Purchasing.Product product = PurchasingManager.Instance.GetSpecificProductByProductId(gameProduct.productId);
		return product != null && !string.IsNullOrEmpty(product.Price) ? product.Price : gameProduct.iapValue;
	}

	/// <summary>
	/// The struck-through price is the store price of slashProductId, or iapSlashValue.
	/// </summary>
	public string GetProductsSlashPrice(int productIndex)
	{
		GameProduct gameProduct = allProduct.products[productIndex];
		if (string.IsNullOrEmpty(gameProduct.slashProductId))
		{
			return gameProduct.iapSlashValue;
		}
		LorroNix.Purchasing.Product product = PurchasingManager.Instance.GetSpecificProductByProductId(gameProduct.slashProductId);
		return product != null && !string.IsNullOrEmpty(product.Price) ? product.Price : gameProduct.iapSlashValue;
	}

	public void GetAllProductsPriceFromStore()
	{
		for (int i = 0; i < allProduct.products.Count; i++)
		{
			allProduct.products[i].iapValue = GetProductPrice(i);
		}
	}

	public void GetAllProductsSlashPriceFromStore()
	{
		for (int i = 0; i < allProduct.products.Count; i++)
		{
			allProduct.products[i].iapSlashValue = GetProductsSlashPrice(i);
		}
	}

	/// <summary>
	/// Replaces the product list with the remote one when remote config sent any; a list that does
	/// not parse keeps the current one.
	/// </summary>
	public void ReadFromJsonDataAndUpdateFieldsREmotely()
	{
		if (meFireCompleteTask.Instance.remoteIapData.Length > 0)
		{
			try
			{
				allProduct = JsonUtility.FromJson<AllProducts>(meFireCompleteTask.Instance.remoteIapData);
			}
			catch
			{
				Debug.Log("IAP : remote product data is corrupted");
			}
		}
	}

	/// <summary>
	/// Hands the current product list (with its struck-through and alternate ids) to the store and
	/// initializes it.
	/// </summary>
	public void InitializeIapProductForRemote()
	{
		foreach (GameProduct product in allProduct.products)
		{
			Dictionary<StoreSpecificIdsEnum, string> storeIds = new Dictionary<StoreSpecificIdsEnum, string>();
			if (!string.IsNullOrEmpty(product.googlePlaySepecificId))
			{
				storeIds.Add(StoreSpecificIdsEnum.GooglePlay, product.googlePlaySepecificId);
			}
			if (!string.IsNullOrEmpty(product.appleStoreSpecificId))
			{
				storeIds.Add(StoreSpecificIdsEnum.AppleAppStore, product.appleStoreSpecificId);
			}
			PurchasingManager.Instance.AddProductID(product.productId, (ProductType)product.productType, storeIds);
			if (!string.IsNullOrEmpty(product.slashProductId))
			{
				PurchasingManager.Instance.AddProductID(product.slashProductId, (ProductType)product.productType);
			}
			if (product.alternateProductIDs != null)
			{
				foreach (string id in product.alternateProductIDs)
				{
					PurchasingManager.Instance.AddProductID(id, (ProductType)product.productType);
				}
			}
		}
		PurchasingManager.Instance.InitializePurchasing(OnIapInitialized, OnPurchaseProcess);
	}

	void OnIapInitialized(InitializeFailError initializeFailError)
	{
		if (initializeFailError == null)
		{
			Debug.Log("IAP : Store initialized");
			GetAllProductsPriceFromStore();
			GetAllProductsSlashPriceFromStore();
		}
		else
		{
			Debug.Log("IAP : Store initialize failed " + initializeFailError._initializeFailError);
		}
	}

	/// <summary>
	/// Products not in allProduct belong to the older shop (meInAppController).
	/// </summary>
	bool OnPurchaseProcess(LorroNix.Purchasing.Product product, PurchaseError purchaseError)
	{
		int productIndex = ProductIndex(product.ID);
		if (productIndex < 0)
		{
			return meInAppController.instance.OnPurchaseProcess(product, purchaseError);
		}
		if (purchaseError != null)
		{
			Debug.Log("IAP : Purchase of " + product.ID + " failed " + purchaseError._purchasefailureReason);
			return false;
		}
		Debug.Log("IAP : Purchase of " + product.ID + " paid");
		GiveProductRewards(allProduct.products[productIndex]);
		if (productBoughtInfo != null)
		{
			productBoughtInfo(productIndex);
		}
		return true;
	}

	int ProductIndex(string productId)
	{
		for (int i = 0; i < allProduct.products.Count; i++)
		{
			GameProduct product = allProduct.products[i];
			if (product.productId == productId || (product.alternateProductIDs != null && product.alternateProductIDs.Contains(productId)))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Credits every reward of the product and marks the kind of pack bought. A supplies reward of 0 is
	/// the unlimited supplies pack (its card reads "Unlimited"). Power-ups go in the fourth argument of
	/// UpdateCurrencyAndUI, as the combo shop passes them.
	/// </summary>
	void GiveProductRewards(GameProduct product)
	{
		int coins = 0;
		int gems = 0;
		int supplies = 0;
		int powerups = 0;
		foreach (ProductReward reward in product.productRewards)
		{
			switch (reward.rewardType)
			{
			case IapRewardData.COINS:
				coins += reward.amount;
				meGameController.playerDaya.isCoinPackPurchase = true;
				break;
			case IapRewardData.GEMS:
				gems += reward.amount;
				meGameController.playerDaya.isGemPackPurchase = true;
				break;
			case IapRewardData.SUPPLIES:
				if (reward.amount == 0)
				{
					meGameController.playerDaya.isUnlimitedLifePurchased = true;
				}
				supplies += reward.amount;
				meGameController.playerDaya.isSupplyPackPurchase = true;
				break;
			case IapRewardData.POWERUP:
				powerups += reward.amount;
				break;
			}
		}
		meGameController.playerDaya.TotalIAPMade++;
		meGameController.UpdateCurrencyAndUI(coins, gems, supplies, powerups);
	}
}
