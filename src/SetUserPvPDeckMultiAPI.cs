using System.Collections.Generic;

/// <summary>
/// PvPデッキのカード9枚 (順番1から, 空きは0) をまとめて設定する (SetUserDeckApiBase)
/// </summary>
public class SetUserPvPDeckMultiAPI : SetUserDeckApiBase<U_PVP_DECK, U_PVP_DECK_STATUS>
{
	public SetUserPvPDeckMultiAPI(int nDeckId, List<int> listCardId, OnSuccess onSuccess)
		: base("/pvp", nDeckId, listCardId, onSuccess)
	{
	}
}
