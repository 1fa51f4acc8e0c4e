/*
 * Asks the login endpoint for the state of three login bonuses: the regular one, the seven-day
 * free one and the combo counters. The constructor reads the user id and UUID from MC_Config,
 * builds a transaction id and sets the request parameters and URL. onCompleted runs only after
 * isError returns false. It sends list sections through MC_GameData into local storage and writes
 * scalar fields onto MC_GameMaster, skipping any key the response leaves out, so earlier values
 * stay. Last, it refreshes user status from the same response, calls the callback and sets
 * eApiState.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckLoginBonusAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Set in the constructor from MC_Config. Used only to build the transaction id and the UUID
	/// parameter.
	/// </summary>
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CheckLoginBonusAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		// Throws if MC_Config's user id string is not a valid integer, before the transaction id
		// is created.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		// The transaction id is built from the same user id and UUID that are sent, and it goes
		// out as the TRANSACTIONID parameter.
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
		if(dicJson.ContainsKey("L_LOGIN_BONUS"))
		{
			// setParams gets the section first, and only then is MC_GameData's list for this type
			// handed to saveData. Swapping the two calls would change what gets saved.
			Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_LOGIN_BONUS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS>(Singleton<MC_GameData>.getInstance.listL_LoginBonus);
		}
		if(dicJson.ContainsKey("L_ITEM_INFO"))
		{
			// In this response the L_ITEM_INFO key is stored as L_LOGIN_BONUS_ITEM_INFO, while the
			// other bonus checks store the same key name under their own item-info types.
			Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_ITEM_INFO>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_ITEM_INFO"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_LoginBonusItemInfo);
		}

		if(dicJson.ContainsKey("LOGIN_MONTH"))
		{
			// Each numeric field is turned to text and parsed with int.Parse, so a null value or
			// text such as "3.0" throws instead of being skipped.
			Singleton<MC_GameMaster>.getInstance.nLoginBonusLoginMonth = int.Parse(dicJson["LOGIN_MONTH"].ToString());
		}
		if(dicJson.ContainsKey("LOGIN_COUNT"))
		{
			Singleton<MC_GameMaster>.getInstance.nLoginBonusLoginCount = int.Parse(dicJson["LOGIN_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("BACKGROUND"))
		{
			// A null value is stored as null, and a value that is not a string throws
			// InvalidCastException.
			Singleton<MC_GameMaster>.getInstance.sLoginBonusBackground = (string)dicJson["BACKGROUND"];
		}

		//-----------------------------------------
		//7日間無料ログインボーナス
		//-----------------------------------------
		if(dicJson.ContainsKey("IS_LOGIN_BONUS_7DAYS"))
		{
			// bool.Parse ignores case, so "True" and "false" both work, but "1" or "0" throws
			// FormatException.
			Singleton<MC_GameMaster>.getInstance.bLoginBonusIs7days = bool.Parse(dicJson["IS_LOGIN_BONUS_7DAYS"].ToString());
		}
		if(dicJson.ContainsKey("L_LOGIN_BONUS_7DAYS"))
		{
			Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_7DAYS>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_LOGIN_BONUS_7DAYS"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_7DAYS>(Singleton<MC_GameData>.getInstance.listL_LoginBonus7Days);
		}
		if(dicJson.ContainsKey("L_LOGIN_BONUS_7DAYS_ITEM_INFO"))
		{
			Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_7DAYS_ITEM_INFO>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_LOGIN_BONUS_7DAYS_ITEM_INFO"]);
			Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_7DAYS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_LoginBonus7DaysItemInfo);
		}
		if(dicJson.ContainsKey("LOGIN_BONUS_7DAYS_SEAT_ID"))
		{
			// The seat id and day count are kept separate from the regular bonus's LOGIN_COUNT,
			// which goes to nLoginBonusLoginCount above.
			Singleton<MC_GameMaster>.getInstance.nLoginBonus7DaysSeatId = int.Parse(dicJson["LOGIN_BONUS_7DAYS_SEAT_ID"].ToString());
		}
		if(dicJson.ContainsKey("LOGIN_BONUS_7DAYS_COUNT"))
		{
			Singleton<MC_GameMaster>.getInstance.nLoginBonus7DaysCount = int.Parse(dicJson["LOGIN_BONUS_7DAYS_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("LOGIN_BONUS_7DAYS_BACKGROUND"))
		{
			Singleton<MC_GameMaster>.getInstance.sLoginBonus7DaysBackground = (string)dicJson["LOGIN_BONUS_7DAYS_BACKGROUND"];
		}

		//-----------------------------------------
		//コンボログインボーナス
		//-----------------------------------------
		if(dicJson.ContainsKey("LOGIN_COMBO_COUNT"))
		{
			// The combo and month-total fields are each optional. A response that includes some of
			// them updates only those, so the MC_GameMaster values can mix values from two
			// different calls.
			Singleton<MC_GameMaster>.getInstance.nLoginComboCount = int.Parse(dicJson["LOGIN_COMBO_COUNT"].ToString());
		}
		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_COUNT"))
		{
			Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalCount = int.Parse(dicJson["LOGIN_MONTH_TOTAL_COUNT"].ToString());
		}

		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_REWARD_DAYS"))
		{
			Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardDays = int.Parse(dicJson["LOGIN_MONTH_TOTAL_REWARD_DAYS"].ToString());
		}
		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_REWARD_NAME"))
		{
			Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardName = (string)dicJson["LOGIN_MONTH_TOTAL_REWARD_NAME"];
		}
		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_REWARD_ASSET_PATH"))
		{
			Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetPath = (string)dicJson["LOGIN_MONTH_TOTAL_REWARD_ASSET_PATH"];
		}
		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_REWARD_ASSET_NAME"))
		{
			Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetName = (string)dicJson["LOGIN_MONTH_TOTAL_REWARD_ASSET_NAME"];
		}
		if(dicJson.ContainsKey("LOGIN_MONTH_TOTAL_REWARD_CARD_ATTRIBUTE_TYPE"))
		{
			Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardCardAttributeType = int.Parse(dicJson["LOGIN_MONTH_TOTAL_REWARD_CARD_ATTRIBUTE_TYPE"].ToString());
		}

		// User status is updated after all bonus fields, whether or not any bonus key was present.
		MC_User.SetU_Status( dicJson );

		// The callback gets false when wwwUnit is not DONE, but the state is still set to COMPLETE
		// below.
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
