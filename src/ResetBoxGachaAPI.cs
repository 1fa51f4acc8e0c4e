using UnityEngine;

/// <summary>
/// ボックスガチャのボックスを nBoxCount 箱目から次の箱にする (呼び出し元がガチャ画面を開き直して取得し直す)
/// </summary>
public class ResetBoxGachaAPI : MC_ApiBase
{
	public ResetBoxGachaAPI(int nBoxGachaId, int nBoxCount, OnSuccess onSuccess)
	{
		setUserRequest("/gacha", onSuccess);
		wwwUnit.addParam("BOX_GACHA_ID", nBoxGachaId);
		wwwUnit.addParam("BOX_COUNT", nBoxCount);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		complete();
	}
}
