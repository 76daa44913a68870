// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager): no store is reached.
// It answers unpaid: the inventory holds no purchases and no SKU details, and a purchase fails
// through purchaseFailedEvent. Only a test's own call may switch it to paid (paid) or give it SKU
// details (skuDetails); a paid purchase then succeeds through purchaseSucceededEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
    internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
    internal static void PurchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
    internal static void InventoryQueried(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
    internal static void ConsumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}

public static class GoogleIAB
{
    /// <summary>Set by a test only.</summary>
    public static bool paid;
    /// <summary>Filled by a test only: the SKU details the store lists.</summary>
    public static List<GoogleSkuInfo> skuDetails = new List<GoogleSkuInfo>();

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB.init");
        GoogleIABManager.BillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB.queryInventory " + skus.Length + " skus");
        GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), skuDetails.Where(s => skus.Contains(s.productId)).ToList());
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB.purchaseProduct " + sku);
        if (paid) GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
        else GoogleIABManager.PurchaseFailed("purchase not paid", 1);
    }

    public static void consumeProduct(string sku)
    {
        Debug.Log("GoogleIAB.consumeProduct " + sku);
        GoogleIABManager.ConsumeFailed("item not owned: " + sku);
    }
}
