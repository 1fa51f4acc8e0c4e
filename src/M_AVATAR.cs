//--------------------------------------------------
//M_AVATARテーブルのクラス
//アバタークラス
//--------------------------------------------------
public class M_AVATAR : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_AVATAR()
    {
        //プロパティの初期化
        AVATAR_ID = -1;
        // Every int starts at -1 and both strings at string.Empty; CHARACTER_ID, HAIR_ID,
        // CLOTHE_ID and SERIES_ID are plain ints, so this class holds the numbers only, with no
        // reference to any other object.
        CHARACTER_ID = -1;
        GENDER = -1;
        HAIR_ID = -1;
        CLOTHE_ID = -1;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        SERIES_ID = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int AVATAR_ID {  get; set; }
    public int CHARACTER_ID { get; set; }
    public int GENDER { get; set; }
    public int HAIR_ID { get; set; }
    public int CLOTHE_ID { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public int SERIES_ID { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // A wrong type throws InvalidCastException; null passes the cast and then throws
        // NullReferenceException on the next line.
        M_AVATAR param = (M_AVATAR)objParam;

        // Each property is assigned from param in declaration order; the strings are shared rather
        // than duplicated, and being immutable they cannot be changed through either object.
        AVATAR_ID = param.AVATAR_ID;
        CHARACTER_ID = param.CHARACTER_ID;
        GENDER = param.GENDER;
        HAIR_ID = param.HAIR_ID;
        CLOTHE_ID = param.CLOTHE_ID;
        ASSET_NAME = param.ASSET_NAME;
        ASSET_PATH = param.ASSET_PATH;
        SERIES_ID = param.SERIES_ID;
    }
};
