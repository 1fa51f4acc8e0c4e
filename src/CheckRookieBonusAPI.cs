/*
 * Asks the login endpoint for the rookie login bonus and stores whichever sections are present.
 * The constructor reads the user id and UUID from MC_Config, builds the transaction id and sets
 * the parameters and URL. onCompleted runs the error check, sends list sections through
 * MC_GameData to local storage, copies the count and background names to MC_GameMaster, updates
 * user status and calls the callback. Absent keys leave earlier values unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckRookieBonusAPI : MC_ApiBase {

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
	public CheckRookieBonusAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		// A non-numeric user id string in MC_Config throws here.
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
		//新人ログインボーナス
		//-----------------------------------------
		if(dicJson.ContainsKey("L_ROOKIE_BONUS"))
		{
			// Each section goes to setParams before MC_GameData's list for the same type is passed
			// to saveData, so the order matters.
			Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_BONUS>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ROOKIE_BONUS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_BONUS>(Singleton<MC_GameData>.getInstance.listL_RookieBonus);
		}

		if(dicJson.ContainsKey("L_ITEM_INFO"))
		{
			// The shared L_ITEM_INFO key is stored here as L_ROOKIE_LOGIN_BONUS_ITEM_INFO, and
			// L_ITEM_INFO_NEXT below as the _NEXT type.
			Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_LOGIN_BONUS_ITEM_INFO>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_RookieLoginBonusItemInfo);
		}

		if(dicJson.ContainsKey("L_ITEM_INFO_NEXT"))
		{
			Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO_NEXT"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT>(Singleton<MC_GameData>.getInstance.listL_RookieLoginBonusItemInfoNext);
		}

		if(dicJson.ContainsKey("LOGIN_COUNT"))
		{
			// ToString followed by int.Parse throws on a null value or non-integer text.
			Singleton<MC_GameMaster>.getInstance.nRookieBonusLoginCount = int.Parse(dicJson["LOGIN_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("BACKGROUND"))
		{
			// The cast stores null for a null value and throws InvalidCastException for a value
			// that is not a string.
			Singleton<MC_GameMaster>.getInstance.sRookieBonusBackground = (string)dicJson["BACKGROUND"];
		}
		if(dicJson.ContainsKey("BACKGROUND_TODAY"))
		{
			Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundToday = (string)dicJson["BACKGROUND_TODAY"];
		}
		if(dicJson.ContainsKey("BACKGROUND_TOMORROW"))
		{
			Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundTomorrow = (string)dicJson["BACKGROUND_TOMORROW"];
		}

		MC_User.SetU_Status( dicJson );

		// The callback gets true only when wwwUnit is DONE. eApiState is set to COMPLETE either
		// way.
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
