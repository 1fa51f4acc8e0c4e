using UnityEngine;

/// <summary>
/// ユーザーの一覧を一つ (行の型 T) 取得してローカルデータに置く API. 送り先は派生クラスの名前.
/// </summary>
public abstract class GetRowsAPI<T> : MC_ApiBase where T : new()
{
	protected GetRowsAPI(string sDir, OnSuccess onSuccess)
	{
		setUserRequest(sDir, onSuccess);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		saveRows<T>();
		complete();
	}
}
