// Stand-in for the Android in-app purchase plugin's manager: only the purchase states the shop compares with.
public class AndroidInAppPurchaseManager
{
    public enum PurchaseState { Purchased, Canceled, Refunded }
}
