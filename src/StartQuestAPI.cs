/*
 * Builds a quest-start request from the stored user ID and UUID, a fresh transaction ID, and the
 * quest's area, stage, quest, sub-ID and playing flag, and points it at the quest endpoint. When
 * the response arrives, onCompleted applies the returned user status, stores the playing flag,
 * calls back with the request state, and then sets the API state.
 */
using LitJson;
using UnityEngine;

public class StartQuestAPI : MC_ApiBase {
	/// <summary>
	/// クエストスタートAPI
	/// </summary>
	/// <param name="nAreaId">エリアID</param>
	/// <param name="nStageId">章ID</param>
	/// <param name="nQuestId">クエストID</param>
	/// <param name="nQuestSubId">クエストサブID</param>
	/// <param name="nIsPlaying">プレイ中か</param>
	public StartQuestAPI(int nAreaId, int nStageId, int nQuestId, int nQuestSubId, int nIsPlaying, OnSuccess onSuccess) {
		// int.Parse throws if the configured user ID is not a decimal number, so no parameter is
		// added in that case.
		this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		this.sUuid = Singleton<MC_Config>.getInstance.sUuId;
		this.onConnected = onSuccess;
		this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);
		this.wwwUnit.addParam("USER_ID", this.nUserId);
		this.wwwUnit.addParam("UUID", this.sUuid);
		this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
		this.wwwUnit.addParam("AREA_ID", nAreaId);
		this.wwwUnit.addParam("STAGE_ID", nStageId);
		this.wwwUnit.addParam("QUEST_ID", nQuestId);
		this.wwwUnit.addParam("QUEST_SUB_ID", nQuestSubId);
		this.wwwUnit.addParam("IS_PLAYING", nIsPlaying);
		this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + this.phpName;
	}

	/// <summary>
	/// 接続完了時
	/// </summary>
	public override void onCompleted(WWW www) {
		if (isError(www, true)) {
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

        MC_User.SetU_Status(dicJson);
        Singleton<MC_GameMaster>.getInstance.nQuestIsPlaying = int.Parse(this.dicJson["IS_PLAYING"].ToString());

        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
			this.onConnected(true);
		}
		else {
			this.onConnected(false);
		}

		// COMPLETE is set even when the callback received false; only the isError branch sets
		// ERROR.
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}

	private int nUserId;
	private string sUuid = string.Empty;
}
