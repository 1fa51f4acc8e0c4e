using System;
using UnityEngine;

/// <summary>
/// メインデッキを変える: 変えたデッキの ID を MC_Config.MAIN_DECK_ID に置く
/// </summary>
public class ChangeDeckAPI : MC_ApiBase
{
	public ChangeDeckAPI(int nMainDeckId, OnSuccess onSuccess)
	{
		setUserRequest("/deck", onSuccess);
		wwwUnit.addParam("MAIN_DECK_ID", nMainDeckId);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		Singleton<MC_Config>.getInstance.MAIN_DECK_ID = Convert.ToInt32(dicJson["MAIN_DECK_ID"]);
		complete();
	}
}
