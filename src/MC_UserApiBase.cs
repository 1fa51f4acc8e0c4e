using UnityEngine;

/// <summary>
/// ユーザーのリクエストを送るAPIの基底 (MC_ApiBase.setUserRequest). 応答がエラーでなければ
/// 派生クラスが readAnswer で dicJson を読み, 呼び出し元に伝えて完了にする.
/// </summary>
public abstract class MC_UserApiBase : MC_ApiBase
{
	protected MC_UserApiBase(string sDir, OnSuccess onSuccess)
	{
		setUserRequest(sDir, onSuccess);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}

		readAnswer();
		complete();
	}

	/// <summary> 応答 (dicJson) を読む (読むもののない API はそのまま完了する) </summary>
	protected virtual void readAnswer()
	{
	}
}
