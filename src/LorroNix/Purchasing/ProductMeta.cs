/*
 * Serializable product-description types for the purchasing layer. ProductMeta records an id, a
 * Unity IAP ProductType and per-store ids, which PurchasingManager turns into builder entries.
 * Product is a read-only wrapper that exposes a Unity product's definition id and localized store
 * metadata. The two error classes each carry one failure reason, so a single object can be passed
 * to callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace LorroNix.Purchasing
{
    [Serializable]
    public class ProductMeta
    {
        [Tooltip("Unique Product Id.")]
        public string productId;
        [Tooltip("Product type Consumable, NonConsumable or Subscription")]
		public ProductType productType;
        [Tooltip("Store Specific Product IDs")]
        public List<StoreSpecifiIds> storeSpecificIds = new List<StoreSpecifiIds>();
    }

    [Serializable]
    public class Product
    {
        /// <summary>
        /// Must be non-null, because every getter below dereferences it.
        /// </summary>
        private UnityEngine.Purchasing.Product product;

        public Product(UnityEngine.Purchasing.Product product)
        {
            this.product = product;
        }

        public string ID
        {
            get { return product.definition.id; }
        }

        public string Title
        {
            get { return product.metadata.localizedTitle; }
        }

        public string Description
        {
            get { return product.metadata.localizedDescription; }
        }

        /// <summary>
        /// This is the store's localized, formatted price text, not a numeric amount.
        /// </summary>
        public string Price
        {
            get { return product.metadata.localizedPriceString; }
        }

    }

	[Serializable]
	public class StoreSpecifiIds
	{
		public StoreSpecificIdsEnum store;
		public string id;

		public StoreSpecifiIds(StoreSpecificIdsEnum storeSpecificEnum_, string id_)
		{
			id = id_;
			store = storeSpecificEnum_;
		}
	}


	#region ErrorClasses
	[Serializable]
	public class PurchaseError
	{

		/// <summary>
		/// PurchasingManager.OnPurchaseFailed fills this and passes it as the purchase callback's
		/// second argument.
		/// </summary>
		public PurchaseFailureReason _purchasefailureReason;
	}

	[Serializable]
	public class InitializeFailError
	{

		/// <summary>
		/// PurchasingManager.OnInitializeFailed fills this and passes it to the initialization
		/// callback.
		/// </summary>
		public InitializationFailureReason _initializeFailError;
	}
		
	#endregion

}
