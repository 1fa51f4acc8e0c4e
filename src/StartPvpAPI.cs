using System;

/// <summary>
/// PvPの対戦を始めたことを知らせる (IS_PLAYING). 応答の開催中か (IS_HOLDING) を L_TEMP_PVP_STATUS に置く.
/// </summary>
public class StartPvpAPI : MC_UserApiBase
{
	public StartPvpAPI(int nIsPlaying, OnSuccess onSuccess) : base("/pvp", onSuccess)
	{
		wwwUnit.addParam("IS_PLAYING", nIsPlaying);
	}

	protected override void readAnswer()
	{
		Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_HOLDING = Convert.ToInt32(dicJson["IS_HOLDING"]);
	}
}
