/// <summary>
/// BOXガチャで得たアイテムのリスト
/// </summary>
public class ITEM_ID_LIST : DB_TableBase {
	/// <summary>
	/// Plain row holding an item ID, count, type and rank as ints, plus two asset path and name
	/// pairs as strings; it has no logic.
	/// </summary>
	public int ITEM_ID { get; set; }
	public int ITEM_NUM { get; set; }
	public int ITEM_TYPE { get; set; }
	public int ITEM_RANK { get; set; }
	public string ASSET_PATH { get; set; }
	public string ASSET_NAME { get; set; }
	public string CHEST_ASSET_PATH { get; set; }
	public string CHEST_ASSET_NAME { get; set; }
}
