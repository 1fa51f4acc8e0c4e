/// <summary>
/// Each constant's string value is exactly its own name, so a list type can be passed, compared or
/// logged as that name; the struct holds no instance data.
/// </summary>
public struct CardListType
{
	public const string CardBook = "CardBook";

	public const string CardBox = "CardBox";

	public const string CardLimitBreak = "CardLimitBreak";

	public const string CardSelect = "CardSelect";

	public const string CardSell = "CardSell";

	public const string CardStrengthen = "CardStrengthen";

	public const string EditDeck = "EditDeck";

	public const string EditDeckMulti = "EditDeckMulti";
}
