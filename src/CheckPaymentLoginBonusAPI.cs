/*
 * Asks the login endpoint for the paid login bonus and stores whichever response sections are
 * present. The constructor gets the user id and UUID from MC_Config, builds the transaction id and
 * sets the parameters and URL. After isError, onCompleted sends list sections through MC_GameData
 * to local storage and scalar fields to MC_GameMaster. Only the enabled flag is always written,
 * whether or not its key is present. It then updates user status and reports through the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckPaymentLoginBonusAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Filled in the constructor and used for the UUID parameter and the transaction id.
	/// </summary>
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CheckPaymentLoginBonusAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		// A non-numeric user id in MC_Config makes int.Parse throw here.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/login" + phpName;
	}

	/// <summary>
	/// 通信完了時の処理
	/// </summary>
	public override void onCompleted (WWW www )
	{
		// エラー
		if ( isError(www, true) )
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		//-----------------------------------------
		//ログインボーナス
		//-----------------------------------------
		if(dicJson.ContainsKey("L_PAYMENT_LOGIN_BONUS"))
		{
			// setParams must come before saveData, because saveData is given MC_GameData's list
			// for this type.
			Singleton<MC_GameData>.getInstance.setParams<L_PAYMENT_LOGIN_BONUS>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_PAYMENT_LOGIN_BONUS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_PAYMENT_LOGIN_BONUS>(Singleton<MC_GameData>.getInstance.listL_PaymentLoginBonus);
		}
		if(dicJson.ContainsKey("L_ITEM_INFO"))
		{
			// The shared L_ITEM_INFO key is stored here as L_PAYMENT_LOGIN_BONUS_ITEM_INFO.
			Singleton<MC_GameData>.getInstance.setParams<L_PAYMENT_LOGIN_BONUS_ITEM_INFO>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_PAYMENT_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_PaymentLoginBonusItemInfo);
		}

		if(dicJson.ContainsKey("LOGIN_COUNT"))
		{
			Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusLoginCount = int.Parse(dicJson["LOGIN_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("BACKGROUND"))
		{
			Singleton<MC_GameMaster>.getInstance.sPaymentLoginBonusBackground = (string)dicJson["BACKGROUND"];
		}
		if(dicJson.ContainsKey("IS_LAST_DAY"))
		{
			// IS_LAST_DAY is parsed as an integer, not a bool, so "true" would throw.
			Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusIsLasyDay = int.Parse(dicJson["IS_LAST_DAY"].ToString());
		}
		// The null check is needed because ToString on a null value would throw. A missing key and
		// a null value both end up as 0 in the else branch.
		if(dicJson.ContainsKey("PAYMENT_LOGIN_BONUS_ENABLED") && dicJson["PAYMENT_LOGIN_BONUS_ENABLED"] != null)
		{
			Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = int.Parse(dicJson["PAYMENT_LOGIN_BONUS_ENABLED"].ToString());
		}
		else
		{
			Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = 0;
		}

		MC_User.SetU_Status( dicJson );

		// The result reported depends only on wwwUnit's state, not on which keys were found.
		if(wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
		{
			onConnected.Invoke(true);
		}
		else
		{
			onConnected.Invoke(false);
		}

		// 成功時処理終了
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
		return;
	}

}
