using System.Data.SqlClient;

/// <summary>
/// tutorial_navi_list (take from excel)
/// </summary>
public class M_TUTORIAL_NAVI_LIST : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public M_TUTORIAL_NAVI_LIST()
    {
        // Ids and ordering numbers start at -1, unlike the tips table, so a record never filled
        // from data holds -1 rather than 0 in these fields.
        this.TUTORIAL_ID = -1;
        this.TUTORIAL_SCENE = string.Empty;
        this.TRIGGER_TYPE = string.Empty;
        this.NAVI_GROUP_ID = -1;
        this.RELATION_ID = -1;
        // Display dates stay as raw strings with an empty default; nothing here compares or parses
        // them.
        this.DISPLAY_START_DATE = string.Empty;
        this.DISPLAY_END_DATE = string.Empty;
        this.NAVI_ID = -1;
        // NAVI_ORDER is only stored here; any sorting by it happens where these records are used.
        this.NAVI_ORDER = -1;
        this.VIEW_POSITION = -1;
        this.NAVI_TYPE = -1;
        // Text fields start empty rather than null, so string operations on an unfilled record do
        // not throw.
        this.NAVI_TITLE = string.Empty;
        this.NAVI_NAME_PLATE = string.Empty;
        this.NAVI_MESSAGE = string.Empty;
        this.ASSET_NAME = string.Empty;
        this.ASSET_PATH = string.Empty;
    }

    /// <summary>
    /// チュートリアルID
    /// </summary>
    public int TUTORIAL_ID { get; set; }

    /// <summary>
    /// チュートリアルシーン
    /// </summary>
    public string TUTORIAL_SCENE { get; set; }

    /// <summary>
    /// 発火場所
    /// </summary>
    public string TRIGGER_TYPE { get; set; }

    /// <summary>
    /// ナビゲーショングループID
    /// </summary>
    public int NAVI_GROUP_ID { get; set; }

    /// <summary>
    /// 紐づけID
    /// </summary>
    public int RELATION_ID { get; set; }

    /// <summary>
    /// 掲載開始日
    /// </summary>
    public string DISPLAY_START_DATE { get; set; }

    /// <summary>
    /// 掲載終了日
    /// </summary>
    public string DISPLAY_END_DATE { get; set; }

    /// <summary>
    /// ナビゲーションID
    /// </summary>
    public int NAVI_ID { get; set; }

    /// <summary>
    /// ナビゲーション順序
    /// </summary>
    public int NAVI_ORDER { get; set; }

    /// <summary>
    /// 表示位置
    /// </summary>
    public int VIEW_POSITION { get; set; }

    /// <summary>
    /// ナビゲーション種別
    /// </summary>
    public int NAVI_TYPE { get; set; }

    /// <summary>
    /// エフェクトID
    /// </summary>
    public int EFFECT_ID { get; set; }

    /// <summary>
    /// ナビゲーションタイトル
    /// </summary>
    public string NAVI_TITLE { get; set; }

    /// <summary>
    /// ネームプレート
    /// </summary>
    public string NAVI_NAME_PLATE { get; set; }

    /// <summary>
    /// メッセージ
    /// </summary>
    public string NAVI_MESSAGE { get; set; }

    /// <summary>
    /// アセット名
    /// </summary>
    public string ASSET_NAME { get; set; }

    /// <summary>
    /// アセットパス
    /// </summary>
    public string ASSET_PATH { get; set; }

    /// <summary>
    /// seファイル名
    /// </summary>
    public string SE_NAME { get; set; }

    /// <summary>
    /// ナビ表示x座標
    /// </summary>
    public float NAVI_POS_X { get; set; }

    /// <summary>
    /// ナビ表示y座標
    /// </summary>
    public float NAVI_POS_Y { get; set; }

    /// <summary>
    /// ナビ表示サイズx
    /// </summary>
    public float NAVI_SIZE_W { get; set; }

    /// <summary>
    /// ナビ表示サイズy
    /// </summary>
    public float NAVI_SIZE_H { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for any other type, and a null argument throws
        // NullReferenceException on the first read.
        M_TUTORIAL_NAVI_LIST bean = (M_TUTORIAL_NAVI_LIST)objParam;

        // Fields are assigned one by one, so a property added to this class keeps its own value on
        // copy until a line for it is added here.
        this.TUTORIAL_ID = bean.TUTORIAL_ID;
        this.TUTORIAL_SCENE = bean.TUTORIAL_SCENE;
        this.TRIGGER_TYPE = bean.TRIGGER_TYPE;
        this.NAVI_GROUP_ID = bean.NAVI_GROUP_ID;
        this.RELATION_ID = bean.RELATION_ID;
        this.DISPLAY_START_DATE = bean.DISPLAY_START_DATE;
        this.DISPLAY_END_DATE = bean.DISPLAY_END_DATE;
        this.NAVI_ID = bean.NAVI_ID;
        this.NAVI_ORDER = bean.NAVI_ORDER;
        this.VIEW_POSITION = bean.VIEW_POSITION;
        this.NAVI_TYPE = bean.NAVI_TYPE;
        this.NAVI_TITLE = bean.NAVI_TITLE;
        this.NAVI_NAME_PLATE = bean.NAVI_NAME_PLATE;
        this.NAVI_MESSAGE = bean.NAVI_MESSAGE;
        this.ASSET_NAME = bean.ASSET_NAME;
        this.ASSET_PATH = bean.ASSET_PATH;
        this.EFFECT_ID = bean.EFFECT_ID;
        this.SE_NAME = bean.SE_NAME;
        this.NAVI_POS_X = bean.NAVI_POS_X;
        this.NAVI_POS_Y = bean.NAVI_POS_Y;
        this.NAVI_SIZE_W = bean.NAVI_SIZE_W;
        this.NAVI_SIZE_H = bean.NAVI_SIZE_H;

    } // copy
} // class M_TUTORIAL_NAVI_LIST
