/*
 * Holds one row of an event quest table with 13 columns. The constructor sets each one, and copy
 * overwrites all 13 from another instance of the same type.
 */
using UnityEngine;

public class M_EVENT_QUEST : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************
	public M_EVENT_QUEST()
	{
		// Integer columns start at -1 except KEY_FLAG, which starts at 0; START_TIME, END_TIME and
		// the other strings start empty.
		EVENT_ID = -1;
		EVENT_QUEST_ID = -1;
		EVENT_QUEST_SUB_ID = -1;
		START_TIME = string.Empty;
		END_TIME = string.Empty;
		STM_USE = -1;
		NOTE_APPEAR = -1;
		TREASURE_APPEAR = -1;
		ENEMY_ATTRIBUTE = string.Empty;
		NAME = string.Empty;
		MUSIC_LEVEL = -1;
		VOICE_NAME = string.Empty;
		KEY_FLAG = 0;
	}
	public int EVENT_ID{get; set;}
	public int EVENT_QUEST_ID{get; set;}
	public int EVENT_QUEST_SUB_ID{get; set;}
	public string START_TIME{get; set;}
	public string END_TIME{get; set;}
	public int STM_USE{get; set;}
	public int NOTE_APPEAR{get; set;}
	public int TREASURE_APPEAR{get; set;}
	public string ENEMY_ATTRIBUTE{get; set;}
	public string NAME{get; set;}
	public int MUSIC_LEVEL{get; set;}
	public string VOICE_NAME{get; set;}
	public int KEY_FLAG{get; set;}

	//コピー処理

	public override void copy(object objParam)
	{
		// A mismatched type throws InvalidCastException and null throws on the first read, both
		// before anything is overwritten.
		M_EVENT_QUEST data = (M_EVENT_QUEST)objParam;
		this.EVENT_ID = data.EVENT_ID ;
this.EVENT_QUEST_ID = data.EVENT_QUEST_ID ;
this.EVENT_QUEST_SUB_ID = data.EVENT_QUEST_SUB_ID ;
this.START_TIME = data.START_TIME ;
this.END_TIME = data.END_TIME ;
this.STM_USE = data.STM_USE ;
this.NOTE_APPEAR = data.NOTE_APPEAR ;
this.TREASURE_APPEAR = data.TREASURE_APPEAR ;
this.ENEMY_ATTRIBUTE = data.ENEMY_ATTRIBUTE ;
this.NAME = data.NAME ;
this.MUSIC_LEVEL = data.MUSIC_LEVEL ;
this.VOICE_NAME = data.VOICE_NAME ;
this.KEY_FLAG = data.KEY_FLAG ;

	}

}
