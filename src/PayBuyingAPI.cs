/*
 * Sends a store purchase, with its receipt and signature data, to the user /payment request, and
 * on a good reply stores the returned L_PAYMENT record in MC_GameData before calling complete.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 購入の登録: ストアの購入 (レシート) をサーバーに送る. 結果コードは呼び出し元が MC_GameData.cResult で見る
/// (COMMON_CODE); 登録できた購入は MC_GameData.cL_Payment に置く.
/// </summary>
public class PayBuyingAPI : MC_ApiBase
{
	public PayBuyingAPI(string sProductId, string sPaymentId, string sReceiptId, string sIosReceipt,
		string sAndroidSignedData, string sAndroidSignature, OnSuccess onSuccess)
	{
		setUserRequest("/payment", onSuccess);
		wwwUnit.addParam("PRODUCT_ID", sProductId);
		wwwUnit.addParam("PAYMENT_ID", sPaymentId);
		wwwUnit.addParam("RECEIPT_ID", sReceiptId);
		wwwUnit.addParam("IOS_RECEIPT", sIosReceipt);
		wwwUnit.addParam("ANDROID_SIGNED_DATA", sAndroidSignedData);
		wwwUnit.addParam("ANDROID_SIGNATURE", sAndroidSignature);
	}

	public override void onCompleted(WWW www)
	{
		// On a failed reply this returns at once, so no payment record is stored and complete is
		// not called.
		if (isFailed(www, false))
		{
			return;
		}
		// A reply without L_PAYMENT still completes; only the stored record is skipped.
		if (dicJson.ContainsKey("L_PAYMENT"))
		{
			Singleton<MC_GameData>.getInstance.setParam<L_PAYMENT>((Dictionary<string, object>)dicJson["L_PAYMENT"]);
		}
		complete();
	}
}
