using UnityEngine;

/// <summary>
/// ユーザー名の設定. 結果コード (0 なら設定できた) を MC_GameMaster.nUserNameErrCode に, ユーザー情報を MC_User に置く.
/// </summary>
public class SetUserNameAPI : MC_ApiBase
{
	public SetUserNameAPI(string sUserName, OnSuccess onSuccess)
	{
		setUserRequest("/user", onSuccess);
		wwwUnit.addParam("USER_NAME", sUserName);
	}

	public override void onCompleted(WWW www)
	{
		if (isError(www, true))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		Singleton<MC_GameMaster>.getInstance.nUserNameErrCode = int.Parse(dicJson["ERR_CODE"].ToString());
		if (Singleton<MC_GameMaster>.getInstance.nUserNameErrCode == 0)
		{
			MC_User.SetU_Status(dicJson);
		}
		complete();
	}
}
