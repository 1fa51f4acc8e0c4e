/// <summary>
/// ユーザー名の設定. 結果コード (0 なら設定できた) を MC_GameMaster.nUserNameErrCode に, ユーザー情報を MC_User に置く.
/// </summary>
public class SetUserNameAPI : MC_UserApiBase
{
	public SetUserNameAPI(string sUserName, OnSuccess onSuccess) : base("/user", onSuccess)
	{
		wwwUnit.addParam("USER_NAME", sUserName);
	}

	protected override void readAnswer()
	{
		Singleton<MC_GameMaster>.getInstance.nUserNameErrCode = int.Parse(dicJson["ERR_CODE"].ToString());
		if (Singleton<MC_GameMaster>.getInstance.nUserNameErrCode == 0)
		{
			MC_User.SetU_Status(dicJson);
		}
	}
}
