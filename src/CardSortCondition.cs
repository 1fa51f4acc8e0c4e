/// <summary>
/// カードボックスのソート条件 (MC_Config.cardBoxSort, MC_CardSort). 並べ替えの種類・順・属性は CardSortCondition.2.cs
/// (その型は MC_CardSort と MC_CardList の中にある).
/// </summary>
public partial class CardSortCondition
{
	/// <summary> 選択しているカードタイプ </summary>
	public CharacterType[] CharacterTypes;
}
