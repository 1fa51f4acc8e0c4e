/// <summary>
/// Shop page kinds (PURCHACE_TYPE of L_PAYMENT_ITEM, TYPE of M_PAYMENT_BANNER); 0 in MC_GameMaster.nShopType is none.
/// </summary>
public enum PAYMENT_TYPE
{
	STORE = 1,
	PURCHASE = 2,
}
