using UnityEngine;

/// <summary>
/// 購入の完了: 登録した購入を済みにする (sPay は支払いの状態). 結果コードは呼び出し元が MC_GameData.cResult で見る
/// (COMMON_CODE); 支払いの済んだユーザー情報は MC_User に置く.
/// </summary>
public class PayCompleteAPI : MC_ApiBase
{
	public PayCompleteAPI(string sProductId, string sPaymentId, string sReceiptId, string sPay, OnSuccess onSuccess)
	{
		setUserRequest("/payment", onSuccess);
		wwwUnit.addParam("PRODUCT_ID", sProductId);
		wwwUnit.addParam("PAYMENT_ID", sPaymentId);
		wwwUnit.addParam("RECEIPT_ID", sReceiptId);
		wwwUnit.addParam("PAY", sPay);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www, false))
		{
			return;
		}
		MC_User.SetU_Status(dicJson);
		complete();
	}
}
