using UnityEngine;

/// <summary>
/// 応答がフレンド (L_FRIEND) の API: ユーザー情報があれば MC_User に, フレンドをローカルデータに置く (MC_Friend と
/// フレンド検索が読む). 送り先は派生クラスの名前.
/// </summary>
public abstract class UserFriendAPI : MC_ApiBase
{
	protected UserFriendAPI(OnSuccess onSuccess)
	{
		setUserRequest("/friend", onSuccess);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		MC_User.SetU_Status(dicJson);
		saveRows<L_FRIEND>();
		complete();
	}
}
