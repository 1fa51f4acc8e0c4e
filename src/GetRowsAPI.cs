/// <summary>
/// ユーザーの一覧を一つ (行の型 T) 取得してローカルデータに置く API. 送り先は派生クラスの名前.
/// </summary>
public abstract class GetRowsAPI<T> : MC_UserApiBase where T : new()
{
	protected GetRowsAPI(string sDir, OnSuccess onSuccess) : base(sDir, onSuccess)
	{
	}

	protected override void readAnswer()
	{
		saveRows<T>();
	}
}
