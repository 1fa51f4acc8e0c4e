using System.Data.SqlClient;

/// <summary>
/// tips_list (take from excel)
/// </summary>
public class M_TIPS_LIST : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public M_TIPS_LIST()
    {
        // A fresh record holds 0 in every number and an empty string in every text field, so a
        // record never filled from data still reads without null checks.
        this.ID = 0;
        this.TITLE = string.Empty;
        this.TEXT = string.Empty;
        this.RATE = 0;
        this.AREA_ID = 0;
        // Dates are held as plain strings and are not parsed here, so any format checks fall to
        // whoever reads them.
        this.START_DATE = string.Empty;
        this.END_DATE = string.Empty;
        this.FRAME_NAME = string.Empty;
        this.ASSET_PATH = string.Empty;
        this.ICON_NAME = string.Empty;
        this.IMAGE_NAME = string.Empty;
    }
    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// Tips
    /// </summary>
    public string TITLE { get; set; }

    /// <summary>
    /// TEXT
    /// </summary>
    public string TEXT { get; set; }

    /// <summary>
    /// RATE
    /// </summary>
    public int RATE { get; set; }

    /// <summary>
    /// 地域
    /// </summary>
    public int AREA_ID { get; set; }

    /// <summary>
    /// 掲載開始日
    /// </summary>
    public string START_DATE { get; set; }

    /// <summary>
    /// 掲載終了日
    /// </summary>
    public string END_DATE { get; set; }

    /// <summary>
    /// アセットパス
    /// </summary>
    public string ASSET_PATH { get; set; }

    /// <summary>
    /// フレーム名
    /// </summary>
    public string FRAME_NAME { get; set; }

    /// <summary>
    /// アイコン名
    /// </summary>
    public string ICON_NAME { get; set; }

    /// <summary>
    /// 画像名
    /// </summary>
    public string IMAGE_NAME { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The explicit cast throws InvalidCastException when given another record type, and the
        // first property read throws NullReferenceException when given null.
        M_TIPS_LIST bean = (M_TIPS_LIST)objParam;

        // Strings are immutable in C#, so sharing the source's references leaves the two records
        // independent after the copy.
        this.ID = bean.ID;
        this.TITLE = bean.TITLE;
        this.TEXT = bean.TEXT;
        this.RATE = bean.RATE;
        this.AREA_ID = bean.AREA_ID;
        this.START_DATE = bean.START_DATE;
        this.END_DATE = bean.END_DATE;
        this.ASSET_PATH = bean.ASSET_PATH;
        this.FRAME_NAME = bean.FRAME_NAME;
        this.ICON_NAME = bean.ICON_NAME;
        this.IMAGE_NAME = bean.IMAGE_NAME;

    } // copy
} // class M_TIPS_LIST
