/// <summary>
/// Mutable holder for summed attack, defense, HP and cost, plus separate attack, defense and HP
/// bonuses.
/// </summary>
public class RaidDeckStatus
{
    public int TotalAttack;
    public int TotalDefense;
    public int TotalHp;
    public int TotalCost;

    public int BonusAttack;
    public int BonusDefense;
    public int BonusHp;
}
