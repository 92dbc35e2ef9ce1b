// Stand-in for the Prime31 Google IAB plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): billing answers unpaid. The inventory is empty and a purchase never succeeds; only a test's own call of purchaseSucceeded reports one.
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
    public static void init(string publicKey) { }

    public static void queryInventory(string[] skus)
    {
        GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku) { }
    public static void consumeProduct(string sku) { }
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    public static void purchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
    }
}

public class GooglePurchase
{
    public enum GooglePurchaseState { Canceled, Purchased }

    public string productId;
    public string originalJson;
    public string signature;
    public GooglePurchaseState purchaseState = GooglePurchaseState.Canceled;
}

public class GoogleSkuInfo
{
}
