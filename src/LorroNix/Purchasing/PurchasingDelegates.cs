namespace LorroNix.Purchasing
{
	/// <summary>
	/// Answer of InitializePurchasing: null when the store is ready, otherwise why it is not.
	/// </summary>
	public delegate void IapInitializedDelegate(InitializeFailError initializeFailError);

	/// <summary>
	/// Answer of a purchase: a paid product comes with a null error, a failed one with its reason.
	/// Returning true completes the purchase; false leaves it pending.
	/// </summary>
	public delegate bool PurchaseProcessDelegate(Product product, PurchaseError purchaseError);

	/// <summary>
	/// Answer of RestorePurchases: true when the store restored the purchases.
	/// </summary>
	public delegate void PurchaseRestoredDelegate(bool isRestored);

	/// <summary>
	/// The stores a product can carry its own id for.
	/// </summary>
	public enum StoreSpecificIdsEnum
	{
		AppleAppStore,
		GooglePlay
	}
}
