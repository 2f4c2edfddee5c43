/// <summary>
/// Callbacks that report whether a purchase of a given sku succeeded or failed.
/// </summary>
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}
