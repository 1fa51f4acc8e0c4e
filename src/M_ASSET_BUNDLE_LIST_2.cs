//--------------------------------------------------
//M_ASSET_BUNDLE_LIST_2クラス
//アセットバンドルリスト2
//--------------------------------------------------
public class M_ASSET_BUNDLE_LIST_2  : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_ASSET_BUNDLE_LIST_2()
    {
        //プロパティの初期化
        ASSET_BUNDLE_PATH = string.Empty;
        // The defaults match the first five fields of M_ASSET_BUNDLE_LIST, strings at empty and
        // VERSION at -1, but this class does not derive from it, so the two are not
        // interchangeable.
        ASSET_BUNDLE_NAME = string.Empty;
        CRC = string.Empty;
        HASH = string.Empty;
        VERSION = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public string ASSET_BUNDLE_PATH { get; set; }
    public string ASSET_BUNDLE_NAME { get; set; }
    public string CRC { get; set; }
    public string HASH { get; set; }
    public int VERSION { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // The cast accepts only M_ASSET_BUNDLE_LIST_2 or a subclass, so passing an
        // M_ASSET_BUNDLE_LIST throws InvalidCastException even though the shared fields have the
        // same names.
        M_ASSET_BUNDLE_LIST_2 param = (M_ASSET_BUNDLE_LIST_2)objParam;

        ASSET_BUNDLE_PATH = param.ASSET_BUNDLE_PATH;
        ASSET_BUNDLE_NAME = param.ASSET_BUNDLE_NAME;
        CRC = param.CRC;
        HASH = param.HASH;
        VERSION = param.VERSION;
    }
};
