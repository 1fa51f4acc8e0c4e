using System;

/// <summary>
/// 応答がデッキ (U_DECK, U_DECK_STATUS) の API: MC_GameData とローカルデータに置き, 結果 (STATUS, 0 が成功) があれば
/// MC_Config.STATUS に置く. 送り先は派生クラスの名前.
/// </summary>
public abstract class UserDeckAPI : MC_UserApiBase
{
	protected UserDeckAPI(OnSuccess onSuccess) : base("/deck", onSuccess)
	{
	}

	protected override void readAnswer()
	{
		saveRows<U_DECK>();
		saveRows<U_DECK_STATUS>();
		if (dicJson.ContainsKey("STATUS"))
		{
			Singleton<MC_Config>.getInstance.STATUS = Convert.ToInt32(dicJson["STATUS"]);
		}
	}
}
