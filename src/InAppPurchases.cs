/*
 * Sets up Unity IAP once for the whole game and reports each purchase result to whoever last
 * started one. Awake keeps a single instance, registers every SKU and starts initialization.
 * OnInitialized stores the controller that PurchaseItem and CheckIfSubscriptionExist need.
 * ProcessPurchase and OnPurchaseFailed then report to the stored listener, so only the most recent
 * caller hears a result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store, kept across scenes: registers the SKUS with the billing service at start, starts
/// purchases and tells the caller how they ended, and answers whether the subscription is owned.
/// </summary>
public class InAppPurchases : MonoBehaviour, IStoreListener
{
    public static InAppPurchases instance;

    public List<SKU> SKUS = new List<SKU>
    {
        new SKU(GameConstants.coinPackOf500, 500, 0, 0),
        new SKU(GameConstants.gemsPackOf100, 0, 100, 0),
        new SKU(GameConstants.offerPack1, 1000, 50, 2),
        new SKU(GameConstants.removeAds, 0, 0, 0),
        new SKU(GameConstants.megaPurchase, 0, 0, 0),
        new SKU(GameConstants._subSciptionOffer, 0, 0, 0),
    };

    private IStoreController controller;
    private InAppPurchasesCallBacks listener;

    void Awake()
    {
        // A second copy destroys itself before registering any product, so the store is
        // initialized only once.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (SKU sku in SKUS)
        {
            // Weekly offer as a subscription, remove ads as non-consumable, every other SKU,
            // megaPurchase included, as consumable.
            builder.AddProduct(sku.ID, sku.ID == GameConstants._subSciptionOffer ? ProductType.Subscription
                : sku.ID == GameConstants.removeAds ? ProductType.NonConsumable : ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Buys the product; listener, when it is an InAppPurchasesCallBacks, hears how it ended.
    /// Before the store is ready the purchase fails at once.
    /// </summary>
    public static void PurchaseItem(string sku, MonoBehaviour listener)
    {
        // Replaces any earlier listener; a caller that is not an InAppPurchasesCallBacks becomes
        // null and hears nothing.
        instance.listener = listener as InAppPurchasesCallBacks;
        if (instance.controller == null)
        {
            // The controller stays null until initialization succeeds, so before then (or after a
            // failed start) the caller hears PurchaseFailed at once.
            if (instance.listener != null) instance.listener.PurchaseFailed(sku);
            return;
        }
        instance.controller.InitiatePurchase(sku);
    }

    public bool CheckIfSubscriptionExist()
    {
        // False until the store is initialized, then true once the subscription product holds a
        // receipt.
        return controller != null && controller.products.WithID(GameConstants._subSciptionOffer).hasReceipt;
    }

    public void OnInitialized(IStoreController storeController, IExtensionProvider extensions)
    {
        controller = storeController;
        // Subscription setup waits until here because CheckIfSubscriptionExist needs the
        // controller.
        if (GameSubscriptionHandler.instance != null) GameSubscriptionHandler.instance.initializeSubscription();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string sku = e.purchasedProduct.definition.id;
        if (mGameOfWhales.Instance != null) mGameOfWhales.Instance.logPurchase(e);
        // The remove-ads flag is saved whether or not any listener is set.
        if (sku == GameConstants.removeAds) PlayerPrefs.SetInt(GameConstants.isRemoveAds, 1);
        if (listener != null) listener.PurchaseSuccessful(sku);
        // Complete tells Unity IAP the purchase needs no further processing.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
        if (listener != null) listener.PurchaseFailed(product.definition.id);
    }
}
