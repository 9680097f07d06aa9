/*
 * Runs the shop popup with a coin tab and a supply tab, each built by passing ShopCardData entries
 * to the matching UIShopCard slots. Supplies can also come from a rewarded video:
 * OnVidAdButtonCoin stores a reward id, and the ad controller is given VideoAdCallBack by name,
 * which grants the reward for that id. Completed store purchases reach OnPurchaseButtonClick from
 * the cards and become currency plus a layover message. The onAdsCompleted event keeps the supply
 * tab's watch-ad button matching ad availability while that tab is open.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class UIShop : UIBaseProperty
{
	[System.Serializable]
	public class ShopCardData
	{
		public float iPurchaseCost;

		public int iPurchaseQuantity;

		public Sprite icon;

		public string productPrice;

		public products productID;

		public string productDescription;
	}

	public enum window
	{
		DIAMONDSCREEN,
		COINSCREEN,
		SUPPLYSCREEN
	}

	public GameObject coinShopPanel;

	public GameObject supplyShop;

	public ShopCardData[] coinData;

	public UIShopCard[] coinCards;

	public ShopCardData[] SupplyData;

	public UIShopCard[] SupplyCard;

	public bool inVideoPlayMode;

	public GameObject SupplyWatchAd;

	public GameObject SupplyTextTimer;

	private RewardBasedVideoAd rewardBasedVideoAd;

	/// <summary>
	/// Supplies granted per watched video; zero or less falls back to 10 both in the label and in
	/// the reward.
	/// </summary>
	public int suppliesOnWatchVideoFirebase;

	public Text textGoldCoins1;

	public Text textGoldCoins2;

	public Text textGoldCoins3;

	public Text textGoldCoins4;

	public Text textSuppliesWatchVideo;

	public Text textSupplies2;

	public Text textSupplies3;

	private window currentWindow;

	/// <summary>
	/// Reward selector read by SuccessVideoAdPlay: 1 grants supplies and 3 grants 1000 coins.
	/// </summary>
	private int id;

	private void OnEnable()
	{
		Events.onAdsCompleted += supplyWatchAdAI;
	}

	private void OnDisable()
	{
		Events.onAdsCompleted -= supplyWatchAdAI;
	}

	public void supplyWatchAdAI()
	{
		Debug.Log("Ads : Ads watched from shupply shop before");
		// Acts only while the supply tab is open; otherwise the button is set when ShowSupplyShop
		// runs.
		if (supplyShop.activeSelf)
		{
			Debug.Log("Ads : Ads watched from shupply shop after");
			if (!meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Supply))
			{
				SupplyWatchAd.SetActive(value: false);
			}
			else
			{
				SupplyWatchAd.SetActive(value: true);
			}
		}
	}

	public void PlayTapSound()
	{
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiButtonTap);
	}

	public void ShowCoinShop()
	{
		supplyShop.SetActive(value: false);
		coinShopPanel.SetActive(value: true);
		Show();
		meAnalyticsManager.Instance.onShopOpen("Coin Shop");
	}

	public void ShowSupplyShop()
	{
		// Buyers of unlimited supplies never get the supply tab; the call returns before any panel
		// changes.
		if (meGameController.playerDaya.isUnlimitedLifePurchased)
		{
			return;
		}
		supplyShop.SetActive(value: true);
		coinShopPanel.SetActive(value: false);
		if (!meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Supply))
		{
			SupplyWatchAd.SetActive(value: false);
		}
		else
		{
			SupplyWatchAd.SetActive(value: true);
		}
		Show();
		meAnalyticsManager.Instance.onShopOpen("Supply Shop");
	}

	public override void Show()
	{
		UIRoot.root.hud.worldHud.supplyRoot.SetActive(value: true);
		UIRoot.root.hud.worldHud.gemRoot.SetActive(value: true);
		// The coin counter is moved to x = -155 while the shop is open.
		UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0f, 0f);
		base.Show();
		animatorRoot.GetComponent<Animator>().SetTrigger("In");
		// These labels read from UIRoot.root.shop, so coinData needs at least four entries and
		// SupplyData two, or an index exception stops Show here.
		textGoldCoins1.text = UIRoot.root.shop.coinData[0].iPurchaseQuantity.ToString();
		textGoldCoins2.text = UIRoot.root.shop.coinData[1].iPurchaseQuantity.ToString();
		textGoldCoins3.text = UIRoot.root.shop.coinData[2].iPurchaseQuantity.ToString();
		textGoldCoins4.text = UIRoot.root.shop.coinData[3].iPurchaseQuantity.ToString();
		if (suppliesOnWatchVideoFirebase > 0)
		{
			textSuppliesWatchVideo.text = "+" + UIRoot.root.shop.suppliesOnWatchVideoFirebase.ToString() + " Supplies";
		}
		else
		{
			textSuppliesWatchVideo.text = "+10 Supplies";
		}
		textSupplies2.text = "+" + UIRoot.root.shop.SupplyData[0].iPurchaseQuantity.ToString() + " Supplies";
		textSupplies3.text = "+" + UIRoot.root.shop.SupplyData[1].iPurchaseQuantity.ToString() + " Supplies";
		meInAppController.instance.getListOfProduct();
	}

	public override void ShowRoot()
	{
		base.ShowRoot();
		animatorRoot.GetComponent<Animator>().SetTrigger("In");
	}

	public void OnClose()
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut);
		Invoke("Hide", 0.05f);
	}

	public void OnUpgradeBasketPurchased()
	{
		RefreshSupplyShop();
	}

	/// <summary>
	/// Refreshes both tabs and returns this, so a call such as Show can be chained.
	/// </summary>
	public UIShop CoinShop()
	{
		RefreshCoinShop();
		RefreshSupplyShop();
		currentWindow = window.COINSCREEN;
		return this;
	}

	public void VideoAdCallBack(meVideoAdcontroller.videoAdStatus status)
	{
		// Cleared for every status, but only ADD_FINISHED grants a reward.
		inVideoPlayMode = false;
		if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
		{
			SuccessVideoAdPlay();
			Debug.Log("Video ads Success Log " + id);
		}
	}

	public void SuccessVideoAdPlay()
	{
		// With suppliesOnWatchVideoFirebase at 15, id 1 adds 15 supplies as the third
		// UpdateCurrencyAndUI argument; any id other than 1 or 3 grants nothing.
		if (id == 1)
		{
			meGameController.CuisineInfo.adsWatchedForSupplies++;
			if (suppliesOnWatchVideoFirebase > 0)
			{
				meGameController.UpdateCurrencyAndUI(0, 0, suppliesOnWatchVideoFirebase, 0);
				UIRoot.root.popups.infopopup.ShowGeneralRewardPopUp(11, UIDailyBonusType.SUPPLY, suppliesOnWatchVideoFirebase, UIRoot.root.popups.infopopup.popUpDataList[11].Title, UIRoot.root.popups.infopopup.popUpDataList[11].Descriptaion).Show();
			}
			else
			{
				meGameController.UpdateCurrencyAndUI(0, 0, 10, 0);
				UIRoot.root.popups.infopopup.ShowGeneralRewardPopUp(11, UIDailyBonusType.SUPPLY, 10, UIRoot.root.popups.infopopup.popUpDataList[11].Title, UIRoot.root.popups.infopopup.popUpDataList[11].Descriptaion).Show();
			}
		}
		else if (id == 3)
		{
			meGameController.UpdateCurrencyAndUI(1000, 0, 0, 0);
			UIRoot.root.popups.infopopup.ShowGeneralRewardPopUp(11, UIDailyBonusType.COINS, 1000, UIRoot.root.popups.infopopup.popUpDataList[11].Title, UIRoot.root.popups.infopopup.popUpDataList[11].Descriptaion).Show();
		}
	}

	public void OnVidAdButtonCoin()
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap);
		inVideoPlayMode = true;
		// Id 1 selects the supply reward; the callback is passed as the string "VideoAdCallBack"
		// together with the shop object.
		id = 1;
		meGameController.controller.pluginManager.videoAd.ShowRewardedAd(UIRoot.root.shop.gameObject, "VideoAdCallBack", UIVideoRewardType.SUPPLIES, string.Empty, string.Empty, meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_UPGRADE);
	}

	public void RefreshCoinShop()
	{
		RefreshThisShop(coinCards, coinData, UIShopCard.ShopCurrencyType.COIN);
	}

	public void RefreshThisShop(UIShopCard[] cards, ShopCardData[] data, UIShopCard.ShopCurrencyType type)
	{
		// Loops over cards, so data must have at least cards.Length entries; extra data entries
		// are ignored.
		for (int i = 0; i < cards.Length; i++)
		{
			cards[i].SetShopCard(type, data[i]);
		}
	}

	public void RefreshSupplyShop()
	{
		for (int i = 0; i < SupplyCard.Length; i++)
		{
			SupplyCard[i].SetShopCard(UIShopCard.ShopCurrencyType.SUPPLY, SupplyData[i]);
		}
	}

	public void OnPurchaseButtonClick(UIShopCard.ShopCurrencyType typ, float cost, int quantity)
	{
		Debug.Log("Purchase Button of type " + typ + " for cost " + cost + " and quantity " + quantity);
		if (typ == UIShopCard.ShopCurrencyType.COIN)
		{
			ValidateCoinPurchase(cost, quantity);
		}
		// DIAMOND purchases match neither branch and grant nothing here.
		if (typ == UIShopCard.ShopCurrencyType.SUPPLY)
		{
			meGameController.UpdateCurrencyAndUI(0, 0, quantity, 0);
			ShowSucessMsg(quantity + " supplies");
		}
	}

	public void ValidateCoinPurchase(float cost, int quantity)
	{
		// The first UpdateCurrencyAndUI argument is coins; cost is logged but not used in the
		// grant.
		meGameController.UpdateCurrencyAndUI(quantity, 0, 0, 0);
		ShowSucessMsg(quantity + " coins");
		Events.onUpgradeDone();
	}

	private void ShowSucessMsg(string CurrenyNQuantity)
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow);
		// The amount is appended to the entry-0 description, e.g. quantity 500 adds "500 coins".
		UIRoot.root.popups.infopopup.ShowLayOverinfo(0, UIRoot.root.popups.infopopup.popUpDataList[0].Title, UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion + CurrenyNQuantity);
	}
}
