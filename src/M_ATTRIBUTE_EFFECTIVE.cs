//--------------------------------------------------
//M_ATTRIBUTE_EFFECTIVEテーブルのクラス
//属性相性クラス
//--------------------------------------------------
public class M_ATTRIBUTE_EFFECTIVE : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_ATTRIBUTE_EFFECTIVE()
    {
        //プロパティの初期化
        FORMER_ID = 0;
        // Unlike the other table classes, the IDs here default to 0 rather than -1 and VALUE to
        // 1.0f, so an unset instance is not marked by -1.
        AHEAD_ID = 0;
        VALUE = 1.0f;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int FORMER_ID { get; set; }
    public int AHEAD_ID { get; set; }
    /// <summary>
    /// VALUE is a float, so fractional values such as 0.5 or 1.5 fit, unlike the int IDs beside it.
    /// </summary>
    public float VALUE { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // A wrong type throws InvalidCastException; null passes the cast and then throws
        // NullReferenceException.
        M_ATTRIBUTE_EFFECTIVE param = (M_ATTRIBUTE_EFFECTIVE)objParam;

        FORMER_ID = param.FORMER_ID;
        AHEAD_ID = param.AHEAD_ID;
        VALUE = param.VALUE;
    }
};
