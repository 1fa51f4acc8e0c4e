using System.Data.SqlClient;

/// <summary>
/// user_raid_deck (take from excel)
/// </summary>
public class U_RAID_DECK : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_RAID_DECK()
    {
        // All four fields start at -1, as in the other deck records.
        this.DECK_ID = -1;
        this.DECK_ORDER = -1;
        this.IS_LEADER = -1;
        this.ID_CARD_ID = -1;
    }
    /// <summary>
    /// 戦闘ユニット編成番号
    /// </summary>
    public int DECK_ID { get; set; }

    /// <summary>
    /// 編成順番
    /// </summary>
    public int DECK_ORDER { get; set; }

    /// <summary>
    /// リーダーフラグ
    /// </summary>
    public int IS_LEADER { get; set; }

    /// <summary>
    /// ユーザー個人のカード番号
    /// </summary>
    public int ID_CARD_ID { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws for a non-matching type; a null argument throws NullReferenceException.
        U_RAID_DECK bean = (U_RAID_DECK)objParam;

        this.DECK_ID = bean.DECK_ID;
        this.DECK_ORDER = bean.DECK_ORDER;
        this.IS_LEADER = bean.IS_LEADER;
        this.ID_CARD_ID = bean.ID_CARD_ID;

    } // copy
} // class U_RAID_DECK
