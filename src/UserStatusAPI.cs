/// <summary>
/// 応答がユーザー情報 (U_STATUS) の API: 読んだユーザー情報を MC_User に置く. 送り先は派生クラスの名前.
/// </summary>
public abstract class UserStatusAPI : MC_UserApiBase
{
	protected UserStatusAPI(string sDir, OnSuccess onSuccess) : base(sDir, onSuccess)
	{
	}

	protected override void readAnswer()
	{
		MC_User.SetU_Status(dicJson);
	}
}
