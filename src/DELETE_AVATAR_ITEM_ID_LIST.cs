/// <summary>
/// サーバーが削除したアバターアイテムのID
/// </summary>
public class DELETE_AVATAR_ITEM_ID_LIST : DB_TableBase {
	public int ID { get; set; }
}
