using UnityEngine;

/// <summary>
/// 応答がユーザー情報 (U_STATUS) の API: 読んだユーザー情報を MC_User に置く. 送り先は派生クラスの名前.
/// </summary>
public abstract class UserStatusAPI : MC_ApiBase
{
	private bool bServerCheck;

	/// <param name="bServerCheck">false なら成功以外の結果コードも呼び出し元に返す (MC_GameData.cResult)</param>
	protected UserStatusAPI(string sDir, OnSuccess onSuccess, bool bServerCheck = true)
	{
		this.bServerCheck = bServerCheck;
		setUserRequest(sDir, onSuccess);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www, bServerCheck))
		{
			return;
		}
		MC_User.SetU_Status(dicJson);
		complete();
	}
}
