/// <summary>
/// Card categories numbered 0 to 3, with Normal as the zero default.
/// </summary>
public enum CardCategory
{
	Normal,
	LimitBreak,
	Mix,
	Gold,
}
