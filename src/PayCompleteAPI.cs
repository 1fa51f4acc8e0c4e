/// <summary>
/// 購入の完了: 登録した購入を済みにする (sPay は支払いの状態). 結果コードは呼び出し元が MC_GameData.cResult で見る.
/// </summary>
public class PayCompleteAPI : UserStatusAPI
{
	public PayCompleteAPI(string sProductId, string sPaymentId, string sReceiptId, string sPay, OnSuccess onSuccess) : base("/payment", onSuccess, false)
	{
		wwwUnit.addParam("PRODUCT_ID", sProductId);
		wwwUnit.addParam("PAYMENT_ID", sPaymentId);
		wwwUnit.addParam("RECEIPT_ID", sReceiptId);
		wwwUnit.addParam("PAY", sPay);
	}
}
