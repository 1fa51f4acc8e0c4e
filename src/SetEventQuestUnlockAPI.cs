/// <summary>
/// 鍵でイベントクエストを解放する: 解放したクエストのユーザーのイベント詳細 (U_EVENT_DETAIL) をローカルデータに入れる
/// </summary>
public class SetEventQuestUnlockAPI : MC_UserApiBase
{
	public SetEventQuestUnlockAPI(int nEventId, int nEventQuestId, OnSuccess onSuccess) : base("/quest", onSuccess)
	{
		wwwUnit.addParam("EVENT_ID", nEventId);
		wwwUnit.addParam("EVENT_QUEST_ID", nEventQuestId);
	}

	protected override void readAnswer()
	{
		// Rows are keyed by event, quest and sub-quest ids joined with hyphens, so event 3, quest
		// 12, sub 1 gives "3-12-1".
		mergeRows<U_EVENT_DETAIL>(row => row.EVENT_ID + "-" + row.EVENT_QUEST_ID + "-" + row.EVENT_QUEST_SUB_ID);
	}
}
