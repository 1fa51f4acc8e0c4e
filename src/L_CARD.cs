/// <summary>
/// Holds one card as plain properties: identity, level and experience, limit breaks, initial and
/// current stats, sale values, and display text and assets. The constructor sets every int to -1
/// except ATTRIBUTE_TYPE and PVP_SP_EFFECT_TYPE, which start at 0, and sets every string to
/// string.Empty. copy overwrites all thirty-six properties from another L_CARD passed as object.
/// </summary>
public class L_CARD : DB_TableBase
{
    public L_CARD()
    {
        ID = -1;
        CARD_ID = -1;
        CARD_NAME = string.Empty;
        BOOK_ID = -1;
        TYPE = -1;
        CARD_CATEGORY = -1;
        LV = -1;
        LV_MAX = -1;
        SKILL_ID = -1;
        SKILL_LV = -1;
        LIMIT_BREAK_COUNT = -1;
        LIMIT_BREAK_MAX_CNT = -1;
        EXP = -1;
        MIX_GET_EXP = -1;
        MIX_GET_GOLD = -1;
        LV_BEGIN_EXP = -1;
        LV_END_EXP = -1;
        HP_INIT = -1;
        ATT_INIT = -1;
        DEF_INIT = -1;
        HP = -1;
        ATT = -1;
        DEF = -1;
        COST = -1;
        RARE = -1;
        // ATTRIBUTE_TYPE starts at 0 while its neighbours start at -1; PVP_SP_EFFECT_TYPE below
        // does the same, so an unset check must use 0 for these two.
        ATTRIBUTE_TYPE = 0;
        SELL_PRICE = -1;
        SELL_CARD_MEDAL = -1;
        FAVORITE = -1;
        IS_NEW = -1;
        SKILL_NAME = string.Empty;
        SKILL_EXPLAIN = string.Empty;
        ILLUSTRATOR = string.Empty;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        PVP_SP_EFFECT_TYPE = 0;
    }

    /// <summary>
    /// ID and CARD_ID are two separate ints, and this class does not tie one to the other.
    /// </summary>
    public int ID { get; set; }
    public int CARD_ID { get; set; }
    public string CARD_NAME { get; set; }
    public int BOOK_ID { get; set; }
    public int TYPE { get; set; }
    public int CARD_CATEGORY { get; set; }
    /// <summary>
    /// LV and LV_MAX have independent setters, so nothing here clamps LV to LV_MAX or
    /// LIMIT_BREAK_COUNT to LIMIT_BREAK_MAX_CNT.
    /// </summary>
    public int LV { get; set; }
    public int LV_MAX { get; set; }
    public int SKILL_ID { get; set; }
    public int SKILL_LV { get; set; }
    public int LIMIT_BREAK_COUNT { get; set; }
    public int LIMIT_BREAK_MAX_CNT { get; set; }
    /// <summary>
    /// EXP, LV_BEGIN_EXP and LV_END_EXP are stored values only; this class computes no level or
    /// progress from them.
    /// </summary>
    public int EXP { get; set; }
    public int MIX_GET_EXP { get; set; }
    public int MIX_GET_GOLD { get; set; }
    public int LV_BEGIN_EXP { get; set; }
    public int LV_END_EXP { get; set; }
    /// <summary>
    /// The *_INIT stats sit beside HP, ATT and DEF. Both sets are stored as given, and neither is
    /// derived from the other here.
    /// </summary>
    public int HP_INIT { get; set; }
    public int ATT_INIT { get; set; }
    public int DEF_INIT { get; set; }
    public int HP { get; set; }
    public int ATT { get; set; }
    public int DEF { get; set; }
    public int COST { get; set; }
    public int RARE { get; set; }
    public int ATTRIBUTE_TYPE { get; set; }
    public int SELL_PRICE { get; set; }
    public int SELL_CARD_MEDAL { get; set; }
    public int FAVORITE { get; set; }
    public int IS_NEW { get; set; }
    public string SKILL_NAME { get; set; }
    public string SKILL_EXPLAIN { get; set; }
    public string ILLUSTRATOR { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public int PVP_SP_EFFECT_TYPE { get; set; }

    /// <summary>
    /// Properties are copied in declaration order. A new property must be added here too, or copy
    /// leaves it at its old value.
    /// </summary>
    public override void copy(object objParam)
    {
        L_CARD param = (L_CARD)objParam;

        this.ID = param.ID;
        this.CARD_ID = param.CARD_ID;
        this.CARD_NAME = param.CARD_NAME;
        this.BOOK_ID = param.BOOK_ID;
        this.TYPE = param.TYPE;
        this.CARD_CATEGORY = param.CARD_CATEGORY;
        this.LV = param.LV;
        this.LV_MAX = param.LV_MAX;
        this.SKILL_ID = param.SKILL_ID;
        this.SKILL_LV = param.SKILL_LV;
        this.LIMIT_BREAK_COUNT = param.LIMIT_BREAK_COUNT;
        this.LIMIT_BREAK_MAX_CNT = param.LIMIT_BREAK_MAX_CNT;
        this.EXP = param.EXP;
        this.MIX_GET_EXP = param.MIX_GET_EXP;
        this.MIX_GET_GOLD = param.MIX_GET_GOLD;
        this.LV_BEGIN_EXP = param.LV_BEGIN_EXP;
        this.LV_END_EXP = param.LV_END_EXP;
        this.HP_INIT = param.HP_INIT;
        this.ATT_INIT = param.ATT_INIT;
        this.DEF_INIT = param.DEF_INIT;
        this.HP = param.HP;
        this.ATT = param.ATT;
        this.DEF = param.DEF;
        this.COST = param.COST;
        this.RARE = param.RARE;
        this.ATTRIBUTE_TYPE = param.ATTRIBUTE_TYPE;
        this.SELL_PRICE = param.SELL_PRICE;
        this.SELL_CARD_MEDAL = param.SELL_CARD_MEDAL;
        this.FAVORITE = param.FAVORITE;
        this.IS_NEW = param.IS_NEW;
        this.SKILL_NAME = param.SKILL_NAME;
        this.SKILL_EXPLAIN = param.SKILL_EXPLAIN;
        this.ILLUSTRATOR = param.ILLUSTRATOR;
        this.ASSET_NAME = param.ASSET_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
        this.PVP_SP_EFFECT_TYPE = param.PVP_SP_EFFECT_TYPE;
    }
}
