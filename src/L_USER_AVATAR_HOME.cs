//--------------------------------------------------
//L_USER_AVATAR_HOMEテーブルのクラス
//--------------------------------------------------
public class L_USER_AVATAR_HOME : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public L_USER_AVATAR_HOME()
    {
        //プロパティの初期化
        CHARACTER_ID = -1;
        CHARACTER_NAME = string.Empty;
        // The position components are floats; the int literal -1 converts implicitly to -1.0f, so
        // all three start at -1.0f.
        POS_X = -1;
        POS_Y = -1;
        POS_Z = -1;
        // DIR and ANIM_ID are ints, unlike the float position above, so they hold whole numbers
        // only.
        DIR = -1;
        ANIM_ID = -1;
        IS_ACTIVE = -1;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int CHARACTER_ID { get; set; }
    public string CHARACTER_NAME { get; set; }
    public float POS_X { get; set; }
    public float POS_Y { get; set; }
    public float POS_Z { get; set; }
    public int DIR { get; set; }
    public int ANIM_ID { get; set; }
    public int IS_ACTIVE { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // An object of another type throws InvalidCastException here; null passes the cast and
        // throws NullReferenceException when param is first read.
        L_USER_AVATAR_HOME param = (L_USER_AVATAR_HOME)objParam;

        CHARACTER_ID = param.CHARACTER_ID;
        CHARACTER_NAME = param.CHARACTER_NAME;
        // Float positions are copied as exact values, with no rounding.
        POS_X = param.POS_X;
        POS_Y = param.POS_Y;
        POS_Z = param.POS_Z;
        DIR = param.DIR;
        ANIM_ID = param.ANIM_ID;
        IS_ACTIVE = param.IS_ACTIVE;
    }
};
