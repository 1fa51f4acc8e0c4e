/*
 * The constructor posts seven ints to /deck, and readAnswer saves three row lists and then
 * converts two top-level answer values to ints in MC_GameMaster, replacing those from any earlier
 * call.
 */
using System;

/// <summary>
/// クエストに出るデッキの状態: デッキごとの状態とクエストで強くなるカード (L_DECK_STATUS, L_DECK_SPECIAL_CARD,
/// L_DECK_EVENT_SPECIAL_CARD) をローカルデータに, 連れて行くフレンドのカードがそれに当たるかを MC_GameMaster に置く
/// </summary>
public class GetUserDeckStatusAPI : MC_UserApiBase
{
	/// <summary>
	/// Seven int parameters are passed by position, so swapping two of them, for example nAreaId
	/// and nStageId, still compiles and sends the wrong values.
	/// </summary>
	public GetUserDeckStatusAPI(int nFriendId, int nAreaId, int nStageId, int nQuestId, int nEventFlag, int nUserRaidBossId, int nFirstUserId, OnSuccess onSuccess) : base("/deck", onSuccess)
	{
		wwwUnit.addParam("FRIEND_ID", nFriendId);
		wwwUnit.addParam("AREA_ID", nAreaId);
		wwwUnit.addParam("STAGE_ID", nStageId);
		wwwUnit.addParam("QUEST_ID", nQuestId);
		wwwUnit.addParam("EVENT_FLAG", nEventFlag);
		wwwUnit.addParam("USER_RAID_BOSS_ID", nUserRaidBossId);
		wwwUnit.addParam("FIRST_USER_ID", nFirstUserId);
	}

	protected override void readAnswer()
	{
		saveRows<L_DECK_STATUS>();
		saveRows<L_DECK_SPECIAL_CARD>();
		saveRows<L_DECK_EVENT_SPECIAL_CARD>();
		// Convert.ToInt32 accepts a number or a numeric string, so either form of
		// FRIEND_SPECIAL_CARD in the answer is stored.
		Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard = Convert.ToInt32(dicJson["FRIEND_SPECIAL_CARD"]);
		Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard = Convert.ToInt32(dicJson["FRIEND_EVENT_SPECIAL_CARD"]);
	}
}
