// Stand-in for the Prime31 Google Play billing plugin: billing answers "not available / unpaid" through GoogleIABManager's events, unless a test has called AnswerPaid(true).
using System.Collections.Generic;

public static class GoogleIAB
{
    public const string NotAvailable = "Billing is not available";

    private static bool paid;

    public static bool LoggingEnabled { get; private set; }

    // For tests only: makes the store answer as if billing worked and every purchase was paid.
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
        if (paid) GoogleIABManager.RaiseBillingSupported();
        else GoogleIABManager.RaiseBillingNotSupported(NotAvailable);
    }

    public static void queryInventory(string[] skus)
    {
        if (!paid)
        {
            GoogleIABManager.RaiseQueryInventoryFailed(NotAvailable);
            return;
        }
        var infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus) infos.Add(new GoogleSkuInfo { productId = sku, title = sku });
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), infos);
    }

    public static void purchaseProduct(string sku)
    {
        if (!paid)
        {
            GoogleIABManager.RaisePurchaseFailed(NotAvailable);
            return;
        }
        var purchase = new GooglePurchase(sku);
        GoogleIABManager.RaisePurchaseSucceeded(purchase);
        GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
    }

    public static void consumeProduct(string sku)
    {
        if (paid) GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase(sku));
        else GoogleIABManager.RaiseConsumePurchaseFailed(NotAvailable);
    }
}
