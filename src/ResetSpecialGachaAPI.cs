/// <summary>
/// スペシャルガチャのシートを飛ばす (nSpecialCount 枚目から次のシートへ). 使った宝石はユーザー情報に入る.
/// </summary>
public class ResetSpecialGachaAPI : UserStatusAPI
{
	/// <summary>
	/// Posts through UserStatusAPI rather than MC_UserApiBase; GACHA_TIMES_TYPE travels with the
	/// sheet count, and this class reads no reply itself.
	/// </summary>
	public ResetSpecialGachaAPI(int nSpecialGachaId, int nGachaTimesType, int nSpecialCount, OnSuccess onSuccess) : base("/gacha", onSuccess)
	{
		wwwUnit.addParam("SPECIAL_GACHA_ID", nSpecialGachaId);
		wwwUnit.addParam("GACHA_TIMES_TYPE", nGachaTimesType);
		wwwUnit.addParam("SPECIAL_COUNT", nSpecialCount);
	}
}
