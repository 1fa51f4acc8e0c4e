/*
 * Holds one row of a battle sound table with four columns. Copy overwrites all four from another
 * instance of the same type.
 */
using UnityEngine;

public  class  M_BATTLE_SOUND : DB_TableBase
{
    //*************************************************
    //テーブル結合するときはあらかじめ定義しておいて下さい
    //************************************************* 

    public M_BATTLE_SOUND()
    {
            // Integer columns start at -1 here, while M_CHARA_SOUND starts its integers at 0, so
            // one unset-value test does not fit both types.
            ID = -1;
    BATTLE_TYPE = -1;
    SE_KEY_NAME = string.Empty;
    SE_NAME = string.Empty;

    }

    ///////////////
    //テーブルデータの定義
    //DB定義と一致させて下さい
    ///////////////
    
        public int ID {get; set; }
        public int BATTLE_TYPE {get; set; }
        public string SE_KEY_NAME {get; set; }
        public string SE_NAME {get; set; }

    ///////////////
    //コピー処理
    ///////////////
    public override void copy(object objParam)
    {
        M_BATTLE_SOUND data = (M_BATTLE_SOUND)objParam;
            this.ID = data.ID ;
    this.BATTLE_TYPE = data.BATTLE_TYPE ;
    this.SE_KEY_NAME = data.SE_KEY_NAME ;
    this.SE_NAME = data.SE_NAME ;

    }

}//end of M_BATTLE_SOUND
