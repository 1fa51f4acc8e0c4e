//--------------------------------------------------
//L_USER_AVATAR_CHANGEテーブルのクラス
//--------------------------------------------------
public class L_USER_AVATAR_CHANGE : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public L_USER_AVATAR_CHANGE()
    {
        //プロパティの初期化
        ID = -1;
        // All three int properties start at -1, the same value the constructor gives every field,
        // not a value read from any row.
        AVATAR_ID = -1;
        IS_CHANGE = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int ID { get; set; }
    public int AVATAR_ID { get; set; }
    public int IS_CHANGE { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // A wrong type throws InvalidCastException at the cast; a null objParam gets past it and
        // fails with NullReferenceException on the next line.
        L_USER_AVATAR_CHANGE param = (L_USER_AVATAR_CHANGE)objParam;

        ID = param.ID;
        AVATAR_ID = param.AVATAR_ID;
        IS_CHANGE = param.IS_CHANGE;
    }
};
