/// <summary>
/// サーバーが削除したカードのID
/// </summary>
public class DELETE_CARD_ID_LIST : DB_TableBase {
	public int ID { get; set; }
}
