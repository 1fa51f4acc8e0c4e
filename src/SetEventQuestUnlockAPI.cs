using UnityEngine;

/// <summary>
/// 鍵でイベントクエストを解放する: 解放したクエストのユーザーのイベント詳細 (U_EVENT_DETAIL) をローカルデータに入れる
/// </summary>
public class SetEventQuestUnlockAPI : MC_ApiBase
{
	public SetEventQuestUnlockAPI(int nEventId, int nEventQuestId, OnSuccess onSuccess)
	{
		setUserRequest("/quest", onSuccess);
		wwwUnit.addParam("EVENT_ID", nEventId);
		wwwUnit.addParam("EVENT_QUEST_ID", nEventQuestId);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		mergeRows<U_EVENT_DETAIL>(row => row.EVENT_ID + "-" + row.EVENT_QUEST_ID + "-" + row.EVENT_QUEST_SUB_ID);
		complete();
	}
}
