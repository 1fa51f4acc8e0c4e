using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 会話を見たことを記録する. 応答に会話の記録 (U_TALK) があれば持ち直して端末にも保存する.
/// </summary>
public class SetUserTalkAPI : MC_ApiBase
{
	public SetUserTalkAPI(int nTalkId, int nAreaId, int nNoteLv, OnSuccess onSuccess)
	{
		setUserRequest("/talk", onSuccess);
		wwwUnit.addParam("TALK_ID", nTalkId);
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("NOTE_LV", nNoteLv);
	}

	public override void onCompleted(WWW www)
	{
		if (isError(www, true))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		if (dicJson.ContainsKey("U_TALK"))
		{
			Singleton<MC_GameData>.getInstance.setParams<U_TALK>((Dictionary<string, object>)dicJson["U_TALK"]);
			Singleton<MC_LocalData>.getInstance.saveData<U_TALK>(Singleton<MC_GameData>.getInstance.listU_Talk);
		}
		complete();
	}
}
