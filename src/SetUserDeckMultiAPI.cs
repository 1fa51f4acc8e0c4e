/*
 * Sends a deck id and its whole card id list in one request, posted through UserDeckAPI.
 */
using System.Collections.Generic;

/// <summary>
/// デッキのカードをまとめて置く (デッキの順にカード ID)
/// </summary>
public class SetUserDeckMultiAPI : UserDeckAPI
{
	public SetUserDeckMultiAPI(int nDeckId, List<int> listCardId, OnSuccess onSuccess) : base(onSuccess)
	{
		wwwUnit.addParam("DECK_ID", nDeckId);
		wwwUnit.addParam("CARD_ID_LIST", listCardId);
	}
}
