/// <summary>
/// IDのリスト
/// </summary>
public class ID_LIST : DB_TableBase {
	public int ID { get; set; }
}
