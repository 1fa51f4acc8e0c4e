//--------------------------------------------------
//L_USER_AVATAR_MATERIALテーブルのクラス
//--------------------------------------------------
public class L_USER_AVATAR_MATERIAL : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public L_USER_AVATAR_MATERIAL()
    {
        //プロパティの初期化
        ID = -1;
        // Each int starts at -1 and each string at string.Empty, so MATERIAL_CNT reads -1 rather
        // than 0 on an unfilled row, and such a row lowers any sum of counts by one.
        USER_ID = -1;
        MATERIAL_ID = -1;
        MATERIAL_CNT = -1;
        ENABLE = -1;
        INS_DATE = string.Empty;
        UPD_DATE = string.Empty;
        MATERIAL_NAME = string.Empty;
        MATERIAL_TYPE = -1;
        DESCRIPTION = string.Empty;
        // RANK is an int among string fields, so its unset value is -1, not empty.
        RANK = -1;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        IS_NEW = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int ID { get; set; }
    public int USER_ID { get; set; }
    public int MATERIAL_ID { get; set; }
    public int MATERIAL_CNT { get; set; }
    public int ENABLE { get; set; }
    public string INS_DATE { get; set; }
    public string UPD_DATE { get; set; }
    public string MATERIAL_NAME { get; set; }
    public int MATERIAL_TYPE { get; set; }
    public string DESCRIPTION { get; set; }
    public int RANK { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public int IS_NEW { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // Another type throws InvalidCastException; null passes the cast and throws
        // NullReferenceException on the first read of param.
        L_USER_AVATAR_MATERIAL param = (L_USER_AVATAR_MATERIAL)objParam;

        //代入
        ID = param.ID;
        USER_ID = param.USER_ID;
        MATERIAL_ID = param.MATERIAL_ID;
        MATERIAL_CNT = param.MATERIAL_CNT;
        ENABLE = param.ENABLE;
        INS_DATE = param.INS_DATE;
        UPD_DATE = param.UPD_DATE;
        MATERIAL_NAME = param.MATERIAL_NAME;
        MATERIAL_TYPE = param.MATERIAL_TYPE;
        DESCRIPTION = param.DESCRIPTION;
        RANK = param.RANK;
        ASSET_NAME = param.ASSET_NAME;
        ASSET_PATH = param.ASSET_PATH;
        IS_NEW = param.IS_NEW;
    }
};
