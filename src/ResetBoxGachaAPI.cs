/// <summary>
/// ボックスガチャのボックスを nBoxCount 箱目から次の箱にする (呼び出し元がガチャ画面を開き直して取得し直す)
/// </summary>
public class ResetBoxGachaAPI : MC_UserApiBase
{
	/// <summary>
	/// Sends the box gacha id and the box count to "/gacha"; this class reads no reply of its own.
	/// </summary>
	public ResetBoxGachaAPI(int nBoxGachaId, int nBoxCount, OnSuccess onSuccess) : base("/gacha", onSuccess)
	{
		wwwUnit.addParam("BOX_GACHA_ID", nBoxGachaId);
		wwwUnit.addParam("BOX_COUNT", nBoxCount);
	}
}
