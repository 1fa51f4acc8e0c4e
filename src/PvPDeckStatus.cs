/// <summary>
/// Plain mutable holder for a group's attack, defense, HP and cost totals plus bonuses, all
/// starting at zero.
/// </summary>
public class PvPDeckStatus {
	public int GroupId = 0;

	public int TotalAttack = 0;

	public int TotalDefense = 0;

	public int TotalHp = 0;

	public int TotalCost = 0;

	public int BonusAttack = 0;

	public int BonusDefense = 0;

	public int BonusHp = 0;
}
