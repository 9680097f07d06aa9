// Stands in for Unity IAP (namespace UnityEngine.Purchasing). No store is reached and nothing is paid:
// UnityPurchasing.Initialize succeeds at once with the products the builder lists (no prices, titles or
// descriptions: those come from a store); InitiatePurchase answers unpaid (OnPurchaseFailed with
// PaymentDeclined), unless a test has called UnityPurchasing.SetPaidForTest(productId), in which case
// that one purchase goes to ProcessPurchase with a receipt. Restoring finds nothing to restore.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}

		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; } = "";
		public string localizedTitle { get; private set; } = "";
		public string localizedDescription { get; private set; } = "";
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata();
			availableToPurchase = true;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		/// Null until a paid purchase.
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }

		public override string ToString() { return definition.id; }
	}

	public class ProductCollection
	{
		readonly Product[] products;

		internal ProductCollection(Product[] products)
		{
			this.products = products;
		}

		public Product[] all { get { return products; } }

		public Product WithID(string id)
		{
			foreach (Product p in products)
				if (p.definition.id == id) return p;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void ConfirmPendingPurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	/// Store-specific product ids: id, then the store names it is used in.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> storeToId = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores) storeToId[store] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return storeToId.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public class StandardPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		ConfigurationBuilder() { }

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			return AddProduct(id, type, null);
		}

		/// The stand-in store is none of the stores the ids name, so a product keeps its own id as its
		/// store-specific id.
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.RemoveAll(p => p.id == id);
			products.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static readonly List<string> paidForTest = new List<string>();

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Product[] products = builder.products.ConvertAll(d => new Product(d)).ToArray();
			Debug.Log("UnityPurchasing: initialised with " + products.Length + " products");
			StandInStore store = new StandInStore(listener, new ProductCollection(products));
			listener.OnInitialized(store, store);
		}

		/// For tests only: the next purchase of productId is paid (ProcessPurchase runs with a receipt).
		/// Each call pays for one purchase.
		public static void SetPaidForTest(string productId)
		{
			paidForTest.Add(productId);
		}

		internal static bool TakePaidForTest(string productId)
		{
			return paidForTest.Remove(productId);
		}
	}

	class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		readonly List<Product> pending = new List<Product>();

		internal StandInStore(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product)
		{
			if (product == null || products.WithID(product.definition.id) != product || !product.availableToPurchase)
			{
				Debug.Log("UnityPurchasing: purchase of an unavailable product " + product);
				listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				return;
			}
			if (!UnityPurchasing.TakePaidForTest(product.definition.id))
			{
				Debug.Log("UnityPurchasing: purchase of " + product + " declined (unpaid)");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				return;
			}
			product.transactionID = Guid.NewGuid().ToString();
			product.receipt = "{\"Store\":\"TestStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
			Debug.Log("UnityPurchasing: purchase of " + product + " paid (set by a test)");
			if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Pending)
				pending.Add(product);
		}

		public void ConfirmPendingPurchase(Product product)
		{
			pending.Remove(product);
			Debug.Log("UnityPurchasing: purchase of " + product + " confirmed");
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return this is T ? (T)(object)this : default(T);
		}

		/// Nothing was bought before, so nothing is restored.
		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("UnityPurchasing: restore finds no purchases");
			callback(true);
		}
	}

	/// The IAP catalog asset edited in Unity. The game has none, so the catalog is empty.
	public class ProductCatalog
	{
		readonly List<ProductCatalogItem> products = new List<ProductCatalogItem>();

		public ICollection<ProductCatalogItem> allProducts { get { return products; } }

		public static ProductCatalog LoadDefaultCatalog()
		{
			return new ProductCatalog();
		}
	}

	public class ProductCatalogItem
	{
		public string id;
		public ProductType type;

		/// The product's id in the named store; null, as no catalog item here names a store id.
		public string GetStoreID(string store)
		{
			return null;
		}
	}
}
