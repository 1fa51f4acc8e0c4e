/// <summary>
/// Sort keys numbered 0 to 12, with None as the zero default.
/// </summary>
public enum CardSortType
{
	None,
	Attack,
	Defense,
	HP,
	StrengthenCard,
	Cost,
	Rarity,
	Favorite,
	GotDate,
	Level,
	BookId,
	CardId,
	Id,
}
