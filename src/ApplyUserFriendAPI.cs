using System;

/// <summary>
/// フレンド申請 (STATE_ID は申請後の状態): 結果 (STATUS: 1 上限, 2 申請済み, 3 フレンド済み, 4 相手が上限) を MC_Config.STATUS に,
/// その相手の L_FRIEND をローカルデータのフレンド一覧に置く
/// </summary>
public class ApplyUserFriendAPI : MC_UserApiBase
{
	public ApplyUserFriendAPI(int nFriendId, int nStateId, OnSuccess onSuccess) : base("/friend", onSuccess)
	{
		wwwUnit.addParam("FRIEND_ID", nFriendId);
		wwwUnit.addParam("STATE_ID", nStateId);
	}

	protected override void readAnswer()
	{
		MC_User.SetU_Status(dicJson);
		mergeRows<L_FRIEND>(friend => friend.USER_ID);
		Singleton<MC_Config>.getInstance.STATUS = Convert.ToInt32(dicJson["STATUS"]);
	}
}
