// Stands in for Unity IAP (UnityEngine.Purchasing), billing, not rebuilt: the enums that the
// store listener and its callers read. The stand-in store answers unpaid: a purchase fails unless
// a test has approved it (StoreStandIn.ApproveNextPurchase).

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        ExistingPurchasePending,
        ProductUnavailable,
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }
}
