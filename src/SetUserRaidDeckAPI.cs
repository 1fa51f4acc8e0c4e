/// <summary>
/// レイドデッキのカードを1枚入れ替える (SetUserDeckApiBase)
/// </summary>
public class SetUserRaidDeckAPI : SetUserDeckApiBase<U_RAID_DECK, U_RAID_DECK_STATUS>
{
	/// <summary>
	/// Passes "/raid" and the six swap values straight to SetUserDeckApiBase, which stores the
	/// reply into U_RAID_DECK and U_RAID_DECK_STATUS.
	/// </summary>
	public SetUserRaidDeckAPI(int nBeforeDeckId, int nBeforeDeckOrder, int nBeforeCardId, int nAfterDeckId, int nAfterDeckOrder, int nAfterCardId, OnSuccess onSuccess)
		: base("/raid", nBeforeDeckId, nBeforeDeckOrder, nBeforeCardId, nAfterDeckId, nAfterDeckOrder, nAfterCardId, onSuccess)
	{
	}
}
