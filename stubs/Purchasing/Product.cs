// Stands in for Unity IAP (UnityEngine.Purchasing), billing, not rebuilt: products and the
// purchase arguments. Only the stand-in store sets a product's transaction ID and receipt, and
// it answers unpaid: a purchase fails unless a test has approved it
// (StoreStandIn.ApproveNextPurchase).

using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        /// <summary>The last approved purchase's transaction ID, or null.</summary>
        public string transactionID { get; internal set; }

        /// <summary>True once an approved purchase of a non-consumable is held.</summary>
        public bool hasReceipt { get; internal set; }

        public bool availableToPurchase { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        internal void Add(Product product)
        {
            byId[product.definition.id] = product;
        }

        /// <summary>The product with that id, or null when the store has none.</summary>
        public Product WithID(string id)
        {
            Product product;
            if (id != null && byId.TryGetValue(id, out product))
                return product;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }
}
