/*
 * The constructor sends three ints to /gacha, and readAnswer saves the rows and then copies the
 * answer's top-level fields into the MC_Config singleton, overwriting the values left by the
 * previous call.
 */
using System;

/// <summary>
/// スペシャルガチャのシート: 単発か複数回か (GACHA_TIMES_TYPE) の nSheet 枚目 (0 は今のシート) の報酬を
/// MC_GameData.listL_SpecialGacha に, シートの番号と枚数と表示の種類を MC_Config に置く
/// </summary>
public class GetSpecialGachaListAPI : MC_UserApiBase
{
	public GetSpecialGachaListAPI(int nSpecialGachaId, int nGachaTimesType, int nSheet, OnSuccess onSuccess) : base("/gacha", onSuccess)
	{
		wwwUnit.addParam("SPECIAL_GACHA_ID", nSpecialGachaId);
		wwwUnit.addParam("GACHA_TIMES_TYPE", nGachaTimesType);
		wwwUnit.addParam("SHEET_COUNT", nSheet);
	}

	protected override void readAnswer()
	{
		saveRows<L_SPECIAL_GACHA>();
		MC_Config cConfig = Singleton<MC_Config>.getInstance;
		// The ID, times type and roulette fields stay strings from ToString, while the counts are
		// converted with Convert.ToInt32, so either 3 or "3" becomes 3.
		cConfig.SPECIAL_GACHA_ID = dicJson["SPECIAL_GACHA_ID"].ToString();
		cConfig.GACHA_TIMES_TYPE = dicJson["GACHA_TIMES_TYPE"].ToString();
		cConfig.SPECIAL_COUNT = Convert.ToInt32(dicJson["SPECIAL_COUNT"]);
		cConfig.SHEET_COUNT = Convert.ToInt32(dicJson["SHEET_COUNT"]);
		cConfig.ROULETTE_SHEET_MAX = dicJson["ROULETTE_SHEET_MAX"].ToString();
		cConfig.ROULETTE_FLAG = dicJson["ROULETTE_FLAG"].ToString();
	}
}
