/// <summary>
/// 交換所の一覧の表示: 0 グループのバナー, 1 アイテム (交換所の listType)
/// </summary>
public enum ExchangeListType
{
	Banner = 0,
	Item = 1,
}
