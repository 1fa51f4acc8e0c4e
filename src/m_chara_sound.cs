/*
 * Holds one row of a character sound table with four columns. Copy overwrites all four from
 * another instance of the same type.
 */
using UnityEngine;

public  class  M_CHARA_SOUND : DB_TableBase
{
    //*************************************************
    //テーブル結合するときはあらかじめ定義しておいて下さい
    //************************************************* 

    public M_CHARA_SOUND()
    {
            // ID and SOUND_TYPE start at 0, whereas M_BATTLE_SOUND starts its integers at -1.
            ID = 0;
    SOUND_TYPE = 0;
    SE_KEY_NAME = string.Empty;
    SE_NAME = string.Empty;

    }

    ///////////////
    //テーブルデータの定義
    //DB定義と一致させて下さい
    ///////////////
    
        public int ID {get; set; }
        public int SOUND_TYPE {get; set; }
        public string SE_KEY_NAME {get; set; }
        public string SE_NAME {get; set; }

    ///////////////
    //コピー処理
    ///////////////
    public override void copy(object objParam)
    {
        // A null argument throws on the first read and another type throws at the cast, both
        // before anything changes.
        M_CHARA_SOUND data = (M_CHARA_SOUND)objParam;
            this.ID = data.ID ;
    this.SOUND_TYPE = data.SOUND_TYPE ;
    this.SE_KEY_NAME = data.SE_KEY_NAME ;
    this.SE_NAME = data.SE_NAME ;

    }

}//end of M_CHARA_SOUND
