/// <summary>
/// PvPデッキのカードを1枚入れ替える (SetUserDeckApiBase)
/// </summary>
public class SetUserPvPDeckAPI : SetUserDeckApiBase<U_PVP_DECK, U_PVP_DECK_STATUS>
{
	/// <summary>
	/// Passes "/pvp" and the six swap values straight to SetUserDeckApiBase, which stores the reply
	/// into U_PVP_DECK and U_PVP_DECK_STATUS.
	/// </summary>
	public SetUserPvPDeckAPI(int nBeforeDeckId, int nBeforeDeckOrder, int nBeforeCardId, int nAfterDeckId, int nAfterDeckOrder, int nAfterCardId, OnSuccess onSuccess)
		: base("/pvp", nBeforeDeckId, nBeforeDeckOrder, nBeforeCardId, nAfterDeckId, nAfterDeckOrder, nAfterCardId, onSuccess)
	{
	}
}
