//--------------------------------------------------
//L_USER_AVATAR_ITEMテーブルのクラス
//アバターアイテム
//--------------------------------------------------
public class L_USER_AVATAR_ITEM : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public L_USER_AVATAR_ITEM()
    {
        //プロパティの初期化
        ID = -1;
        // The parameterless constructor gives every int -1 and every string string.Empty, so no
        // string starts as null.
        USER_ID = -1;
        AVATAR_ITEM_ID = -1;
        BOOK_ID = -1;
        TARGET_SET_ID = -1;
        STATUS = -1;
        RANK = -1;
        FAVORITE = -1;
        ITEM_COST = -1;
        ENABLE = -1;
        INS_DATE = string.Empty;
        UPD_DATE = string.Empty;
        GENDER = -1;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        MAX_RANK_ASSET_NAME = string.Empty;
        MAX_RANK_ASSET_PATH = string.Empty;
        SERIES_ID = -1;
        SERIES_TYPE = string.Empty;
        ITEM_NAME = string.Empty;
        RARE = string.Empty;
        MAX_RANK = -1;
        AVATAR_ITEM_TYPE = -1;
        SP_TYPE = -1;
        CATEGORY = string.Empty;
        ICON_ASSET_PATH = string.Empty;
        // This type holds one primary and one secondary skill group, each an int ID, level and
        // usage count plus a name and explain string, all at their -1 or empty default.
        PRIMARY_SKILL_ID = -1;
        PRIMARY_SKILL_LV = -1;
        PRIMARY_SKILL_USAGE_CNT = -1;
        PRIMARY_SKILL_NAME = string.Empty;
        PRIMARY_SKILL_EXPLAIN = string.Empty;
        SECONDARY_SKILL_ID = -1;
        SECONDARY_SKILL_LV = -1;
        SECONDARY_SKILL_USAGE_CNT = -1;
        SECONDARY_SKILL_NAME = string.Empty;
        SECONDARY_SKILL_EXPLAIN = string.Empty;
        IS_NEW = -1;
    }

    /// <summary>
    /// Builds a row from a UserAvatar by copying each of its values into the matching upper-case
    /// property; a null userAvatar throws NullReferenceException at the first read.
    /// </summary>
    public L_USER_AVATAR_ITEM(UserAvatar userAvatar)
    {
        //プロパティの初期化
        ID = userAvatar.Id;
        // USER_ID is set to 0 here and not taken from userAvatar, so rows built this way hold 0
        // where the parameterless constructor leaves -1; assign it afterwards where another value
        // is needed.
        USER_ID = 0;
        AVATAR_ITEM_ID = userAvatar.AvatarItemId;
        BOOK_ID = userAvatar.BookId;
        TARGET_SET_ID = userAvatar.TargetSetId;
        STATUS = userAvatar.Status;
        RANK = userAvatar.Rank;
        FAVORITE = userAvatar.Favorite;
        ITEM_COST = userAvatar.ItemCost;
        ENABLE = userAvatar.Enable;
        // Strings from userAvatar are taken as they are, so unlike the parameterless path they are
        // null wherever the source property is null; INS_DATE and UPD_DATE get no parsing or
        // format check.
        INS_DATE = userAvatar.InsDate;
        UPD_DATE = userAvatar.UpdDate;
        GENDER = userAvatar.Gender;
        ASSET_NAME = userAvatar.AssetName;
        ASSET_PATH = userAvatar.AssetPath;
        MAX_RANK_ASSET_NAME = userAvatar.MaxRankAssetName;
        MAX_RANK_ASSET_PATH = userAvatar.MaxRankAssetPath;
        SERIES_ID = userAvatar.SeriesId;
        SERIES_TYPE = userAvatar.SeriesType;
        ITEM_NAME = userAvatar.ItemName;
        RARE = userAvatar.Rare;
        MAX_RANK = userAvatar.MaxRank;
        AVATAR_ITEM_TYPE = userAvatar.AvatarItemType;
        SP_TYPE = userAvatar.SpType;
        CATEGORY = userAvatar.Category;
        ICON_ASSET_PATH = userAvatar.IconAssetPath;
        PRIMARY_SKILL_ID = userAvatar.PrimarySkillId;
        PRIMARY_SKILL_LV = userAvatar.PrimarySkillLv;
        PRIMARY_SKILL_USAGE_CNT = userAvatar.PrimarySkillUsageCnt;
        PRIMARY_SKILL_NAME = userAvatar.PrimarySkillName;
        PRIMARY_SKILL_EXPLAIN = userAvatar.PrimarySkillExplain;
        SECONDARY_SKILL_ID = userAvatar.SecondarySkillId;
        SECONDARY_SKILL_LV = userAvatar.SecondarySkillLv;
        SECONDARY_SKILL_USAGE_CNT = userAvatar.SecondarySkillUsageCnt;
        SECONDARY_SKILL_NAME = userAvatar.SecondarySkillName;
        SECONDARY_SKILL_EXPLAIN = userAvatar.SecondarySkillExplain;
        // IS_NEW comes from Isnew and is the last mapping; a property added to the class needs a
        // line here as well as in the other constructor and in copy.
        IS_NEW = userAvatar.Isnew;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int ID { get; set; }
    /// <summary>
    /// Public auto-properties with no validation, so the values set by either constructor can be
    /// overwritten freely.
    /// </summary>
    public int USER_ID { get; set; }
    public int AVATAR_ITEM_ID { get; set; }
    public int BOOK_ID { get; set; }
    /// <summary>
    /// BOOK_ID and TARGET_SET_ID are plain ints; the class holds the numbers only, with no
    /// reference to any other object.
    /// </summary>
    public int TARGET_SET_ID { get; set; }
    public int STATUS { get; set; }
    public int RANK { get; set; }
    public int FAVORITE { get; set; }
    public int ITEM_COST { get; set; }
    public int ENABLE { get; set; }
    public string INS_DATE { get; set; }
    public string UPD_DATE { get; set; }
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
    public int PRIMARY_SKILL_ID { get; set; }
    public int PRIMARY_SKILL_LV { get; set; }
    public int PRIMARY_SKILL_USAGE_CNT { get; set; }
    public string PRIMARY_SKILL_NAME { get; set; }
    public string PRIMARY_SKILL_EXPLAIN { get; set; }
    public int SECONDARY_SKILL_ID { get; set; }
    public int SECONDARY_SKILL_LV { get; set; }
    public int SECONDARY_SKILL_USAGE_CNT { get; set; }
    public string SECONDARY_SKILL_NAME { get; set; }
    public string SECONDARY_SKILL_EXPLAIN { get; set; }
    public int IS_NEW { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // InvalidCastException is thrown if objParam is another type; null passes the cast and
        // fails with NullReferenceException at the next line.
        L_USER_AVATAR_ITEM param = (L_USER_AVATAR_ITEM)objParam;

        // Every property declared here is assigned from param, in declaration order; strings end
        // up as the same instances as in param, and since strings are immutable, later setting a
        // property on either object leaves the other unchanged.
        ID = param.ID;
        USER_ID = param.USER_ID;
        AVATAR_ITEM_ID = param.AVATAR_ITEM_ID;
        BOOK_ID = param.BOOK_ID;
        TARGET_SET_ID = param.TARGET_SET_ID;
        STATUS = param.STATUS;
        RANK = param.RANK;
        FAVORITE = param.FAVORITE;
        ITEM_COST = param.ITEM_COST;
        ENABLE = param.ENABLE;
        INS_DATE = param.INS_DATE;
        UPD_DATE = param.UPD_DATE;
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
        // The two skill groups are copied field by field; if one assignment were dropped, this
        // object would keep its old value for that field while the rest came from param.
        PRIMARY_SKILL_ID = param.PRIMARY_SKILL_ID;
        PRIMARY_SKILL_LV = param.PRIMARY_SKILL_LV;
        PRIMARY_SKILL_USAGE_CNT = param.PRIMARY_SKILL_USAGE_CNT;
        PRIMARY_SKILL_NAME = param.PRIMARY_SKILL_NAME;
        PRIMARY_SKILL_EXPLAIN = param.PRIMARY_SKILL_EXPLAIN;
        SECONDARY_SKILL_ID = param.SECONDARY_SKILL_ID;
        SECONDARY_SKILL_LV = param.SECONDARY_SKILL_LV;
        SECONDARY_SKILL_USAGE_CNT = param.SECONDARY_SKILL_USAGE_CNT;
        SECONDARY_SKILL_NAME = param.SECONDARY_SKILL_NAME;
        SECONDARY_SKILL_EXPLAIN = param.SECONDARY_SKILL_EXPLAIN;
        IS_NEW = param.IS_NEW;
    }
};
