/// <summary>
/// Rarity starts at Normal = 1 and ends at SSRarePlus = 8, so 0 matches no named rarity.
/// </summary>
public enum CardRarity
{
	Normal = 1,
	NormalPlus,
	Rare,
	RarePlus,
	SRare,
	SRarePlus,
	SSRare,
	SSRarePlus,
}
