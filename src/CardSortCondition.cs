/// <summary>
/// カードボックスのソート条件 (MC_Config.cardBoxSort, MC_CardSort)
/// </summary>
public class CardSortCondition
{
	/// <summary> 選択しているカードタイプ </summary>
	public CharacterType[] CharacterTypes;
	public MC_CardSort.CardSortType SortType;
	public MC_CardSort.SortOrder Order;
	/// <summary> 選択している属性 </summary>
	public MC_CardList.CardAttribute[] AttributeType;
}
