/// <summary>
/// L_CARD.ISNEW values: 1 marks a card not yet seen, Read one that has been.
/// </summary>
public enum NewCard
{
	Read = 0,
}
