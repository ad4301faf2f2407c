// Stands in for Unity IAP (UnityEngine.Purchasing), billing, not rebuilt: the configuration
// builder, the store's initialisation and its controller. It answers unpaid: InitiatePurchase
// makes the purchase fail (OnPurchaseFailed, PaymentDeclined) unless a test's own call to
// StoreStandIn.ApproveNextPurchase has approved the next one.

using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>Adds a product; a second product with the same id replaces the first.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Answers at once: OnInitialized with a controller over the builder's products, or
        /// OnInitializeFailed(NoProductsAvailable) when it has none.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            ProductCollection products = new ProductCollection();
            foreach (ProductDefinition definition in builder.definitions)
                products.Add(new Product(definition));
            listener.OnInitialized(new StoreController(listener, products), new ExtensionProvider());
        }
    }

    internal class ExtensionProvider : IExtensionProvider
    {
    }

    internal class StoreController : IStoreController
    {
        private readonly IStoreListener listener;
        private readonly ProductCollection collection;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            collection = products;
        }

        public ProductCollection products
        {
            get { return collection; }
        }

        public void InitiatePurchase(Product product)
        {
            // Every call spends the approval, whatever its outcome: one approval, one call.
            string approved = StoreStandIn.TakeApproval();
            Product known = product == null ? null : collection.WithID(product.definition.id);
            if (known == null || !known.availableToPurchase)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            string id = known.definition.id;
            if (StoreStandIn.IsPending(id))
            {
                listener.OnPurchaseFailed(known, PurchaseFailureReason.ExistingPurchasePending);
                return;
            }
            if (approved == null)
            {
                // Unpaid: no test approved this purchase.
                listener.OnPurchaseFailed(known, PurchaseFailureReason.PaymentDeclined);
                return;
            }

            known.transactionID = approved;
            if (known.definition.type != ProductType.Consumable)
                known.hasReceipt = true;
            // Pending until the listener answers Complete or confirms it.
            StoreStandIn.SetPending(id, true);
            if (listener.ProcessPurchase(new PurchaseEventArgs(known)) == PurchaseProcessingResult.Complete)
                StoreStandIn.SetPending(id, false);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product != null && collection.WithID(product.definition.id) != null)
                StoreStandIn.SetPending(product.definition.id, false);
        }
    }

    /// <summary>
    /// Stand-in only, for tests: the store's account. Nothing in the game's scripts, the example
    /// or a start calls it. Without an approval every purchase is declined.
    /// </summary>
    public static class StoreStandIn
    {
        private static string approval;
        private static readonly HashSet<string> pending = new HashSet<string>();

        /// <summary>
        /// Makes the next InitiatePurchase (and only that one) succeed with this transaction ID.
        /// A second call before that purchase replaces the first; approvals do not add up.
        /// </summary>
        public static void ApproveNextPurchase(string transactionID)
        {
            if (string.IsNullOrEmpty(transactionID))
                throw new ArgumentException("An approved purchase needs a transaction ID.", "transactionID");
            approval = transactionID;
        }

        /// <summary>True while a purchase of that product was answered Pending and not confirmed.</summary>
        public static bool IsPending(string productId)
        {
            return productId != null && pending.Contains(productId);
        }

        /// <summary>Forgets the approval and the pending purchases.</summary>
        public static void Reset()
        {
            approval = null;
            pending.Clear();
        }

        internal static string TakeApproval()
        {
            string taken = approval;
            approval = null;
            return taken;
        }

        internal static void SetPending(string productId, bool isPending)
        {
            if (isPending)
                pending.Add(productId);
            else
                pending.Remove(productId);
        }
    }
}
