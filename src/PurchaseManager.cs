/*
 * Handles Unity IAP purchases for the shop. Start builds a catalogue from the two ID arrays and
 * initialises the store. When the store is ready, the controller is kept in both fields and
 * PurshaseProver.Check on the same object is set. Purchases are started by index and reported
 * through the static events. A consumable is held pending until ons confirms it, while a
 * non-consumable completes at once. CheckBuyState reports ownership from a receipt, and on and ons
 * need the store initialised first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's store listener, beside PurshaseProver on the shop's object. Initialises the store
/// in Start with C_PRODUCTS (consumables) and NC_PRODUCTS (non-consumables), then sets
/// PurshaseProver.Check. A consumable purchase stays pending until ons() confirms it.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener {

    /// <summary>
    /// Static so that CheckBuyState can answer without an instance; it holds the controller of the
    /// last instance to initialise.
    /// </summary>
    private static IStoreController m_StoreController;

    [Separator("Многоразовые")]
    public string[] C_PRODUCTS;

    [Separator("Одноразовые")]
    public string[] NC_PRODUCTS;

    [HideInInspector]
    public string[] pass;

    [HideInInspector]
    public string pass1;

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;
    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;
    public static event Action<Product, PurchaseFailureReason> PurchaseFailed;

    private IStoreController controller;

    /// <summary>
    /// Consumables whose purchase was returned as Pending, in arrival order, until ons confirms
    /// them.
    /// </summary>
    private readonly List<Product> pendings = new List<Product>();

    void Start()
    {
        InitializePurchasing();
    }

    void InitializePurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in C_PRODUCTS)
            builder.AddProduct(id, ProductType.Consumable);
        foreach (string id in NC_PRODUCTS)
            builder.AddProduct(id, ProductType.NonConsumable);
        // Initialisation does not finish here: the store later calls OnInitialized or
        // OnInitializeFailed, and controller stays null until then.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// index is a position in C_PRODUCTS; an index outside the array throws before any store call.
    /// </summary>
    public void BuyConsumable(int index)
    {
        BuyProductID(C_PRODUCTS[index]);
    }

    public void BuyNonConsumable(int index)
    {
        BuyProductID(NC_PRODUCTS[index]);
    }

    void BuyProductID(string productId)
    {
        if (controller == null)
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }
        Product product = controller.products.WithID(productId);
        // WithID gives null for an ID that is not in the catalogue, so unknown IDs are only
        // logged.
        if (product != null && product.availableToPurchase)
            controller.InitiatePurchase(product);
        else
            Debug.Log("BuyProductID FAIL. Not purchasing product: " + productId);
    }

    /// <summary>A non-consumable is owned: its product holds a receipt.</summary>
    public static bool CheckBuyState(string id)
    {
        if (m_StoreController == null)
            return false;
        Product product = m_StoreController.products.WithID(id);
        return product != null && product.hasReceipt;
    }

    /// <summary>Reads the non-consumables' transaction IDs into pass and a line of them into pass1.</summary>
    public void on()
    {
        // One entry per non-consumable, in NC_PRODUCTS order; pass1 joins them with spaces, so the
        // IDs "a" and "b" give "a b".
        pass = new string[NC_PRODUCTS.Length];
        for (int i = 0; i < NC_PRODUCTS.Length; i++)
            pass[i] = controller.products.WithID(NC_PRODUCTS[i]).transactionID;
        pass1 = string.Join(" ", pass);
    }

    /// <summary>Completes the pending consumable purchases.</summary>
    public void ons()
    {
        foreach (Product product in pendings)
            controller.ConfirmPendingPurchase(product);
        // Clearing the list after the loop means no product is confirmed twice by a later call.
        pendings.Clear();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        this.controller = controller;
        m_StoreController = controller;

        // The same GameObject must carry PurshaseProver, or this line throws after the controller
        // is already stored.
        gameObject.GetComponent<PurshaseProver>().Check = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.type == ProductType.Consumable)
        {
            // Held before the event, so that ons() from a subscriber confirms it.
            pendings.Add(args.purchasedProduct);
            if (OnPurchaseConsumable != null)
                OnPurchaseConsumable(args);
            // Pending keeps the transaction open until ConfirmPendingPurchase, which only ons
            // calls.
            return PurchaseProcessingResult.Pending;
        }

        if (OnPurchaseNonConsumable != null)
            OnPurchaseNonConsumable(args);
        // Non-consumables need no confirmation and are completed as soon as subscribers have been
        // told.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (PurchaseFailed != null)
            PurchaseFailed(product, failureReason);
    }
}
