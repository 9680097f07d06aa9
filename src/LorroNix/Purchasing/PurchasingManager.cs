/*
 * Wraps Unity IAP in a persistent singleton MonoBehaviour. Products are registered through
 * AddProductID and from the default catalog, all before InitializePurchasing. InitializePurchasing
 * stores two callbacks, builds a configuration from _productMetas and starts UnityPurchasing.
 * Unity then reports back through the IStoreListener methods: success fills a lookup dictionary
 * and calls the init callback with null, while failure passes an InitializeFailError. Purchases
 * started by BuyProductID return through ProcessPurchase, which can validate the receipt and then
 * lets the purchase callback decide between Complete and Pending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorroNix.Purchasing
{
	public class PurchasingManager : MonoBehaviour, IStoreListener
	{
		/// <summary>
		/// Assigned either by Awake or by the Instance getter.
		/// </summary>
		static PurchasingManager mInstance;

		/// <summary>
		/// These are static, so they are shared by every instance, and IsInitialized requires both
		/// to be set.
		/// </summary>
		static IStoreController m_StoreController;
		static IExtensionProvider m_StoreExtensionProvider;

		/// <summary>
		/// Each entry becomes one builder product in InitializePurchasing, so products added after
		/// that call are not registered.
		/// </summary>
		[SerializeField]public List<ProductMeta> _productMetas = new List<ProductMeta>();

		ProductCatalog mCatalog;
		/// <summary>
		/// Keyed by definition id and filled only in OnInitialized, so lookups before
		/// initialization find nothing.
		/// </summary>
		Dictionary<string, UnityEngine.Purchasing.Product> mProductsDictionary = new Dictionary<string, UnityEngine.Purchasing.Product>();

		/// <summary>
		/// When true, ProcessPurchase hands a purchase to the callback only after
		/// IsReceiptValidated succeeds.
		/// </summary>
		bool checkProductReceipt;

		PurchaseProcessDelegate mPurchaseProcessDelegate;

		IapInitializedDelegate    mIapInitializedDelegate;

		public static PurchasingManager Instance
		{
			get
			{
				// AddComponent runs Awake on the new object, which already sets mInstance, so the
				// assignment below stores the same reference.
				if (mInstance == null) {
					var managerObject = new GameObject ("IAPManager");
					mInstance = managerObject.AddComponent<PurchasingManager> ();

				}
				return mInstance;
			}
		}

		public bool CheckProductReceipt {
			get {
				return checkProductReceipt;
			}
			set {
				checkProductReceipt = value;
			}
		}
		void Awake()
		{
			// This runs before the duplicate check, so a duplicate is also marked persistent but
			// is then destroyed.
			DontDestroyOnLoad(this.gameObject);
			if (mInstance == null) {
				mInstance = this;
			} else {
				// Destroys the whole GameObject of the second manager, including any other
				// components on it.
				Destroy (this.gameObject);
			}

		}
		public void InitializePurchasing (IapInitializedDelegate initalizedCallback_, PurchaseProcessDelegate purchaseProcessCallback_)
		{
			// The callbacks are stored first because the initialization result arrives
			// asynchronously through the listener methods.
			mIapInitializedDelegate = initalizedCallback_;

			mPurchaseProcessDelegate = purchaseProcessCallback_;

			var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

			mCatalog = ProductCatalog.LoadDefaultCatalog ();

			// Catalog items are appended after products added in code, and any catalog id already
			// present is skipped, so the code-registered entry wins.
			CatalogToProductMeta ();

			IDs tempStoreSpecificIds = null;

			for (int i = 0; i < _productMetas.Count; i++) {
				tempStoreSpecificIds = IdsOfProductMeta (_productMetas [i]);

				// A null result means the meta has no Apple or Google ids, so only the generic id
				// is registered.
				if (tempStoreSpecificIds == null) {
					builder.AddProduct (_productMetas [i].productId, _productMetas [i].productType);
				} else {
					builder.AddProduct (_productMetas [i].productId, _productMetas [i].productType, tempStoreSpecificIds);
				}
			}

			// Passes this object as the listener, so OnInitialized or OnInitializeFailed follows
			// later.
			UnityPurchasing.Initialize (this, builder);
		}
        private bool IsInitialized ()
		{
			return m_StoreController != null && m_StoreExtensionProvider != null;
		}

		public void BuyProductID (string itemId_)
		{
			// Each failure path here only logs and never calls the purchase callback.
			if (IsInitialized ()) {
				UnityEngine.Purchasing.Product product_ = m_StoreController.products.WithID (itemId_);

				// For example, an id that was never registered makes WithID return null, and the
				// purchase is not started.
				if (product_ != null && product_.availableToPurchase) {
					m_StoreController.InitiatePurchase (product_);

					Debug.Log ("BuyProduct id " + itemId_);
				} else {
					Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				}
			} else {
				Debug.Log ("IAP Not initialized.");
			}
		}

        #region IStoreListener Methods

        void IStoreListener.OnInitialized (IStoreController controller_, IExtensionProvider extensions_)
		{
			m_StoreController = controller_;
			m_StoreExtensionProvider = extensions_;

			AddProductsToTheDictionary ();

			// Null signals success; the delegate is called without a null check, so
			// InitializePurchasing needs a non-null callback.
			mIapInitializedDelegate(null);
		}

		void IStoreListener.OnInitializeFailed (InitializationFailureReason error_)
		{
			InitializeFailError initializeFailError = new InitializeFailError ();

			initializeFailError._initializeFailError = error_;

            mIapInitializedDelegate(initializeFailError);
		}

		/// <summary>
		/// The result is Complete only when the callback returns true; otherwise the transaction
		/// stays Pending until ConfirmPendingPurchase is called for it.
		/// </summary>
		PurchaseProcessingResult IStoreListener.ProcessPurchase (PurchaseEventArgs args_)
		{
			UnityEngine.Purchasing.Product product_ = args_.purchasedProduct;

			LorroNix.Purchasing.Product tempProduct = null;

			/*if defined True receipt will be validated using unity receipt validation*/
			if (CheckProductReceipt) {
				// A failed validation skips the callback entirely and falls through to Pending.
				if (IsReceiptValidated (product_)) {
					tempProduct = new LorroNix.Purchasing.Product (product_);

					if (mPurchaseProcessDelegate != null) {
                        // A null error argument tells the callback this is a successful purchase.
                        if (mPurchaseProcessDelegate(tempProduct, null)) {
                            return PurchaseProcessingResult.Complete;
                        }
					}
				}

			} else if (!CheckProductReceipt) {
				tempProduct = new LorroNix.Purchasing.Product (product_);

				if (mPurchaseProcessDelegate != null) {
                    if (mPurchaseProcessDelegate(tempProduct, null)) {
                        return PurchaseProcessingResult.Complete;
                    }
				}
			}

            // Reached when validation fails, no callback is set, or the callback returns false.
            return PurchaseProcessingResult.Pending;
		}

		/// <summary>
		/// Failures go through the same purchase callback with a PurchaseError, and its return
		/// value is ignored here.
		/// </summary>
		void IStoreListener.OnPurchaseFailed (UnityEngine.Purchasing.Product product_, PurchaseFailureReason failureReason_)
		{
			if (mPurchaseProcessDelegate != null) {

				LorroNix.Purchasing.Product tempProduct = new LorroNix.Purchasing.Product (product_);

				PurchaseError purchaseError = new PurchaseError ();

				purchaseError._purchasefailureReason = failureReason_;

                mPurchaseProcessDelegate(tempProduct, purchaseError);
			}
		}

		/// <summary>
		/// This needs a completed initialization, since it uses m_StoreController without checking
		/// IsInitialized.
		/// </summary>
		public void ConfirmPendingPurchase (string productId_)
		{
			UnityEngine.Purchasing.Product product_ = m_StoreController.products.WithID (productId_);

			m_StoreController.ConfirmPendingPurchase(product_);
		}

		#endregion


		/// <summary>
		/// If the manager is not initialized, this returns without ever calling the callback; on
		/// platforms other than iPhone and macOS the callback gets false at once.
		/// </summary>
		public void RestorePurchases (PurchaseRestoredDelegate purchaseRestoreCallback_)
		{
			if (!IsInitialized ()) {
				return;
			}

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {

				IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();

				// The result arrives asynchronously, and the restored transactions themselves come
				// back through ProcessPurchase.
				apple.RestoreTransactions ((result) => {

					Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

					if (result) {
						Debug.Log ("Restore process has been successful.");

						purchaseRestoreCallback_(true);

					} else {

						Debug.Log ("Restoration failed.");

						purchaseRestoreCallback_(false);
					}
				});
			} else {
				Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);

				purchaseRestoreCallback_(false);
			}
		}


        #region Receipt

        //Validates receipt using Unity Receipt validation and returns
        //true, receipt is valid
        //false, receipt is not valid

        bool IsReceiptValidated (UnityEngine.Purchasing.Product product_)
		{
			try {
				// Validate throws IAPSecurityException for an invalid receipt, and the catch below
				// turns that into false.
				var validator = new CrossPlatformValidator (GooglePlayTangle.Data (), AppleTangle.Data (), Application.identifier);

				var receipt = product_.receipt;

				if (receipt == null) {

					Debug.Log ("IAP : No receipt found for the product with id " + product_);

					return false;
				}

				var result = validator.Validate (receipt);

				var isValidationDone = false;

				foreach (IPurchaseReceipt productReceipt in result) {

					// The receipt's product id is compared with the store-specific id, or with the
					// generic id when that is empty, and the transaction ids must also match; one
					// matching entry is enough. For example, an empty storeSpecificId "" means the
					// receipt must name definition.id.
					if (string.Equals (productReceipt.productID, string.IsNullOrEmpty (product_.definition.storeSpecificId) ? product_.definition.id : product_.definition.storeSpecificId) &&
						string.Equals (productReceipt.transactionID, product_.transactionID)) {

						isValidationDone = true;
					}

				}

				return isValidationDone;

			} catch (IAPSecurityException exception) {

				Debug.Log ("IAP : Invalid receipt, content should not be rewarded. " + exception);

				return false;
			}
		}

		#endregion
		/// <summary>
		/// Adds the product identifier.
		/// </summary>
		/// <returns>The product identifier. returns self</returns>
		/// <param name="itemId_">Item identifier.</param>
		/// <param name="productType_">Product type.</param>
		public PurchasingManager AddProductID (string itemId_, ProductType productType_)
		{
			// A null dictionary means the product gets no store-specific ids.
			AddProductID (itemId_, productType_, null);

			return this;
		}

		public PurchasingManager AddProductID (string itemId_, ProductType productType_, Dictionary<StoreSpecificIdsEnum, string> _storeSpecificIds)
		{
			// The meta is built before the duplicate check, so if the id is already listed this
			// new entry and its store ids are discarded.
			ProductMeta prodMeta_ = new ProductMeta { productId = itemId_, productType = productType_ };

			if (_storeSpecificIds != null) {
				foreach (KeyValuePair<StoreSpecificIdsEnum, string> pair in _storeSpecificIds) {
					prodMeta_.storeSpecificIds.Add (new StoreSpecifiIds (pair.Key, pair.Value));
				}
			}

			// Adds the product to list only if it is not already there
			if (!IdIsAlreadyInTheList (itemId_)) {
				_productMetas.Add (prodMeta_);
			}

			return this;
		}

		/// <summary>
		/// The ContainsKey guard keeps the first product per id and makes repeated calls harmless.
		/// </summary>
		void AddProductsToTheDictionary ()
		{
			string tempId = null;

			foreach (UnityEngine.Purchasing.Product product_ in m_StoreController.products.all) {
				tempId = product_.definition.id;

				if (!mProductsDictionary.ContainsKey (tempId)) {
					mProductsDictionary.Add (tempId, product_);
				}
			}
		}

		/// <summary>
		/// Returns a new wrapper on each call, and null for an unknown id or before initialization.
		/// </summary>
		public LorroNix.Purchasing.Product GetSpecificProductByProductId (string itemId_)
		{
			if (mProductsDictionary.ContainsKey (itemId_)) {
				
				var product_ = mProductsDictionary [itemId_];

				LorroNix.Purchasing.Product tempProduct = new LorroNix.Purchasing.Product (product_);

				return tempProduct;
			}

			return null;
		}

		/// <summary>
		/// Only AppleAppStore and GooglePlay entries are translated into IDs, and null is returned
		/// when none are found.
		/// </summary>
		IDs IdsOfProductMeta (ProductMeta productMeta_)
		{
			IDs tempIDs = new IDs ();

			foreach (StoreSpecifiIds storeSpecificIDs_ in productMeta_.storeSpecificIds) {

				if (storeSpecificIDs_.store == StoreSpecificIdsEnum.AppleAppStore) {
					tempIDs.Add (storeSpecificIDs_.id, AppleAppStore.Name);

				}
				if (storeSpecificIDs_.store == StoreSpecificIdsEnum.GooglePlay) {
					tempIDs.Add (storeSpecificIDs_.id, GooglePlay.Name);
				}
			}

			if (tempIDs != null) {
				if (tempIDs.Count () > 0) {
					return tempIDs;
				}
			}

			return null;
		}


		/// <summary>
		/// Copies each catalog item's Apple and Google ids whenever GetStoreID returns non-null,
		/// and needs mCatalog to be loaded first.
		/// </summary>
		void CatalogToProductMeta ()
		{
			foreach (ProductCatalogItem product_ in mCatalog.allProducts) {

				if (!IdIsAlreadyInTheList (product_.id)) {
					ProductMeta prodMeta_ = new ProductMeta ();
					prodMeta_.productId = product_.id;
					prodMeta_.productType = product_.type;

					StoreSpecifiIds storeSpecific = null;

					if (product_.GetStoreID (AppleAppStore.Name) != null) {
						storeSpecific = new StoreSpecifiIds (StoreSpecificIdsEnum.AppleAppStore, product_.GetStoreID (AppleAppStore.Name));

						prodMeta_.storeSpecificIds.Add (storeSpecific);
					}

					if (product_.GetStoreID (GooglePlay.Name) != null) {
						storeSpecific = new StoreSpecifiIds (StoreSpecificIdsEnum.GooglePlay, product_.GetStoreID (GooglePlay.Name));

						prodMeta_.storeSpecificIds.Add (storeSpecific);
					}
					_productMetas.Add (prodMeta_);

                }
                else if (IdIsAlreadyInTheList(product_.id)){
					Debug.Log ("Product with id : " + product_.id + " is already in the ProductMetas, can't be added from IAPCatalog." );
				}
			}
		}

		/// <summary>
		/// A linear, case-sensitive ordinal scan of _productMetas.
		/// </summary>
		bool IdIsAlreadyInTheList (string id_)
		{
			string tempId = null;

			for (int i = 0; i < _productMetas.Count; i++) {
				tempId = _productMetas [i].productId;

				if (string.Equals (id_, tempId)) {
					return true;
				}
			}

			return false;
		}
	}
}
