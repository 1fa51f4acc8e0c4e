/// <summary>
/// デッキのカードを1枚入れ替える (入れ替え前と後のデッキ・順番・カード)
/// </summary>
public class SetUserDeckAPI : UserDeckAPI
{
	/// <summary>
	/// Both sides of the swap go out as six parameters, unchanged, and are posted through
	/// UserDeckAPI, which also handles the reply.
	/// </summary>
	public SetUserDeckAPI(int nBeforeDeckId, int nBeforeDeckOrder, int nBeforeUCardId, int nAfterDeckId, int nAfterDeckOrder, int nAfterUCardId, OnSuccess onSuccess) : base(onSuccess)
	{
		wwwUnit.addParam("BEFORE_DECK_ID", nBeforeDeckId);
		wwwUnit.addParam("BEFORE_DECK_ORDER", nBeforeDeckOrder);
		wwwUnit.addParam("BEFORE_U_CARD_ID", nBeforeUCardId);
		wwwUnit.addParam("AFTER_DECK_ID", nAfterDeckId);
		wwwUnit.addParam("AFTER_DECK_ORDER", nAfterDeckOrder);
		wwwUnit.addParam("AFTER_U_CARD_ID", nAfterUCardId);
	}
}
