using System.Data.SqlClient;

/// <summary>
/// user_deck (take from excel)
/// </summary>
public class U_DECK : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_DECK()
	{
		// All four fields start at -1, so an unfilled deck slot has no deck, no order and no card.
		this.DECK_ID = -1;
		this.DECK_ORDER = -1;
		// IS_LEADER is an int flag and starts at -1, not 0.
		this.IS_LEADER = -1;
		this.ID_CARD_ID = -1;
	}
	/// <summary>
	/// 戦闘ユニット編成番号
	/// </summary>
	public int DECK_ID  { get; set; }

	/// <summary>
	/// 編成順番
	/// </summary>
	public int DECK_ORDER  { get; set; }

	/// <summary>
	/// リーダーフラグ
	/// </summary>
	public int IS_LEADER  { get; set; }

	/// <summary>
	/// ユーザー個人のカード番号
	/// </summary>
	public int ID_CARD_ID  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws for a non-matching type; a null argument fails on the first read.
		U_DECK bean = (U_DECK)objParam;

		// DECK_ID and DECK_ORDER are copied together, so the copy sits in the same slot of the
		// same deck.
		this.DECK_ID = bean.DECK_ID;
		this.DECK_ORDER = bean.DECK_ORDER;
		this.IS_LEADER = bean.IS_LEADER;
		this.ID_CARD_ID = bean.ID_CARD_ID;
		
	} // copy
} // class U_DECK
