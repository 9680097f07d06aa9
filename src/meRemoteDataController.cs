/*
 * Copies remote config values held by meFireCompleteTask onto the game's controllers and UI when
 * the game starts. Start first runs SetRemoteData, which applies IAP prices, supplies, cuisine
 * unlocks, shop and ad options, power-up costs, market upgrade costs and rate-us timing. It does
 * this only when analytics and remote config are both allowed. Most values replace local defaults
 * only when positive or non-empty, so an empty or zero remote value keeps the shipped one. Start
 * then loads the cross-promotion image and, when online with analytics enabled, starts the storage
 * task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class meRemoteDataController : MonoBehaviour {
	public meIAPData iapData;
	public LevelConfigData ConfigData;
	/// <summary>
	/// Set in Awake, so other components can reach this one before its Start applies remote data.
	/// </summary>
	public static meRemoteDataController instance=null;
	/// <summary>
	/// Stays 0 unless the remote video button is enabled and its reward is positive.
	/// </summary>
	public int videoAdGemReward=0;

	/// <summary>
	/// Both flags become true only from parsed remote JSON and are never cleared in this class.
	/// </summary>
	public bool isRemoteVideoAdGemButtonEnabled=false;
	public bool isRemotePowerUpOnNoVideoEnabled=false;

	private void Awake()
	{
		instance = this;
	}
	void Start()
	{
		SetRemoteData ();

		setCrossPromoData ();
		// LAN or carrier reachability counts as online; only NotReachable skips the storage task.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {

			if (meAnalyticsManager.Instance.isFirebaseAnalyticsEnabled) {

				Debug.Log ("Storage : Levels checking for download !!!");
				meFireCompleteTask.Instance.StartStorageTask ();
			} else {
				Debug.Log ("Storage : firebase not initialised !!!");
			}

		} else {
			Debug.Log ("Storage : No Internet available!!!");
		}
	}


	void Update()
	{
	}

	/// <summary>
	/// Parses the cross-promo JSON and downloads its image when the URL has at least two characters
	/// and the device is online. The catch swallows every failure, including a null
	/// CrossPromoFromRemote or malformed JSON, so the home screen keeps its current image.
	/// </summary>
	void setCrossPromoData()
	{
		try {
			if (meFireCompleteTask.Instance.CrossPromoFromRemote.Length > 0) {
				RemoteCrosspromo crossPromoObj = JsonUtility.FromJson<RemoteCrosspromo> (meFireCompleteTask.Instance.CrossPromoFromRemote);
				Debug.Log ("CrossPromo : available");
				if (crossPromoObj.crossPromoImageURL.Length > 1) {
					if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
						//Download this from url and assign pic to image of crosspromo
						StartCoroutine (SetImageInUrl (crossPromoObj));
					
					} else {
						Debug.Log ("CrossPromo : internet not available");
					}
				} else {
					Debug.Log ("CrossPromo : internet not available");
				}
			} else {
				Debug.Log ("CrossPromo : url not available");
			}
		} catch {
			Debug.Log ("CrossPromo : error::");
		}
	}

	/// <summary>
	/// Yielding the WWW suspends the coroutine until the download ends. The sprite rect is fixed at
	/// 1024 by 512 pixels with a centered pivot, so the downloaded texture needs at least that
	/// size.
	/// </summary>
	IEnumerator SetImageInUrl(RemoteCrosspromo crossPromoObj)
	{
		WWW www = new WWW (crossPromoObj.crossPromoImageURL);
		yield return www;
		UIRoot.root.homeScreen.CrossPromoImage.sprite = Sprite.Create(www.texture, new Rect(0, 0, 1024, 512), new Vector2(0.5f, 0.5f));
		Debug.Log ("CrossPromo : Sprite assigned ");
	}

	void SetRemoteData()
	{

		// With either flag off, nothing remote is applied and every local default stays.
		if (meAnalyticsManager.Instance.isFirebaseAnalyticsEnabled && meFireCompleteTask.Instance.isREmoteAllowed) {
			ReadIapDataRemote ();
			getSuppliesDataFromRemote ();
			// Unlock thresholds per cuisine index. Index 0 is copied only when the remote value is
			// 0, and indexes 1 to 3 only when positive. For example, remote {0, 12, 30, 0} sets
			// entries 0, 1 and 2 to 0, 12 and 30 and leaves entry 3 unchanged. Both arrays need at
			// least four entries.
			if (meFireCompleteTask.Instance.remoteCuisineUnlockStars [0] == 0) {
				meLevelController.instance.iCusineUnlockLevels [0] = meFireCompleteTask.Instance.remoteCuisineUnlockStars [0];
			}
			if (meFireCompleteTask.Instance.remoteCuisineUnlockStars [1] > 0) {
				meLevelController.instance.iCusineUnlockLevels [1] = meFireCompleteTask.Instance.remoteCuisineUnlockStars [1];
			}
			if (meFireCompleteTask.Instance.remoteCuisineUnlockStars [2] > 0 ) {
				meLevelController.instance.iCusineUnlockLevels [2] = meFireCompleteTask.Instance.remoteCuisineUnlockStars [2];
			}
			if (meFireCompleteTask.Instance.remoteCuisineUnlockStars [3] > 0) {
				meLevelController.instance.iCusineUnlockLevels [3] = meFireCompleteTask.Instance.remoteCuisineUnlockStars [3];
			}
			// Shop, ad and daily challenge values each replace their default only when the remote
			// value is above 0.
			if (meFireCompleteTask.Instance.remoteSupplyOnwatchVideo > 0) {
				UIRoot.root.shop.suppliesOnWatchVideoFirebase = meFireCompleteTask.Instance.remoteSupplyOnwatchVideo;
			}
			if (meFireCompleteTask.Instance.remoteSuppliesProduct1Qty > 0) {

				UIRoot.root.shop.SupplyData [0].iPurchaseQuantity = meFireCompleteTask.Instance.remoteSuppliesProduct1Qty;
			}
			if (meFireCompleteTask.Instance.remoteSuppliesProduct2Qty > 0) {
				UIRoot.root.shop.SupplyData [1].iPurchaseQuantity = meFireCompleteTask.Instance.remoteSuppliesProduct2Qty;

			}
			if (meFireCompleteTask.Instance.remoteCoinDiffAdOption > 0) {
				UIRoot.root.popups.VidAdAi.iCoinLimit = meFireCompleteTask.Instance.remoteCoinDiffAdOption;
			}
			if (meFireCompleteTask.Instance.remoteDailyChallengeCommonpercent > 0) {
				dcOperationManager.instance.PercentForCommon = meFireCompleteTask.Instance.remoteDailyChallengeCommonpercent;
			}
			if (meFireCompleteTask.Instance.remoteDailyChallengeRarePercent > 0) {
				dcOperationManager.instance.PercentForRare = meFireCompleteTask.Instance.remoteDailyChallengeRarePercent;
			}
			// Exactly two entries are required. int.Parse throws on a non-numeric string, and with
			// no catch here the exception ends the rest of SetRemoteData. The parsed costs price
			// the second and third power-up slots in mePowerUpController.
			if (meFireCompleteTask.Instance.remotePowerUPCostGemsList.Count == 2) {
				meLevelController.instance.powerup1Cost = int.Parse(meFireCompleteTask.Instance.remotePowerUPCostGemsList [0]);
				meLevelController.instance.powerup2Cost = int.Parse(meFireCompleteTask.Instance.remotePowerUPCostGemsList [1]);
			}
			if (meFireCompleteTask.Instance.remoteVideoAdGemData.Length > 0) {
				// FromJson runs before the try, so only the reads and UI writes after it are
				// guarded. An enabled button with reward 5 shows "+5" in dailyGemFeatureText, and
				// a disabled one hides gemVideoRoot.
				RemoteVideoAdGemButton videoAdData = JsonUtility.FromJson<RemoteVideoAdGemButton> (meFireCompleteTask.Instance.remoteVideoAdGemData);
				try {
					if (videoAdData.enableVideoButton) {
						isRemoteVideoAdGemButtonEnabled = true;
						if (videoAdData.dailyGemFeatureReward > 0) {
							videoAdGemReward = videoAdData.dailyGemFeatureReward;
							UIRoot.root.hud.worldHud.dailyGemFeatureText.text = "+" + videoAdData.dailyGemFeatureReward;
							Debug.Log ("Remote Config : VideoAD Gem Button gems reward collected");
						}

					} else {
						UIRoot.root.hud.worldHud.gemVideoRoot.SetActive (false);
						Debug.Log ("Remote Config : VideoAD Gem Button is disabled");
					}
				} catch {
					Debug.Log ("Remote Config : VideoAD Gem Button Error");
				}
			}
			if (meFireCompleteTask.Instance.remotePowerUPOnNoVideo.Length > 0) {
				// Same pattern for buying a power-up with gems when no video is available. A
				// positive cost updates the price and its label, while a disabled config hides
				// buyPowerUpButton.
				RemotePowerUpWithVideo remotePowerUP = JsonUtility.FromJson<RemotePowerUpWithVideo> (meFireCompleteTask.Instance.remotePowerUPOnNoVideo);
				try {
					if (remotePowerUP.enablePowerUpOnNoVideo) {
						isRemotePowerUpOnNoVideoEnabled = true;
						if (remotePowerUP.powerUPCostOnNoVideo > 0) {
							meLevelController.instance.powerupForNoVideoCost = remotePowerUP.powerUPCostOnNoVideo;
							UIRoot.root.preLevelSelect.textPowerUpOnNoVideoGemCost.text = string.Empty+remotePowerUP.powerUPCostOnNoVideo;
							Debug.Log ("Remote Config : PowerUpOnNOVideo is changed");
						}
					} else {
						UIRoot.root.preLevelSelect.buyPowerUpButton.SetActive (false);
						Debug.Log ("Remote Config : PowerUpOnNoVideo is disabled");
					}
				} catch {
					Debug.Log ("Remote Config : PowerUpOnNoVideo Error");
				}
			}
			// Market and rate-us updates run last, and each guards its own parsing.
			getRemoteDataMarketFromFirebase ();
			getRateUsDataFromRemote ();
		} else {
			Debug.Log ("Remote Config : meFireRemoteConfig not available");
		}
	}

	/// <summary>
	/// Refreshes IAP fields from remote JSON and queries store prices and slash prices. After 2
	/// seconds it initializes products through the static meIAPData.iapDaTa. Invoke finds
	/// getIapPriceForProducts by name, so renaming that method breaks this step.
	/// </summary>
	public void ReadIapDataRemote()
	{
		Debug.Log ("Remote Config : meFire ReadIapData called.. ");
		iapData.ReadFromJsonDataAndUpdateFieldsREmotely ();
		iapData.GetAllProductsPriceFromStore();
		iapData.GetAllProductsSlashPriceFromStore();
		Invoke ("getIapPriceForProducts", 2f);
	}
	void getIapPriceForProducts()
	{
		meIAPData.iapDaTa.InitializeIapProductForRemote ();
	}

	/// <summary>
	/// Applies supply cost per level, recharge rate and upper limit only as a set: if any of the
	/// three is 0 or less, none is applied. JSON errors and a null supplies string are caught and
	/// logged.
	/// </summary>
	public void getSuppliesDataFromRemote()
	{
		if (meFireCompleteTask.Instance.suppliesData.Length > 0) {
			try{
				RemoteSuppliesData suppliesDataRemote = JsonUtility.FromJson<RemoteSuppliesData>(meFireCompleteTask.Instance.suppliesData);
				if (suppliesDataRemote.suppliesCostPerLevel > 0 && suppliesDataRemote.suppliesRechargeRate > 0 && suppliesDataRemote.suppliesUpperLimit > 0) {
					meGameController.playerDaya._PerGameSupplyCost = suppliesDataRemote.suppliesCostPerLevel;
					meGameController.playerDaya.supplyunitGenerationTime = suppliesDataRemote.suppliesRechargeRate;
					meGameController.playerDaya.supplyMaxAmount = suppliesDataRemote.suppliesUpperLimit;
				} else {
					Debug.Log("Remote : supplies all data is 0");
				}
			}catch {
				Debug.Log("Remote : supplies Supplies data is corrupted...!");
			}
		} else {
			Debug.Log("Remote : supplies data empty");
		}
	}

	/// <summary>
	/// rateUsFirst is stored one below the remote level; for example, rateUsAfterlevel 5 gives 4.
	/// Both values must be positive to apply.
	/// </summary>
	public void getRateUsDataFromRemote()
	{
		if (meFireCompleteTask.Instance.rateUsdata.Length > 0) {
			try{
				RemoteRateUs remoteRateUsDataRemote = JsonUtility.FromJson<RemoteRateUs>(meFireCompleteTask.Instance.rateUsdata);
				if (remoteRateUsDataRemote.rateUsAfterlevel > 0 && remoteRateUsDataRemote.rateUsInterval > 0) {
					meFireCompleteTask.Instance.rateUsFirst =remoteRateUsDataRemote.rateUsAfterlevel-1;
					meFireCompleteTask.Instance.rateUsInterval = remoteRateUsDataRemote.rateUsInterval;
				} else {
					Debug.Log("Remote : rateUS all data is 0");
				}
			}catch {
				Debug.Log("Remote : rateUS rateUS data is corrupted...!");
			}
		} else {
			Debug.Log("Remote : rateUS data empty");
		}
	}

	/// <summary>
	/// Overwrites upgrade costs per cuisine from remote JSON. Raw items are matched by position and
	/// copied only when the ids at that position agree. The remote lists need at least as many
	/// items and upgrade levels as the local ones, or an index exception ends that cuisine's loop.
	/// Costs written before an exception stay, since each catch only logs.
	/// </summary>
	public void getRemoteDataMarketFromFirebase()
	{
		if (meFireCompleteTask.Instance.remoteNorthRawItemData.Length > 0) {
			try{
			CuisineRawItemDataNew northenData = JsonUtility.FromJson<CuisineRawItemDataNew> (meFireCompleteTask.Instance.remoteNorthRawItemData);
			for (int i = 0; i < LevelConfigure.getInstance.northernData.rawItemList.rawItems.Count; i++) {
				if (LevelConfigure.getInstance.northernData.rawItemList.rawItems [i].rawItemId.Equals (northenData.rawItems [i].rawItemId)) {
					for (int j = 0; j < LevelConfigure.getInstance.northernData.rawItemList.rawItems [i].levelUpgrade.Length; j++) {
						LevelConfigure.getInstance.northernData.rawItemList.rawItems [i].levelUpgrade [j].upgradeCost = northenData.rawItems [i].levelUpgrade [j].upgradeCost;

					}
				}
			}
				UnityEngine.Debug.Log ("mefireremote CHAnged NOrth Raw Item data");
			}catch {
				UnityEngine.Debug.Log ("mefireremote Error Cuisine RAW Item northernData");
			}
		}
		if (meFireCompleteTask.Instance.remoteSouthRawItemData.Length > 0) {
			try{
			CuisineRawItemDataNew southernData = JsonUtility.FromJson<CuisineRawItemDataNew> (meFireCompleteTask.Instance.remoteSouthRawItemData);
			for (int i = 0; i < LevelConfigure.getInstance.southernData.rawItemList.rawItems.Count; i++) {
				if (LevelConfigure.getInstance.southernData.rawItemList.rawItems [i].rawItemId.Equals (southernData.rawItems [i].rawItemId)) {
					for (int j = 0; j < LevelConfigure.getInstance.southernData.rawItemList.rawItems [i].levelUpgrade.Length; j++) {
						LevelConfigure.getInstance.southernData.rawItemList.rawItems [i].levelUpgrade [j].upgradeCost = southernData.rawItems [i].levelUpgrade [j].upgradeCost;

					}
				}
			}
				UnityEngine.Debug.Log ("mefireremote CHAnged South Raw Item data");
			}catch {
				UnityEngine.Debug.Log ("mefireremote Error Cuisine RAW Item southernData");
			}
		}
		if(meFireCompleteTask.Instance.remoteCoastalRawItemData.Length > 0) {
			try{
				CuisineRawItemDataNew coastalData = JsonUtility.FromJson<CuisineRawItemDataNew> (meFireCompleteTask.Instance.remoteCoastalRawItemData);
				for (int i = 0; i < LevelConfigure.getInstance.coastalData.rawItemList.rawItems.Count; i++) {
					if (LevelConfigure.getInstance.coastalData.rawItemList.rawItems [i].rawItemId.Equals (coastalData.rawItems [i].rawItemId)) {
						for (int j = 0; j < LevelConfigure.getInstance.coastalData.rawItemList.rawItems [i].levelUpgrade.Length; j++) {
							LevelConfigure.getInstance.coastalData.rawItemList.rawItems [i].levelUpgrade [j].upgradeCost = coastalData.rawItems [i].levelUpgrade [j].upgradeCost;

						}
					}
				}
			}catch {
				UnityEngine.Debug.Log ("mefireremote Error Cuisine RAW Item coastalData");
			}
		}
		if (meFireCompleteTask.Instance.remoteIndoChinaRawItemData.Length > 0) {
			try{
				CuisineRawItemDataNew indoChinaData = JsonUtility.FromJson<CuisineRawItemDataNew> (meFireCompleteTask.Instance.remoteIndoChinaRawItemData);
				for (int i = 0; i < LevelConfigure.getInstance.indoChinaData.rawItemList.rawItems.Count; i++) {
					if (LevelConfigure.getInstance.indoChinaData.rawItemList.rawItems [i].rawItemId.Equals (indoChinaData.rawItems [i].rawItemId)) {
						for (int j = 0; j < LevelConfigure.getInstance.indoChinaData.rawItemList.rawItems [i].levelUpgrade.Length; j++) {
							LevelConfigure.getInstance.indoChinaData.rawItemList.rawItems [i].levelUpgrade [j].upgradeCost = indoChinaData.rawItems [i].levelUpgrade [j].upgradeCost;

						}
					}
				}
				UnityEngine.Debug.Log ("mefireremote CHAnged IndoChina Raw Item data");
			}catch {
				UnityEngine.Debug.Log ("mefireremote Error Cuisine RAW Item indoChinaData");
			}
		}
		// Appliance upgrade costs are copied by position with no id check, through the four
		// cuisine arrays in turn. A shorter remote array throws partway through, keeping every
		// cost already written, including whole cuisines handled earlier.
		if (meFireCompleteTask.Instance.remoteApplianceData.Length > 0) {
			try{
			CuisineApplicanceNew applianceDataRemote = JsonUtility.FromJson<CuisineApplicanceNew> (meFireCompleteTask.Instance.remoteApplianceData);
			for (int i = 0; i < UIRoot.root.market.ApplianceNorthern.Length; i++) {
				for (int j = 0; j < UIRoot.root.market.ApplianceNorthern [i].upgrades.Length; j++) {
					UIRoot.root.market.ApplianceNorthern [i].upgrades[j].icost=applianceDataRemote.ApplianceNorthern[i].upgrades[j].icost;

				}
			}
			for (int i = 0; i < UIRoot.root.market.ApplianceSouthern.Length; i++) {
				for (int j = 0; j < UIRoot.root.market.ApplianceSouthern [i].upgrades.Length; j++) {
					UIRoot.root.market.ApplianceSouthern [i].upgrades[j].icost=applianceDataRemote.ApplianceSouthern[i].upgrades[j].icost;

				}
			}
			for (int i = 0; i < UIRoot.root.market.ApplianceCoastal.Length; i++) {
				for (int j = 0; j < UIRoot.root.market.ApplianceCoastal [i].upgrades.Length; j++) {
					UIRoot.root.market.ApplianceCoastal [i].upgrades[j].icost=applianceDataRemote.ApplianceCoastal[i].upgrades[j].icost;

				}
			}
			for (int i = 0; i < UIRoot.root.market.ApplianceIndoChina.Length; i++) {
				for (int j = 0; j < UIRoot.root.market.ApplianceIndoChina [i].upgrades.Length; j++) {
					UIRoot.root.market.ApplianceIndoChina [i].upgrades[j].icost=applianceDataRemote.ApplianceIndoChina  [i].upgrades[j].icost;

				}
			}

				UnityEngine.Debug.Log ("mefireremote Changed Cuisine Appliances");
			}catch {
				UnityEngine.Debug.Log ("mefireremote Error Cuisine Appliances");
			}
		}
	
	}
}
