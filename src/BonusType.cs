/// <summary>
/// Normal is the 0 default, then ATK 1 and Heal 2.
/// </summary>
public enum BonusType
{
	Normal,
	ATK,
	Heal,
}
