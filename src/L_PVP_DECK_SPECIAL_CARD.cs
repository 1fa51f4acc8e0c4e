/// <summary>
/// Holds a PVP deck special card entry as a deck ID, a position in the deck and an effect type; all
/// three default to 0 and copy overwrites all three from another instance.
/// </summary>
public class L_PVP_DECK_SPECIAL_CARD : DB_TableBase
{
	public L_PVP_DECK_SPECIAL_CARD ()
	{
		// All three start at 0, unlike the -1 defaults of the raid deck card classes.
		DECK_ID = 0;
		DECK_ORDER = 0;
		PVP_SP_EFFECT_TYPE = 0;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// デッキID
	/// </summary>
	public int DECK_ID
	{
		get;
		set;
	}

	/// <summary>
	/// デッキ内順番
	/// </summary>
	public int DECK_ORDER
	{
		get;
		set;
	}

	/// <summary>
	/// PVPスペシャルカード発動効果管理ID
	/// </summary>
	public int PVP_SP_EFFECT_TYPE
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		L_PVP_DECK_SPECIAL_CARD src = (L_PVP_DECK_SPECIAL_CARD)objParam;
		this.DECK_ID = src.DECK_ID;
		this.DECK_ORDER = src.DECK_ORDER;
		this.PVP_SP_EFFECT_TYPE = src.PVP_SP_EFFECT_TYPE;
	}
}
