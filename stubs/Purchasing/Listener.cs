// Stands in for Unity IAP (UnityEngine.Purchasing), billing, not rebuilt: the listener and
// controller interfaces. The stand-in store answers unpaid: a purchase fails unless a test has
// approved it (StoreStandIn.ApproveNextPurchase).

namespace UnityEngine.Purchasing
{
    /// <summary>The game's side of the store: told of initialisation and of each purchase.</summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    /// <summary>The store's side, handed to the listener once initialised.</summary>
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }

    /// <summary>Store-specific extensions; none are used.</summary>
    public interface IExtensionProvider
    {
    }
}
