/*
 * Sends the app version from MC_Config and an Android platform type. On reply it stores the
 * new-version and init-data flags in MC_GameMaster, then completes.
 */
using System;
using UnityEngine;

/// <summary>
/// アプリ起動: アプリのバージョンを送り, 新しいバージョンがあるか・データを初期化するかを MC_GameMaster に置く.
/// メンテナンス中のコードもエラーにしない (呼び出し元が MC_GameData.cResult を見る).
/// </summary>
public class StartAppAPI : MC_ApiBase
{
	public StartAppAPI(OnSuccess onSuccess)
	{
		setUserRequest(string.Empty, onSuccess);
		wwwUnit.addParam("APP_VERSION", Singleton<MC_Config>.getInstance.sVersion);
		wwwUnit.addParam("PLATFORM_TYPE", (int)E_TERMINAL_TYPE.ANDROID);
	}

	public override void onCompleted(WWW www)
	{
		// On a failed response the state becomes ERROR, and neither flag is read nor complete
		// called.
		if (isError(www))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		Singleton<MC_GameMaster>.getInstance.nAppExistNewVersion = Convert.ToInt32(dicJson["EXIST_NEW_VERSION"]);
		Singleton<MC_GameMaster>.getInstance.nAppIsInitData = Convert.ToInt32(dicJson["IS_INIT_DATA"]);
		complete();
	}
}
