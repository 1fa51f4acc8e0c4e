//--------------------------------------------------
//M_ASSET_BUNDLE_LISTテーブルのクラス
//アセットバンドルのリスト
//--------------------------------------------------
public class M_ASSET_BUNDLE_LIST : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_ASSET_BUNDLE_LIST()
    {
        //プロパティの初期化
        ASSET_BUNDLE_PATH = string.Empty;
        ASSET_BUNDLE_NAME = string.Empty;
        // CRC and HASH are held as strings, not numbers, so they start as string.Empty and are
        // never parsed in this class.
        CRC = string.Empty;
        HASH = string.Empty;
        VERSION = -1;
        DELETE_TYPE = -1;
        CACHE_TYPE = -1;
        IS_DOWNLOAD = -1;
        // START_DATE and END_DATE are strings at string.Empty, but CHECK_DATE further down is an
        // int at -1, so the three date-named fields need different checks.
        START_DATE = string.Empty;
        END_DATE = string.Empty;
        CHECK_DATE = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public string ASSET_BUNDLE_PATH { get; set; }
    public string ASSET_BUNDLE_NAME { get; set; }
    public string CRC { get; set; }
    public string HASH { get; set; }
    public int VERSION { get; set; }
    public int DELETE_TYPE { get; set; }
    public int CACHE_TYPE { get; set; }
    public int IS_DOWNLOAD { get; set; }
    public string START_DATE { get; set; }
    public string END_DATE { get; set; }
    public int CHECK_DATE { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // Another type fails the cast with InvalidCastException; null passes it and then throws
        // NullReferenceException.
        M_ASSET_BUNDLE_LIST param = (M_ASSET_BUNDLE_LIST)objParam;

        // Copies each property from param in declaration order; the strings are shared rather than
        // duplicated, and since strings are immutable, neither object can alter them for the
        // other.
        ASSET_BUNDLE_PATH = param.ASSET_BUNDLE_PATH;
        ASSET_BUNDLE_NAME = param.ASSET_BUNDLE_NAME;
        CRC = param.CRC;
        HASH = param.HASH;
        VERSION = param.VERSION;
        DELETE_TYPE = param.DELETE_TYPE;
        CACHE_TYPE = param.CACHE_TYPE;
        IS_DOWNLOAD = param.IS_DOWNLOAD;
        START_DATE = param.START_DATE;
        END_DATE = param.END_DATE;
        CHECK_DATE = param.CHECK_DATE;
    }
};
