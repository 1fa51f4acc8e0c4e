/// <summary>
/// Holds one event quest's detail data: event, quest and sub ids, a DENY_CONTINUE int, the quest
/// name, enemy attribute text, enemy and drop icon assets, and CHARA_ICON. Ints start at 0 and
/// strings at string.Empty, and copy overwrites all eleven properties from another instance of this
/// class.
/// </summary>
public class L_EVENT_QUEST_START_DETAIL_DATE : DB_TableBase
{
    public L_EVENT_QUEST_START_DETAIL_DATE()
    {
        EVENT_ID = 0;
        EVENT_QUEST_ID = 0;
        EVENT_QUEST_SUB_ID = 0;
        DENY_CONTINUE = 0;
        NAME = string.Empty;
        // ENEMY_ATTRIBUTE is a string here, whereas L_CARD stores ATTRIBUTE_TYPE as an int, so
        // comparing the two needs a conversion.
        ENEMY_ATTRIBUTE = string.Empty;
        QUEST_DETAIL_ENEMY_ICON_ASSET_NAME = string.Empty;
        QUEST_DETAIL_ENEMY_ICON_ASSET_PATH = string.Empty;
        QUEST_DETAIL_DROP_ICON_ASSET_NAME = string.Empty;
        QUEST_DETAIL_DROP_ICON_ASSET_PATH = string.Empty;
        CHARA_ICON = string.Empty;
    }

    public int EVENT_ID { get; set; }

    /// <summary>
    /// イベントクエストID
    /// </summary>
    public int EVENT_QUEST_ID { get; set; }

    /// <summary>
    /// イベントクエストのサブID
    /// </summary>
    public int EVENT_QUEST_SUB_ID { get; set; }

    /// <summary>
    /// DENY_CONTINUE is an int rather than a bool and defaults to 0, so any reading of it as a flag
    /// happens in the code that uses it.
    /// </summary>
    public int DENY_CONTINUE { get; set; }

    /// <summary>
    /// クエスト名
    /// </summary>
    public string NAME { get; set; }

    /// <summary>
    /// 敵の属性
    /// </summary>
    public string ENEMY_ATTRIBUTE { get; set; }

    /// <summary>
    /// クエスト詳細画面の敵アイコンファイル名
    /// </summary>
    public string QUEST_DETAIL_ENEMY_ICON_ASSET_NAME { get; set; }

    /// <summary>
    /// クエスト詳細画面の敵アイコンファイル名パス
    /// </summary>
    public string QUEST_DETAIL_ENEMY_ICON_ASSET_PATH { get; set; }

    /// <summary>
    /// クエスト一覧画面のドロップアイコンファイル名
    /// </summary>
    public string QUEST_DETAIL_DROP_ICON_ASSET_NAME { get; set; }

    /// <summary>
    /// クエスト一覧画面のドロップアイコンファイル名パス
    /// </summary>
    public string QUEST_DETAIL_DROP_ICON_ASSET_PATH { get; set; }

    public string CHARA_ICON { get; set; }
    /// <summary>
    /// A wrong type in objParam throws InvalidCastException at the cast, and null throws
    /// NullReferenceException at the first property read.
    /// </summary>
    public override void copy(object objParam)
    {
        L_EVENT_QUEST_START_DETAIL_DATE param = (L_EVENT_QUEST_START_DETAIL_DATE)objParam;

        this.EVENT_ID = param.EVENT_ID;
        this.EVENT_QUEST_ID = param.EVENT_QUEST_ID;
        this.EVENT_QUEST_SUB_ID = param.EVENT_QUEST_SUB_ID;
        this.DENY_CONTINUE = param.DENY_CONTINUE;
        this.NAME = param.NAME;
        this.ENEMY_ATTRIBUTE = param.ENEMY_ATTRIBUTE;
        this.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME = param.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME;
        this.QUEST_DETAIL_ENEMY_ICON_ASSET_PATH = param.QUEST_DETAIL_ENEMY_ICON_ASSET_PATH;
        this.QUEST_DETAIL_DROP_ICON_ASSET_NAME = param.QUEST_DETAIL_DROP_ICON_ASSET_NAME;
        this.QUEST_DETAIL_DROP_ICON_ASSET_PATH = param.QUEST_DETAIL_DROP_ICON_ASSET_PATH;
        this.CHARA_ICON = param.CHARA_ICON;
    }
}
