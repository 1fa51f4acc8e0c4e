/*
 * Asks the login endpoint for the comeback login bonus and stores whichever response sections are
 * present. The constructor must run first: it reads the user id and UUID from MC_Config, builds a
 * transaction id from them and fills wwwUnit's parameters and URL. After the error check passes,
 * onCompleted sends list sections to MC_GameData and local storage and scalar values to
 * MC_GameMaster. A key that is absent leaves the earlier value in place. It then updates user
 * status, calls the callback and marks the call complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckComebackBonusAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Set in the constructor along with nUserId. Both go into the transaction id and into the
	/// request parameters.
	/// </summary>
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CheckComebackBonusAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		// int.Parse throws if the configured user id is not numeric, so a bad config fails here
		// before any request parameter is added.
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
			// On error the method returns before any data is stored and without calling the
			// callback; only eApiState shows the failure.
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		//-----------------------------------------
		//復帰ログインボーナス
		//-----------------------------------------
		if(dicJson.ContainsKey("L_COMEBACK_BONUS"))
		{
			// The section is cast to Dictionary<string, object> and given to setParams. Only after
			// that is MC_GameData's list for the same type passed to saveData, so the two calls
			// must keep this order.
			Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_BONUS>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_COMEBACK_BONUS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_BONUS>(Singleton<MC_GameData>.getInstance.listL_ComebackBonus);
		}
		if(dicJson.ContainsKey("L_ITEM_INFO"))
		{
			Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_LOGIN_BONUS_ITEM_INFO>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_ComebackLoginBonusItemInfo);
		}

		if(dicJson.ContainsKey("L_ITEM_INFO_NEXT"))
		{
			Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO_NEXT"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT>(Singleton<MC_GameData>.getInstance.listL_ComebackLoginBonusItemInfoNext);
		}

		if(dicJson.ContainsKey("LOGIN_COUNT"))
		{
			// The value goes through ToString before parsing. A null value or non-numeric text
			// throws here.
			Singleton<MC_GameMaster>.getInstance.nComebackBonusLoginCount = int.Parse(dicJson["LOGIN_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("BACKGROUND"))
		{
			// The cast stores null for a null value and throws if the value is not a string.
			Singleton<MC_GameMaster>.getInstance.sComebackBonusBackground = (string)dicJson["BACKGROUND"];
		}
		if(dicJson.ContainsKey("BACKGROUND_TODAY"))
		{
			Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundToday = (string)dicJson["BACKGROUND_TODAY"];
		}
		if(dicJson.ContainsKey("BACKGROUND_TOMORROW"))
		{
			Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundTomorrow = (string)dicJson["BACKGROUND_TOMORROW"];
		}

		MC_User.SetU_Status( dicJson );

		// Getting past the error check is not enough on its own: the callback gets true only when
		// wwwUnit's state is DONE. eApiState becomes COMPLETE either way.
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
