// Stand-in for Unity IAP (UnityEngine.Purchasing), the billing service: a store that answers a
// frame later, declines every purchase and knows no subscription, unless a test's own call sets
// UnityPurchasing.testPurchasesSucceed or UnityPurchasing.testSubscriptionOwned.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class ProductMetadata
    {
        /// <summary>
        /// Every product gets this fixed price and currency in this stub, while Unity IAP fills the
        /// metadata from the store's catalogue once initialization succeeds.
        /// </summary>
        public decimal localizedPrice = 0.01m;
        public string isoCurrencyCode = "USD";
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public string transactionID;
        internal string boughtReceipt;

        // The store's receipt: set by a purchase, or for a subscription the test says is owned.
        public string receipt
        {
            get
            {
                if (boughtReceipt != null) return boughtReceipt;
                if (definition.type == ProductType.Subscription && UnityPurchasing.testSubscriptionOwned)
                    return Receipt("owned-" + definition.id);
                return null;
            }
        }

        public bool hasReceipt { get { return receipt != null; } }

        internal static string Receipt(string transaction)
        {
            return "{\"Store\":\"fake\",\"TransactionID\":\"" + transaction + "\",\"Payload\":\"\"}";
        }
    }

    public class ProductCollection
    {
        public Product[] all;

        public Product WithID(string id)
        {
            return Array.Find(all, p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> definitions = new List<ProductDefinition>();

        /// <summary>
        /// The module argument is ignored here, whereas Unity IAP builds its store configuration
        /// from the module passed in.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Test switches (false unless a test sets them; Engine.Reset clears them).
        public static bool testPurchasesSucceed;
        public static bool testSubscriptionOwned;

        static UnityPurchasing()
        {
            Engine.OnReset += () => { testPurchasesSucceed = false; testSubscriptionOwned = false; };
        }

        class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null) Debug.Log("Unable to purchase unknown product with id: " + productId);
                InitiatePurchase(product);
            }

            public void InitiatePurchase(Product product)
            {
                if (product == null)
                {
                    Debug.Log("Trying to purchase null Product");
                    return;
                }
                bool succeed = testPurchasesSucceed;
                Debug.Log("Purchasing: " + product.definition.id + (succeed ? " bought" : " declined"));
                Engine.Later(() =>
                {
                    if (!succeed)
                    {
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                        return;
                    }
                    product.transactionID = Guid.NewGuid().ToString("N");
                    product.boughtReceipt = Product.Receipt(product.transactionID);
                    // The PurchaseProcessingResult returned by ProcessPurchase is ignored in this
                    // stub, so Pending acts like Complete; in Unity IAP a Pending result leaves
                    // the transaction open until ConfirmPendingPurchase is called.
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                });
            }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store();
            store.listener = listener;
            store.products = new ProductCollection { all = builder.definitions.ConvertAll(d => new Product { definition = d }).ToArray() };
            Engine.Later(() => listener.OnInitialized(store, store));
        }
    }
}
