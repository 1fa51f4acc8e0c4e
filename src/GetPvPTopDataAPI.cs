/*
 * readAnswer reads IS_HOLDING first, and only for HOLDING copies the status row and the opponent
 * rows; it then sets the flag and saves the status, so when the event is not running the old
 * status fields are saved again and only IS_HOLDING changes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// PvPのトップ: 開催中なら自分の戦績とBP (L_TEMP_PVP_STATUS) と対戦相手の一覧 (L_TEMP_PVP_OPPENENT) を
/// 置いて端末に保存する. 開催中か (IS_HOLDING) はいつも L_TEMP_PVP_STATUS に置く.
/// </summary>
public class GetPvPTopDataAPI : MC_UserApiBase
{
	public GetPvPTopDataAPI(OnSuccess onSuccess) : base("/pvp", onSuccess)
	{
	}

	protected override void readAnswer()
	{
		int nIsHolding = Convert.ToInt32(dicJson["IS_HOLDING"]);
		if (nIsHolding == (int)MC_PvPDef.E_IS_HOLDING.HOLDING)
		{
			Singleton<MC_GameData>.getInstance.setParam<L_TEMP_PVP_STATUS>((Dictionary<string, object>)dicJson["L_TEMP_PVP_STATUS"]);
			saveRows<L_TEMP_PVP_OPPENENT>();
		}
		// Set after setParam so that the top-level IS_HOLDING is the value saved, whatever the row
		// held.
		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING = nIsHolding;
		Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PVP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempPvpStatus);
	}
}
