using System.Data.SqlClient;

/// <summary>
/// user_pvp_deck (take from excel)
/// </summary>
public class U_PVP_DECK : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_PVP_DECK()
    {
        // Deck fields start at -1 and ATTRIBUTE_TYPE starts at 0.
        this.DECK_ID = -1;
        this.DECK_ORDER = -1;
        this.IS_LEADER = -1;
        this.ID_CARD_ID = -1;
        // The attribute starts at 0 rather than -1, matching CARD_ATTRIBUTE_TYPE in the gift
        // record.
        this.ATTRIBUTE_TYPE = 0;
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
    /// カード属性
    /// </summary>
    public int ATTRIBUTE_TYPE { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type and NullReferenceException for
        // null.
        U_PVP_DECK bean = (U_PVP_DECK)objParam;

        this.DECK_ID = bean.DECK_ID;
        this.DECK_ORDER = bean.DECK_ORDER;
        this.IS_LEADER = bean.IS_LEADER;
        this.ID_CARD_ID = bean.ID_CARD_ID;
        this.ATTRIBUTE_TYPE = bean.ATTRIBUTE_TYPE;
    }
} // class U_PVP_DECK
