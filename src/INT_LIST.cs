/// <summary>
/// 数値のリスト
/// </summary>
public class INT_LIST : DB_TableBase {
	public int KEY { get; set; }
}
