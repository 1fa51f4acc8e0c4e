/*
 * Asks the talk endpoint for the next user talk id for a scene, and optionally for an area, stage,
 * quest and sub-quest. All of them default to -1 and are sent even when left at the default.
 * onCompleted stores the id on MC_GameMaster and reports through the callback.
 */
using UnityEngine;

public class CheckUserTalkAPI : MC_ApiBase {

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
	public CheckUserTalkAPI( MC_ApiBase.OnSuccess onSuccess, int nSceneType, int nAreaId = -1, int nStageId = -1, int nQuestId = -1 , int nQuestSubId = -1 )
	{
		// Throws if MC_Config's user id is not an integer.
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		onConnected = onSuccess;
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("SCENE_TYPE", nSceneType);
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("STAGE_ID", nStageId);
		wwwUnit.addParam("QUEST_ID", nQuestId);
		wwwUnit.addParam("QUEST_SUB_ID", nQuestSubId);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId );
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/talk" + phpName;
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

		// Reset to -1 before reading, so a missing or null NEXT_TALK_ID leaves -1 and not the
		// previous call's value.
		Singleton<MC_GameMaster>.getInstance.nNextUserTalkId = -1;
		if(dicJson.ContainsKey("NEXT_TALK_ID") && dicJson["NEXT_TALK_ID"] != null)
		{
			// A value that is present must be integer text, or int.Parse throws.
			Singleton<MC_GameMaster>.getInstance.nNextUserTalkId = int.Parse(dicJson["NEXT_TALK_ID"].ToString());
		}
		// The callback result comes from wwwUnit's state only.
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
