/// <summary>
/// Told by InAppPurchases how a purchase it started ended, with the product id.
/// </summary>
public interface InAppPurchasesCallBacks
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}
