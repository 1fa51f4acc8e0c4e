/*
 * Asks the quest endpoint whether a quest identified by area, stage, quest, sub-quest, map and
 * event flag can be resumed. The constructor sends all six values with the user id, UUID and
 * transaction id. onCompleted sets MC_GameMaster.nResumeQuestIsPlaying and reports through the
 * callback.
 */
using UnityEngine;

public class CheckResumeQuestAPI : MC_ApiBase {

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
	public CheckResumeQuestAPI( int nAreaId , int nStageId , int nQuestId , int nQuestSubId , int nQuestMapId , int nEventFlag , OnSuccess onSuccess )
	{
		// int.Parse throws for a non-numeric configured user id.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("STAGE_ID", nStageId);
		wwwUnit.addParam("QUEST_ID", nQuestId);
		wwwUnit.addParam("QUEST_SUB_ID", nQuestSubId);
		wwwUnit.addParam("QUEST_MAP_ID", nQuestMapId);
		wwwUnit.addParam("EVENT_FLAG", nEventFlag);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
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

		// Reset to -1 first, so a reply with no usable IS_PLAYING does not leave the previous
		// call's value in place.
		Singleton<MC_GameMaster>.getInstance.nResumeQuestIsPlaying = -1;
		// A missing key and a null value both keep -1. Any other value must be integer text, or
		// int.Parse throws.
		if(dicJson.ContainsKey("IS_PLAYING") && dicJson["IS_PLAYING"] != null)
		{
			Singleton<MC_GameMaster>.getInstance.nResumeQuestIsPlaying = int.Parse(dicJson["IS_PLAYING"].ToString());
		}

		// The callback result depends only on wwwUnit's state.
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
