// Stand-in for the Prime31 billing plugin's product (SKU) details.
public class GoogleSkuInfo
{
    public string productId;
    public string title;
    public string description = string.Empty;
    public string price = string.Empty;
    public string priceCurrencyCode = string.Empty;

    public override string ToString()
    {
        return productId;
    }
}
