//--------------------------------------------------
//L_USER_AVATAR_BOOKテーブルのクラス
//--------------------------------------------------
public class L_USER_AVATAR_BOOK : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public L_USER_AVATAR_BOOK()
    {
        //プロパティの初期化
        ID = -1;
        // Every int property here starts at -1 and every string at string.Empty, so a freshly
        // built row holds no null string, and a default -1 cannot be told apart from a -1 that was
        // really stored; new properties should follow the same pattern so the defaults stay
        // consistent.
        USER_ID = -1;
        AVATAR_ITEM_ID = -1;
        IS_MAX_RANK = -1;
        ENABLE = -1;
        INS_DATE = string.Empty;
        UPD_DATE = string.Empty;
        TARGET_SET_ID = -1;
        GENDER = -1;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        MAX_RANK_ASSET_NAME = string.Empty;
        MAX_RANK_ASSET_PATH = string.Empty;
        // SERIES_ID is an int defaulting to -1, while SERIES_TYPE beside it is a string defaulting
        // to empty, so the two need different checks for an unset value.
        SERIES_ID = -1;
        SERIES_TYPE = string.Empty;
        ITEM_NAME = string.Empty;
        // RARE is held as a string, not an int, so its default is string.Empty rather than -1.
        RARE = string.Empty;
        MAX_RANK = -1;
        AVATAR_ITEM_TYPE = -1;
        SP_TYPE = -1;
        CATEGORY = string.Empty;
        ICON_ASSET_PATH = string.Empty;
        // The MIN_ block and the MAX_ block below it have the same shape: an item cost, then a
        // primary and a secondary skill, each skill with an int ID, level and usage count at -1
        // and a name and explain string at empty; a property added to either block must go into
        // the constructor, the property list and copy alike.
        MIN_ITEM_COST = -1;
        MIN_PRIMARY_SKILL_ID = -1;
        MIN_PRIMARY_SKILL_LV = -1;
        MIN_PRIMARY_SKILL_USAGE_CNT = -1;
        MIN_PRIMARY_SKILL_NAME = string.Empty;
        MIN_PRIMARY_SKILL_EXPLAIN = string.Empty;
        MIN_SECONDARY_SKILL_ID = -1;
        MIN_SECONDARY_SKILL_LV = -1;
        MIN_SECONDARY_SKILL_USAGE_CNT = -1;
        MIN_SECONDARY_SKILL_NAME = string.Empty;
        MIN_SECONDARY_SKILL_EXPLAIN = string.Empty;
        MAX_ITEM_COST = -1;
        MAX_PRIMARY_SKILL_ID = -1;
        MAX_PRIMARY_SKILL_LV = -1;
        MAX_PRIMARY_SKILL_USAGE_CNT = -1;
        MAX_PRIMARY_SKILL_NAME = string.Empty;
        MAX_PRIMARY_SKILL_EXPLAIN = string.Empty;
        MAX_SECONDARY_SKILL_ID = -1;
        MAX_SECONDARY_SKILL_LV = -1;
        MAX_SECONDARY_SKILL_USAGE_CNT = -1;
        MAX_SECONDARY_SKILL_NAME = string.Empty;
        MAX_SECONDARY_SKILL_EXPLAIN = string.Empty;
        IS_NEW = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int ID { get; set; }
    /// <summary>
    /// Public auto-properties with no validation, so any value, a null string included, can be
    /// written after construction; the constructor defaults hold only until then.
    /// </summary>
    public int USER_ID { get; set; }
    public int AVATAR_ITEM_ID { get; set; }
    public int IS_MAX_RANK { get; set; }
    public int ENABLE { get; set; }
    public string INS_DATE { get; set; }
    public string UPD_DATE { get; set; }
    public int TARGET_SET_ID { get; set; }
    public int GENDER { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public string MAX_RANK_ASSET_NAME { get; set; }
    public string MAX_RANK_ASSET_PATH { get; set; }
    public int SERIES_ID { get; set; }
    public string SERIES_TYPE { get; set; }
    public string ITEM_NAME { get; set; }
    public string RARE { get; set; }
    public int MAX_RANK { get; set; }
    public int AVATAR_ITEM_TYPE { get; set; }
    public int SP_TYPE { get; set; }
    public string CATEGORY { get; set; }
    public string ICON_ASSET_PATH { get; set; }
    public int MIN_ITEM_COST { get; set; }
    public int MIN_PRIMARY_SKILL_ID { get; set; }
    public int MIN_PRIMARY_SKILL_LV { get; set; }
    public int MIN_PRIMARY_SKILL_USAGE_CNT { get; set; }
    public string MIN_PRIMARY_SKILL_NAME { get; set; }
    public string MIN_PRIMARY_SKILL_EXPLAIN { get; set; }
    public int MIN_SECONDARY_SKILL_ID { get; set; }
    public int MIN_SECONDARY_SKILL_LV { get; set; }
    public int MIN_SECONDARY_SKILL_USAGE_CNT { get; set; }
    public string MIN_SECONDARY_SKILL_NAME { get; set; }
    public string MIN_SECONDARY_SKILL_EXPLAIN { get; set; }
    public int MAX_ITEM_COST { get; set; }
    public int MAX_PRIMARY_SKILL_ID { get; set; }
    public int MAX_PRIMARY_SKILL_LV { get; set; }
    public int MAX_PRIMARY_SKILL_USAGE_CNT { get; set; }
    public string MAX_PRIMARY_SKILL_NAME { get; set; }
    public string MAX_PRIMARY_SKILL_EXPLAIN { get; set; }
    public int MAX_SECONDARY_SKILL_ID { get; set; }
    public int MAX_SECONDARY_SKILL_LV { get; set; }
    public int MAX_SECONDARY_SKILL_USAGE_CNT { get; set; }
    public string MAX_SECONDARY_SKILL_NAME { get; set; }
    public string MAX_SECONDARY_SKILL_EXPLAIN { get; set; }
    public int IS_NEW { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException when objParam is another type; a null objParam
        // passes the cast and then throws NullReferenceException at the first read of param.
        L_USER_AVATAR_BOOK param = (L_USER_AVATAR_BOOK)objParam;

        // Each property declared in this class is assigned from param, one to one; ints are copied
        // by value and strings by reference, and since strings are immutable, setting a property
        // on either object later leaves the other unchanged.
        ID = param.ID;
        USER_ID = param.USER_ID;
        AVATAR_ITEM_ID = param.AVATAR_ITEM_ID;
        IS_MAX_RANK = param.IS_MAX_RANK;
        ENABLE = param.ENABLE;
        // INS_DATE and UPD_DATE are copied as the strings they are, with no parsing or format
        // check.
        INS_DATE = param.INS_DATE;
        UPD_DATE = param.UPD_DATE;
        TARGET_SET_ID = param.TARGET_SET_ID;
        GENDER = param.GENDER;
        ASSET_NAME = param.ASSET_NAME;
        ASSET_PATH = param.ASSET_PATH;
        MAX_RANK_ASSET_NAME = param.MAX_RANK_ASSET_NAME;
        MAX_RANK_ASSET_PATH = param.MAX_RANK_ASSET_PATH;
        SERIES_ID = param.SERIES_ID;
        SERIES_TYPE = param.SERIES_TYPE;
        ITEM_NAME = param.ITEM_NAME;
        RARE = param.RARE;
        MAX_RANK = param.MAX_RANK;
        AVATAR_ITEM_TYPE = param.AVATAR_ITEM_TYPE;
        SP_TYPE = param.SP_TYPE;
        CATEGORY = param.CATEGORY;
        ICON_ASSET_PATH = param.ICON_ASSET_PATH;
        // The MIN_ and MAX_ groups are copied field by field in declaration order; a property left
        // out here would keep this object's old value instead of taking param's.
        MIN_ITEM_COST = param.MIN_ITEM_COST;
        MIN_PRIMARY_SKILL_ID = param.MIN_PRIMARY_SKILL_ID;
        MIN_PRIMARY_SKILL_LV = param.MIN_PRIMARY_SKILL_LV;
        MIN_PRIMARY_SKILL_USAGE_CNT = param.MIN_PRIMARY_SKILL_USAGE_CNT;
        MIN_PRIMARY_SKILL_NAME = param.MIN_PRIMARY_SKILL_NAME;
        MIN_PRIMARY_SKILL_EXPLAIN = param.MIN_PRIMARY_SKILL_EXPLAIN;
        MIN_SECONDARY_SKILL_ID = param.MIN_SECONDARY_SKILL_ID;
        MIN_SECONDARY_SKILL_LV = param.MIN_SECONDARY_SKILL_LV;
        MIN_SECONDARY_SKILL_USAGE_CNT = param.MIN_SECONDARY_SKILL_USAGE_CNT;
        MIN_SECONDARY_SKILL_NAME = param.MIN_SECONDARY_SKILL_NAME;
        MIN_SECONDARY_SKILL_EXPLAIN = param.MIN_SECONDARY_SKILL_EXPLAIN;
        MAX_ITEM_COST = param.MAX_ITEM_COST;
        MAX_PRIMARY_SKILL_ID = param.MAX_PRIMARY_SKILL_ID;
        MAX_PRIMARY_SKILL_LV = param.MAX_PRIMARY_SKILL_LV;
        MAX_PRIMARY_SKILL_USAGE_CNT = param.MAX_PRIMARY_SKILL_USAGE_CNT;
        MAX_PRIMARY_SKILL_NAME = param.MAX_PRIMARY_SKILL_NAME;
        MAX_PRIMARY_SKILL_EXPLAIN = param.MAX_PRIMARY_SKILL_EXPLAIN;
        MAX_SECONDARY_SKILL_ID = param.MAX_SECONDARY_SKILL_ID;
        MAX_SECONDARY_SKILL_LV = param.MAX_SECONDARY_SKILL_LV;
        MAX_SECONDARY_SKILL_USAGE_CNT = param.MAX_SECONDARY_SKILL_USAGE_CNT;
        MAX_SECONDARY_SKILL_NAME = param.MAX_SECONDARY_SKILL_NAME;
        MAX_SECONDARY_SKILL_EXPLAIN = param.MAX_SECONDARY_SKILL_EXPLAIN;
        // IS_NEW is the last assignment; nothing in copy walks the fields automatically, so each
        // new property needs its own line here.
        IS_NEW = param.IS_NEW;
    }
};
