//------------------------------------
//M_ATTRIBUTEテーブルのクラス
//属性クラス
//------------------------------------
public class M_ATTRIBUTE : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_ATTRIBUTE()
    {
        //プロパティの初期化
        ATTRIBUTE_ID = -1;
        // ATTRIBUTE_ID starts at -1 and ATTRIBUTE_NAME at string.Empty, so a new instance has no
        // null name.
        ATTRIBUTE_NAME = string.Empty;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int ATTRIBUTE_ID { get; set; }
    public string ATTRIBUTE_NAME { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // Another type throws InvalidCastException here, and a null objParam passes the cast but
        // throws NullReferenceException on the next line.
        M_ATTRIBUTE param = (M_ATTRIBUTE)objParam;

        // Both properties are copied; the name string is shared with param, and since strings are
        // immutable, neither object can change it for the other.
        ATTRIBUTE_ID = param.ATTRIBUTE_ID;
        ATTRIBUTE_NAME = param.ATTRIBUTE_NAME;
    }
};
