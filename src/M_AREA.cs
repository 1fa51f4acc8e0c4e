//--------------------------------------------------
//M_AREAテーブルのクラス
//--------------------------------------------------
public class M_AREA : DB_TableBase
{
    //--------------------------------------------------
    //コンストラクタ
    //--------------------------------------------------
    public M_AREA()
    {
        //プロパティの初期化
        AREA_ID = -1;
        // Every int starts at -1 and every string at string.Empty; the reward, music and note
        // fields are ints with -1 as their unset value, while all resource paths and file names
        // are strings at empty.
        NAME = string.Empty;
        COMMENT = string.Empty;
        CLEAR_REWARD_ID = -1;
        COMP_REWARD_ID = -1;
        MUSIC_ID = -1;
        MAX_NOTE = -1;
        // Images, BGM and the tap sound each keep a path and a file name in two separate strings,
        // and nothing in this class joins them into one path.
        RESOURCES_IMG_PATH = string.Empty;
        RESOURCES_IMG_FILE_NAME = string.Empty;
        RESOURCES_BGM_PATH = string.Empty;
        RESOURCES_BGM_FILE_NAME = string.Empty;
        TAP_SOUND_PATH = string.Empty;
        TAP_SOUND_NAME = string.Empty;
    }

    //--------------------------------------------------
    //プロパティ
    //--------------------------------------------------
    public int AREA_ID { get; set; }
    public string NAME { get; set; }
    public string COMMENT { get; set; }
    public int CLEAR_REWARD_ID { get; set; }
    public int COMP_REWARD_ID { get; set; }
    public int MUSIC_ID { get; set; }
    /// <summary>
    /// MAX_NOTE is an int, so it holds whole numbers only, and it stays at -1 until set.
    /// </summary>
    public int MAX_NOTE { get; set; }
    public string RESOURCES_IMG_PATH { get; set; }
    public string RESOURCES_IMG_FILE_NAME { get; set; }
    public string RESOURCES_BGM_PATH { get; set; }
    public string RESOURCES_BGM_FILE_NAME { get; set; }
    public string TAP_SOUND_PATH { get; set; }
    public string TAP_SOUND_NAME { get; set; }

    //------------------------------------------------------------
    //オブジェクトをコピー
    //はインスタンスの生成は行わないので
    //コピー先のインスタンス生成はこのメソッドの前に行うこと
    //------------------------------------------------------------
    public override void copy(object objParam)
    {
        // A wrong type throws InvalidCastException at the cast; a null objParam passes it and
        // throws NullReferenceException on the next line.
        M_AREA param = (M_AREA)objParam;

        // Each property is assigned from param in the order declared; string values are shared
        // with param, and being immutable they cannot be changed through either object.
        AREA_ID = param.AREA_ID;
        NAME = param.NAME;
        COMMENT = param.COMMENT;
        CLEAR_REWARD_ID = param.CLEAR_REWARD_ID;
        COMP_REWARD_ID = param.COMP_REWARD_ID;
        MUSIC_ID = param.MUSIC_ID;
        MAX_NOTE = param.MAX_NOTE;
        RESOURCES_IMG_PATH = param.RESOURCES_IMG_PATH;
        RESOURCES_IMG_FILE_NAME = param.RESOURCES_IMG_FILE_NAME;
        RESOURCES_BGM_PATH = param.RESOURCES_BGM_PATH;
        RESOURCES_BGM_FILE_NAME = param.RESOURCES_BGM_FILE_NAME;
        TAP_SOUND_PATH = param.TAP_SOUND_PATH;
        TAP_SOUND_NAME = param.TAP_SOUND_NAME;
    }
};
