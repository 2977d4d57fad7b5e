// Stand-ins for the Google Play and Amazon in-app billing plug-ins: no store is reached. A
// purchase is answered on the next frame, as the store's dialog would answer, and unpaid (the
// failed event) unless a test sets pays. Inventory and item data answer from the ids they are
// given.
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
    public override string ToString() { return "purchase " + productId; }
}

public class GoogleSkuInfo
{
    public string productId;
    public override string ToString() { return "sku " + productId; }
}

public static class GoogleIABManager
{
    public static System.Action billingSupportedEvent;
    public static System.Action<string> billingNotSupportedEvent;
    public static System.Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static System.Action<string> queryInventoryFailedEvent;
    public static System.Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static System.Action<GooglePurchase> purchaseSucceededEvent;
    public static System.Action<string, int> purchaseFailedEvent;
    public static System.Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static System.Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
    public static bool pays;
    internal static List<GooglePurchase> owned = new List<GooglePurchase>();

    public static void init(string publicKey)
    {
        // init answers within the call, by whether the key is empty, where the Play billing
        // plug-in answers later from the store.
        if (string.IsNullOrEmpty(publicKey)) GoogleIABManager.billingNotSupportedEvent?.Invoke("no public key");
        else GoogleIABManager.billingSupportedEvent?.Invoke();
    }

    public static void queryInventory(string[] skus)
    {
        List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus) infos.Add(new GoogleSkuInfo { productId = sku });
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(owned), infos);
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("Google Play: purchase " + sku);
        Engine.nextFrame.Add(() =>
        {
            GooglePurchase purchase = new GooglePurchase { productId = sku };
            if (!pays) { GoogleIABManager.purchaseFailedEvent?.Invoke("user cancelled, ", 1); return; }
            owned.Add(purchase);
            GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase);
        });
    }

    public static void consumeProduct(string sku)
    {
        // Consumption is answered within the call; a sku counts as owned only once the frame after
        // purchaseProduct has answered it paid.
        GooglePurchase purchase = owned.Find(p => p.productId == sku);
        if (purchase == null) { GoogleIABManager.consumePurchaseFailedEvent?.Invoke(sku + " is not owned"); return; }
        owned.Remove(purchase);
        GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(purchase);
    }
}

public class AmazonItem
{
    public string sku;
    public override string ToString() { return "item " + sku; }
}

public class AmazonReceipt
{
    public string sku;
    public override string ToString() { return "receipt " + sku; }
}

public static class AmazonIAPManager
{
    public static System.Action itemDataRequestFailedEvent;
    public static System.Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
    public static System.Action<string> purchaseFailedEvent;
    public static System.Action<AmazonReceipt> purchaseSuccessfulEvent;
    public static System.Action purchaseUpdatesRequestFailedEvent;
    public static System.Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
    public static System.Action<bool> onSdkAvailableEvent;
    public static System.Action<string> onGetUserIdResponseEvent;
}

public static class AmazonIAP
{
    public static bool pays;

    public static void initiateItemDataRequest(string[] skus)
    {
        List<AmazonItem> items = new List<AmazonItem>();
        foreach (string sku in skus) items.Add(new AmazonItem { sku = sku });
        // The first list, of unavailable skus, is always empty, so each requested sku comes back
        // as an available item, with no store to reject unknown ones.
        AmazonIAPManager.itemDataRequestFinishedEvent?.Invoke(new List<string>(), items);
    }

    public static void initiatePurchaseRequest(string sku)
    {
        Log("purchase " + sku);
        Engine.nextFrame.Add(() =>
        {
            if (pays) AmazonIAPManager.purchaseSuccessfulEvent?.Invoke(new AmazonReceipt { sku = sku });
            else AmazonIAPManager.purchaseFailedEvent?.Invoke("FAILED");
        });
    }

    public static void Log(string message) { Debug.Log("AmazonIAP: " + message); }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is System.Collections.IEnumerable items)
                foreach (object item in items) Debug.Log(item);
            else Debug.Log(obj);
        }
    }
}
