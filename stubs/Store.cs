// Stand-in for the store plug-ins (App Store and Google Play billing). It answers unpaid: no purchase completes
// and no inventory holds a product. Only a test's own call may mark a product paid (paid.Add). Like the
// platforms, the stores answer on a later frame, not inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    public static T instance
    {
        get
        {
            if (!Engine.persistent.TryGetValue(typeof(T), out object found))
                Engine.persistent[typeof(T)] = found = new T();
            return (T)found;
        }
    }
}

public class ISN_Error { public int code; public string description; }
public class ISN_Result { public bool IsSucceeded; public ISN_Error error; }
public class IOSStoreKitResponse { public string productIdentifier; }

public class IOSInAppPurchaseManager : SA_Singleton<IOSInAppPurchaseManager>
{
    public event Action<ISN_Result> OnStoreKitInitComplete;
    public event Action<IOSStoreKitResponse> OnTransactionComplete;
    public readonly List<string> products = new List<string>();
    public readonly HashSet<string> paid = new HashSet<string>();
    public bool IsStoreLoaded;

    public void loadStore()
    {
        Engine.Later(() =>
        {
            IsStoreLoaded = true;
            OnStoreKitInitComplete?.Invoke(new ISN_Result { IsSucceeded = true });
        });
    }

    // Unpaid, the purchase never completes.
    public void buyProduct(string id) { Engine.Later(() => { if (paid.Contains(id)) Complete(id); }); }

    public void restorePurchases() { Engine.Later(() => { foreach (string id in paid) Complete(id); }); }

    void Complete(string id) { OnTransactionComplete?.Invoke(new IOSStoreKitResponse { productIdentifier = id }); }
}

public class BillingPurchase { public string SKU; }

public class BillingInventory
{
    public readonly List<BillingPurchase> purchases = new List<BillingPurchase>();
    public bool IsProductPurchased(string sku) => purchases.Exists(purchase => purchase.SKU == sku);
}

public class BillingResult
{
    public int response;
    public string message;
    public BillingPurchase purchase;
    public bool isSuccess => response == 0;
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionProductPurchased, ActionBillingSetupFinished, ActionRetrieveProducsFinished;
    public readonly List<string> products = new List<string>();
    public readonly HashSet<string> paid = new HashSet<string>();
    public readonly BillingInventory inventory = new BillingInventory();

    public void addProduct(string sku) { products.Add(sku); }

    public void loadStore() { Engine.Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult { message = "Billing set up" })); }

    // Reads which of the added products the player owns.
    public void retrieveProducDetails()
    {
        Engine.Later(() =>
        {
            inventory.purchases.Clear();
            foreach (string sku in products)
                if (paid.Contains(sku)) inventory.purchases.Add(new BillingPurchase { SKU = sku });
            ActionRetrieveProducsFinished?.Invoke(new BillingResult { message = "Inventory read" });
        });
    }

    // Unpaid, the player cancels.
    public void purchase(string sku)
    {
        Engine.Later(() => ActionProductPurchased?.Invoke(paid.Contains(sku)
            ? new BillingResult { message = "Purchased", purchase = new BillingPurchase { SKU = sku } }
            : new BillingResult { response = 1, message = "User canceled" }));
    }
}

public static class AndroidMessage
{
    public static void Create(string title, string message) { Console.WriteLine("[Dialog] " + title + ": " + message); }
}
