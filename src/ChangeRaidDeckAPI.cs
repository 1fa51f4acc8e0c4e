/// <summary>
/// レイドのメインデッキを変える. レイドのデッキ画面はメインデッキを U_STATUS.MAIN_DECK_ID で持つので,
/// 応答のメインデッキIDを MC_Config.MAIN_DECK_ID に置く.
/// </summary>
public class ChangeRaidDeckAPI : ChangeMainDeckApiBase
{
	public ChangeRaidDeckAPI(int nDeckId, OnSuccess onSuccess)
		: base("/raid", "MAIN_DECK_ID", nDeckId, n => Singleton<MC_Config>.getInstance.MAIN_DECK_ID = n, onSuccess)
	{
	}
}
