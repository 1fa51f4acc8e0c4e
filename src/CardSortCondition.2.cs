/// <summary>
/// カードボックスのソート条件の続き: MC_CardSort と MC_CardList の中の型を使う部分
/// </summary>
public partial class CardSortCondition
{
	public MC_CardSort.CardSortType SortType;
	public MC_CardSort.SortOrder Order;
	/// <summary> 選択している属性 </summary>
	public MC_CardList.CardAttribute[] AttributeType;
}
