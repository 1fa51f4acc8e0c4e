/// <summary>
/// Holds a deck's stat totals and bonuses as ints, all starting at -1. copy overwrites all eight
/// properties from another L_DECK_STATUS.
/// </summary>
public class L_DECK_STATUS : DB_TableBase
{
    public L_DECK_STATUS()
    {
        DECK_ID = -1;
        ATT_TOTAL = -1;
        DEF_TOTAL = -1;
        HP_TOTAL = -1;
        COST_TOTAL = -1;
        ATT_BONUS = -1;
        DEF_BONUS = -1;
        HP_BONUS = -1;
    }

    public int DECK_ID { get; set; }

    /// <summary>
    /// 攻撃合計
    /// </summary>
    public int ATT_TOTAL { get; set; }

    /// <summary>
    /// 防御合計
    /// </summary>
    public int DEF_TOTAL { get; set; }

    /// <summary>
    /// 体力合計
    /// </summary>
    public int HP_TOTAL { get; set; }

    /// <summary>
    /// コスト合計値
    /// </summary>
    public int COST_TOTAL { get; set; }
    /// <summary>
    /// The bonus values are stored beside the totals. Nothing in this class computes either one or
    /// adds a bonus into its total.
    /// </summary>
    public int ATT_BONUS { get; set; }
    public int DEF_BONUS { get; set; }
    public int HP_BONUS { get; set; }
    public override void copy(object objParam)
    {
        L_DECK_STATUS param = (L_DECK_STATUS)objParam;

        this.DECK_ID = param.DECK_ID;
        this.ATT_TOTAL = param.ATT_TOTAL;
        this.DEF_TOTAL = param.DEF_TOTAL;
        this.HP_TOTAL = param.HP_TOTAL;
        this.COST_TOTAL = param.COST_TOTAL;
        this.ATT_BONUS = param.ATT_BONUS;
        this.DEF_BONUS = param.DEF_BONUS;
        this.HP_BONUS = param.HP_BONUS;
    }
}
