// Stand-in for the Prime31 Google Play billing plugin: billing is available and lists the products asked for, but a purchase is not
// paid (it fails), answered through GoogleIABManager's events, unless a test has called AnswerPaid(true).
using System.Collections.Generic;

public static class GoogleIAB
{
    public const string NotPaid = "The purchase was not paid";

    private static bool paid;

    public static bool LoggingEnabled { get; private set; }

    // For tests only: makes the store answer as if every purchase was paid.
    public static void AnswerPaid(bool answerPaid)
    {
        paid = answerPaid;
    }

    public static void enableLogging(bool shouldEnable)
    {
        LoggingEnabled = shouldEnable;
    }

    public static void init(string publicKey)
    {
        GoogleIABManager.RaiseBillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        var infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus) infos.Add(new GoogleSkuInfo { productId = sku, title = sku });
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), infos);
    }

    public static void purchaseProduct(string sku)
    {
        if (!paid)
        {
            GoogleIABManager.RaisePurchaseFailed(NotPaid);
            return;
        }
        var purchase = new GooglePurchase(sku);
        GoogleIABManager.RaisePurchaseSucceeded(purchase);
        GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
    }

    public static void consumeProduct(string sku)
    {
        if (paid) GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase(sku));
        else GoogleIABManager.RaiseConsumePurchaseFailed(NotPaid);
    }
}
