/// <summary>
/// クエストに連れて行けるフレンドを取得する (ステージ選択が MC_Friend で読む)
/// </summary>
public class GetUserFriendQuestAPI : UserFriendAPI
{
	/// <param name="nEventFlag">イベントクエストなら 1</param>
	public GetUserFriendQuestAPI(int nAreaId, int nStageId, int nQuestId, int nEventFlag, OnSuccess onSuccess) : base(onSuccess)
	{
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("STAGE_ID", nStageId);
		wwwUnit.addParam("QUEST_ID", nQuestId);
		wwwUnit.addParam("EVENT_FLAG", nEventFlag);
	}
}
