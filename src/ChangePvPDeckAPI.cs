/// <summary>
/// PvPのメインデッキを変える. 応答のメインデッキIDを MC_Config.MAIN_PVP_DECK_ID に置く.
/// </summary>
public class ChangePvPDeckAPI : ChangeMainDeckApiBase
{
	/// <summary>
	/// The one key MAIN_PVP_DECK_ID names both the deck id sent and the reply field the base class
	/// reads back.
	/// </summary>
	public ChangePvPDeckAPI(int nDeckId, OnSuccess onSuccess)
		: base("/pvp", "MAIN_PVP_DECK_ID", nDeckId, n => Singleton<MC_Config>.getInstance.MAIN_PVP_DECK_ID = n, onSuccess)
	{
	}
}
