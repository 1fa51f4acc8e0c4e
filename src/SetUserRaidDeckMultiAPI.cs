/*
 * Sets a whole raid deck at once by handing "/raid", the deck id and the card id list to
 * SetUserDeckApiBase.
 */
using System.Collections.Generic;

/// <summary>
/// レイドデッキのカードを選んだ順にまとめて設定する (SetUserDeckApiBase)
/// </summary>
public class SetUserRaidDeckMultiAPI : SetUserDeckApiBase<U_RAID_DECK, U_RAID_DECK_STATUS>
{
	public SetUserRaidDeckMultiAPI(int nDeckId, List<int> listCardId, OnSuccess onSuccess)
		: base("/raid", nDeckId, listCardId, onSuccess)
	{
	}
}
