/*
 * Sends a mission id and mission type to the mission endpoint. After the error check, it updates
 * user status and stores the returned mission id and clear value on MC_GameMaster, then reports
 * through the callback.
 */
using UnityEngine;

public class ClearMissionAPI : MC_ApiBase {

	/// <summary>
	/// フィールド
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Set from MC_Config and used for the UUID parameter and the transaction id.
	/// </summary>
	private string sUuid = string.Empty;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ClearMissionAPI( int nMissionId , int nMissionType , OnSuccess onSuccess )
	{
		// int.Parse throws for a non-numeric configured user id.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.addParam("MISSION_ID", nMissionId);
		wwwUnit.addParam("MISSION_TYPE", nMissionType);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/mission" + phpName;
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

		// Response
		MC_User.SetU_Status( dicJson );
		// Unlike the optional fields in the other calls, MISSION_ID and IS_CLEAR are read without
		// ContainsKey. A missing key throws after user status has already been updated.
		Singleton<MC_GameMaster>.getInstance.nMissionMissionId = int.Parse(dicJson["MISSION_ID"].ToString());
		Singleton<MC_GameMaster>.getInstance.nMissionMissionIsClear = int.Parse(dicJson["IS_CLEAR"].ToString());

		// true is passed only when wwwUnit is DONE.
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
