using System;

/// <summary>
/// メインデッキを変える: 変えたデッキの ID を MC_Config.MAIN_DECK_ID に置く
/// </summary>
public class ChangeDeckAPI : MC_UserApiBase
{
	public ChangeDeckAPI(int nMainDeckId, OnSuccess onSuccess) : base("/deck", onSuccess)
	{
		wwwUnit.addParam("MAIN_DECK_ID", nMainDeckId);
	}

	protected override void readAnswer()
	{
		Singleton<MC_Config>.getInstance.MAIN_DECK_ID = Convert.ToInt32(dicJson["MAIN_DECK_ID"]);
	}
}
