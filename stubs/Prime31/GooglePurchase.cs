// Stand-in for the Prime31 billing plugin's purchase record (only made when a test has set GoogleIAB.AnswerPaid).
using System;

public class GooglePurchase
{
    public string orderId;
    public string productId;
    public string purchaseToken;
    public string originalJson;
    public string signature = string.Empty;
    public AndroidInAppPurchaseManager.PurchaseState purchaseState;

    public GooglePurchase(string productId)
    {
        this.productId = productId;
        orderId = Guid.NewGuid().ToString("N");
        purchaseToken = orderId;
        originalJson = LitJson.JsonMapper.ToJson(new { orderId, productId, purchaseToken });
    }

    public override string ToString()
    {
        return originalJson;
    }
}
