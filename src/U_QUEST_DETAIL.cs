using System.Data.SqlClient;

/// <summary>
/// user_quest_detail (take from excel)
/// </summary>
public class U_QUEST_DETAIL : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_QUEST_DETAIL()
	{
		// Ids and counts start at -1, so code that adds to a count must handle a record that was
		// never filled.
		this.AREA_ID = -1;
		this.STAGE_ID = -1;
		this.QUEST_ID = -1;
		this.QUEST_SUB_ID = -1;
		// The challenge, clear, note and treasure counts each start at -1, not 0.
		this.CHALLENGE_COUNT = -1;
		this.CLEAR_COUNT = -1;
		this.NOTE_COUNT = -1;
		this.TREASURE_COUNT = -1;
	}
	/// <summary>
	/// エリアId
	/// </summary>
	public int AREA_ID  { get; set; }

	/// <summary>
	/// ステージID
	/// </summary>
	public int STAGE_ID  { get; set; }

	/// <summary>
	/// クエストID
	/// </summary>
	public int QUEST_ID  { get; set; }

	/// <summary>
	/// クエスト詳細ID
	/// </summary>
	public int QUEST_SUB_ID  { get; set; }

	/// <summary>
	/// チャレンジ回数
	/// </summary>
	public int CHALLENGE_COUNT  { get; set; }

	/// <summary>
	/// クリア回数
	/// </summary>
	public int CLEAR_COUNT  { get; set; }

	/// <summary>
	/// ノートの個人取得数
	/// </summary>
	public int NOTE_COUNT  { get; set; }

	/// <summary>
	/// トレジャーの個人取得数
	/// </summary>
	public int TREASURE_COUNT  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws InvalidCastException for another type and NullReferenceException for
		// null.
		U_QUEST_DETAIL bean = (U_QUEST_DETAIL)objParam;

		this.AREA_ID = bean.AREA_ID;
		this.STAGE_ID = bean.STAGE_ID;
		this.QUEST_ID = bean.QUEST_ID;
		this.QUEST_SUB_ID = bean.QUEST_SUB_ID;
		this.CHALLENGE_COUNT = bean.CHALLENGE_COUNT;
		this.CLEAR_COUNT = bean.CLEAR_COUNT;
		this.NOTE_COUNT = bean.NOTE_COUNT;
		this.TREASURE_COUNT = bean.TREASURE_COUNT;
		
	} // copy
} // class U_QUEST_DETAIL
