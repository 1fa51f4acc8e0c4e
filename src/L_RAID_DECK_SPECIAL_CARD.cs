/// <summary>
/// Holds a raid deck special card entry as a deck ID and a position in the deck; both start at -1,
/// and copy replaces both with the values of another L_RAID_DECK_SPECIAL_CARD.
/// </summary>
public class L_RAID_DECK_SPECIAL_CARD : DB_TableBase
{
	public L_RAID_DECK_SPECIAL_CARD ()
	{
		DECK_ID = -1;
		DECK_ORDER = -1;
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
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		L_RAID_DECK_SPECIAL_CARD src = (L_RAID_DECK_SPECIAL_CARD)objParam;
		this.DECK_ID = src.DECK_ID;
		this.DECK_ORDER = src.DECK_ORDER;
	}
}
