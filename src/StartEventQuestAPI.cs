/// <summary>
/// イベントクエスト開始: プレイ中かを MC_GameMaster に, ユーザー情報を MC_User に置き,
/// そのクエストのユーザーのイベント詳細 (U_EVENT_DETAIL) をローカルデータに入れる.
/// </summary>
public class StartEventQuestAPI : MC_UserApiBase
{
	/// <summary>
	/// IS_PLAYING goes out with the request, and the server's value for it is read back into
	/// nQuestIsPlaying.
	/// </summary>
	public StartEventQuestAPI(int nEventId, int nEventQuestId, int nEventQuestSubId, int nFirstUserId, int nUserRaidBossId, int nIsPlaying, OnSuccess onSuccess) : base("/quest", onSuccess)
	{
		wwwUnit.addParam("EVENT_ID", nEventId);
		wwwUnit.addParam("EVENT_QUEST_ID", nEventQuestId);
		wwwUnit.addParam("EVENT_QUEST_SUB_ID", nEventQuestSubId);
		wwwUnit.addParam("FIRST_USER_ID", nFirstUserId);
		wwwUnit.addParam("USER_RAID_BOSS_ID", nUserRaidBossId);
		wwwUnit.addParam("IS_PLAYING", nIsPlaying);
	}

	protected override void readAnswer()
	{
		MC_User.SetU_Status(dicJson);
		// The value is parsed from its string form, so a non-numeric value throws a
		// FormatException.
		Singleton<MC_GameMaster>.getInstance.nQuestIsPlaying = int.Parse(dicJson["IS_PLAYING"].ToString());
		// Uses the same hyphen-joined key as SetEventQuestUnlockAPI, so event 5, quest 2, sub 0
		// gives "5-2-0".
		mergeRows<U_EVENT_DETAIL>(row => row.EVENT_ID + "-" + row.EVENT_QUEST_ID + "-" + row.EVENT_QUEST_SUB_ID);
	}
}
