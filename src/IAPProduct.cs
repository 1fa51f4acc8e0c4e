/// <summary>
/// ストアから取得した課金商品
/// </summary>
public class IAPProduct
{
	public string productId;

	public IAPProduct()
	{
	}

	/// <summary>
	/// Copies only productId from the SKU info.
	/// </summary>
	public IAPProduct(GoogleSkuInfo skuInfo)
	{
		productId = skuInfo.productId;
	}
}
