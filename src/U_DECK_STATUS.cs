using System.Data.SqlClient;

/// <summary>
/// user_deck_status (take from excel)
/// </summary>
public class U_DECK_STATUS : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_DECK_STATUS()
    {
        // Every total and bonus starts at -1, so an unfilled status shows -1, not a zero total.
        this.USER_ID = -1;
        this.DECK_ID = -1;
        // Totals and bonuses are stored values, not sums taken from deck records at this point.
        this.ATT_TOTAL = -1;
        this.DEF_TOTAL = -1;
        this.HP_TOTAL = -1;
        this.COST_TOTAL = -1;
        this.ATT_BONUS = -1;
        this.DEF_BONUS = -1;
        this.HP_BONUS = -1;
    }
    /// <summary>
    /// ユーザーID
    /// </summary>
    public int USER_ID { get; set; }

    /// <summary>
    /// 戦闘ユニット編成番号
    /// </summary>
    public int DECK_ID { get; set; }

    /// <summary>
    /// attack total
    /// </summary>
    public int ATT_TOTAL { get; set; }

    /// <summary>
    /// DEF_TOTAL
    /// </summary>
    public int DEF_TOTAL { get; set; }

    /// <summary>
    /// HP_TOTAL
    /// </summary>
    public int HP_TOTAL { get; set; }

    /// <summary>
    /// cost total
    /// </summary>
    public int COST_TOTAL { get; set; }

    /// <summary>
    /// attack bonus
    /// </summary>
    public int ATT_BONUS { get; set; }

    /// <summary>
    /// DEF_BONUS
    /// </summary>
    public int DEF_BONUS { get; set; }

    /// <summary>
    /// HP_BONUS
    /// </summary>
    public int HP_BONUS { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type and NullReferenceException for
        // null.
        U_DECK_STATUS bean = (U_DECK_STATUS)objParam;

        // USER_ID and DECK_ID are copied with the stats, so the copy stays tied to the same deck.
        this.USER_ID = bean.USER_ID;
        this.DECK_ID = bean.DECK_ID;
        this.ATT_TOTAL = bean.ATT_TOTAL;
        this.DEF_TOTAL = bean.DEF_TOTAL;
        this.HP_TOTAL = bean.HP_TOTAL;
        this.COST_TOTAL = bean.COST_TOTAL;
        this.ATT_BONUS = bean.ATT_BONUS;
        this.DEF_BONUS = bean.DEF_BONUS;
        this.HP_BONUS = bean.HP_BONUS;
    }
} // class U_DECK_STATUS
