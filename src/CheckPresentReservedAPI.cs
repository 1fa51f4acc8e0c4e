/*
 * Asks the present endpoint for reserved presents and their items. It stores both sections through
 * MC_GameData into local storage, then updates user status from the same response. The constructor
 * builds the request from the user id, UUID and transaction id. onCompleted handles the reply
 * after isError returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckPresentReservedAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Set from MC_Config in the constructor. It is sent as UUID and used to make the transaction
	/// id.
	/// </summary>
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CheckPresentReservedAPI( MC_ApiBase.OnSuccess onSuccess )
	{
		// Throws if the configured user id is not an integer.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/present" + phpName;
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

		// Neither section is checked with ContainsKey. A response missing either key throws
		// KeyNotFoundException, and a value that is not a Dictionary<string, object> throws
		// InvalidCastException.
		Singleton<MC_GameData>.getInstance.setParams<L_PRESENT_RESERVED>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_PRESENT_RESERVED"]);
		// saveData gets MC_GameData's list only after setParams has handled this section.
		Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT_RESERVED>(Singleton<MC_GameData>.getInstance.listL_PresentReserved);
		Singleton<MC_GameData>.getInstance.setParams<L_PRESENT_RESERVED_ITEM>((System.Collections.Generic.Dictionary<string, object>)dicJson["L_PRESENT_RESERVED_ITEM"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT_RESERVED_ITEM>(Singleton<MC_GameData>.getInstance.listL_PresentReservedItem);


		MC_User.SetU_Status( dicJson );

		// true is passed only when wwwUnit is DONE; otherwise false is passed and the call still
		// ends as COMPLETE.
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
