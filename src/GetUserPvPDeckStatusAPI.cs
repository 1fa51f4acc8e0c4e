/// <summary>
/// PvPデッキの合計 (U_PVP_DECK_STATUS) を取り直して端末に保存する. デッキ画面はそれを端末から読む.
/// </summary>
public class GetUserPvPDeckStatusAPI : MC_UserApiBase
{
	public GetUserPvPDeckStatusAPI(OnSuccess onSuccess) : base("/pvp", onSuccess)
	{
	}

	protected override void readAnswer()
	{
		saveRows<U_PVP_DECK_STATUS>();
	}
}
