/// <summary>
/// 応答がフレンド (L_FRIEND) の API: ユーザー情報があれば MC_User に, フレンドをローカルデータに置く (MC_Friend と
/// フレンド検索が読む). 送り先は派生クラスの名前.
/// </summary>
public abstract class UserFriendAPI : MC_UserApiBase
{
	protected UserFriendAPI(OnSuccess onSuccess) : base("/friend", onSuccess)
	{
	}

	protected override void readAnswer()
	{
		MC_User.SetU_Status(dicJson);
		saveRows<L_FRIEND>();
	}
}
