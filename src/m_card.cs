/*
 * Holds one row of a card table with 33 columns. The constructor gives every column a placeholder,
 * and copy overwrites all 33 from another instance of the same type. A new column must therefore
 * be added to the property list, the constructor and copy together, or copies will silently drop
 * it.
 */
using UnityEngine;

public class M_CARD : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_CARD()
	{
		// Most integer columns start at -1, but ATTRIBUTE_TYPE and SP_EFFECT_TYPE start at 0, so a
		// -1 test for an unset value fails for those two; string columns start empty.
		CARD_ID = -1;
		BOOK_ID = -1;
		TYPE = -1;
		CARD_NAME = string.Empty;
		CARD_CATEGORY = -1;
		LV_GROW_TYPE = -1;
		LV_MAX = -1;
		LIMIT_BREAK_MAX_CNT = -1;
		COST = -1;
		RARE = -1;
		ATTRIBUTE_TYPE = 0;
		SELL_PRICE = -1;
		SELL_CARD_MEDAL = -1;
		// Each stat is kept as a pair, such as HP_INIT and HP_INIT_MAX; both start at -1, and
		// nothing here checks that one is no larger than the other.
		HP_INIT = -1;
		HP_INIT_MAX = -1;
		ATT_INIT = -1;
		ATT_INIT_MAX = -1;
		DEF_INIT = -1;
		DEF_INIT_MAX = -1;
		LIMIT_BREAK_MAX_LV = -1;
		LIMIT_BREAK_MAX_HP = -1;
		LIMIT_BREAK_MAX_ATT = -1;
		LIMIT_BREAK_MAX_DEF = -1;
		SKILL_ID = -1;
		SKILL_INIT_MAX_LV = -1;
		SKILL_TRIGGER = -1;
		COOL_TIME = -1;
		CARD_COMMENT = string.Empty;
		ILLUSTRATOR = string.Empty;
		SKILL_SE = string.Empty;
		ASSET_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		SP_EFFECT_TYPE = 0;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////
	
		public int CARD_ID {get; set;} 
		public int BOOK_ID {get; set;} 
		public int TYPE {get; set;} 
		public int CARD_CATEGORY {get; set;} 
		public string CARD_NAME {get; set;} 
		public int LV_GROW_TYPE {get; set;} 
		public int LV_MAX {get; set;} 
		public int LIMIT_BREAK_MAX_CNT {get; set;} 
		public int COST {get; set;} 
		/// <summary>
		/// RARE is an integer here, while M_AVATAR_ITEM stores RARE as a string, so values cannot
		/// be compared across the two types without conversion.
		/// </summary>
		public int RARE {get; set;} 
		public int ATTRIBUTE_TYPE {get; set;} 
		public int SELL_PRICE {get; set;} 
		public int SELL_CARD_MEDAL {get; set;} 
		public int HP_INIT {get; set;} 
		public int HP_INIT_MAX {get; set;} 
		public int ATT_INIT {get; set;} 
		public int ATT_INIT_MAX {get; set;} 
		public int DEF_INIT {get; set;} 
		public int DEF_INIT_MAX {get; set;} 
		public int LIMIT_BREAK_MAX_LV {get; set;} 
		public int LIMIT_BREAK_MAX_HP {get; set;} 
		public int LIMIT_BREAK_MAX_ATT {get; set;} 
		public int LIMIT_BREAK_MAX_DEF {get; set;} 
		public int SKILL_ID {get; set;} 
		public int SKILL_INIT_MAX_LV {get; set;} 
		public int SKILL_TRIGGER {get; set;} 
		public int COOL_TIME {get; set;} 
		public string CARD_COMMENT {get; set;} 
		public string ILLUSTRATOR {get; set;} 
		public string SKILL_SE {get; set;} 
		public string ASSET_NAME {get; set;} 
		public string ASSET_PATH {get; set;} 
		public int SP_EFFECT_TYPE {get; set;} 

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		// A different type throws InvalidCastException and null throws on the first read, both
		// before any column is overwritten, so a failed copy leaves this object as it was.
		M_CARD data = (M_CARD)objParam;
		this.CARD_ID = data.CARD_ID;
		this.BOOK_ID = data.BOOK_ID;
		this.TYPE = data.TYPE;
		this.CARD_NAME = data.CARD_NAME;
		this.CARD_CATEGORY = data.CARD_CATEGORY;
		this.LV_GROW_TYPE = data.LV_GROW_TYPE;
		this.LV_MAX = data.LV_MAX;
		this.LIMIT_BREAK_MAX_CNT = data.LIMIT_BREAK_MAX_CNT;
		this.COST = data.COST;
		this.RARE = data.RARE;
		this.ATTRIBUTE_TYPE = data.ATTRIBUTE_TYPE;
		this.SELL_PRICE = data.SELL_PRICE;
		this.SELL_CARD_MEDAL = data.SELL_CARD_MEDAL;
		this.HP_INIT = data.HP_INIT;
		this.HP_INIT_MAX = data.HP_INIT_MAX;
		this.ATT_INIT = data.ATT_INIT;
		this.ATT_INIT_MAX = data.ATT_INIT_MAX;
		this.DEF_INIT = data.DEF_INIT;
		this.DEF_INIT_MAX = data.DEF_INIT_MAX;
		this.LIMIT_BREAK_MAX_LV = data.LIMIT_BREAK_MAX_LV;
		this.LIMIT_BREAK_MAX_HP = data.LIMIT_BREAK_MAX_HP;
		this.LIMIT_BREAK_MAX_ATT = data.LIMIT_BREAK_MAX_ATT;
		this.LIMIT_BREAK_MAX_DEF = data.LIMIT_BREAK_MAX_DEF;
		this.SKILL_ID = data.SKILL_ID;
		this.SKILL_INIT_MAX_LV = data.SKILL_INIT_MAX_LV;
		this.SKILL_TRIGGER = data.SKILL_TRIGGER;
		this.COOL_TIME = data.COOL_TIME;
		this.CARD_COMMENT = data.CARD_COMMENT;
		this.ILLUSTRATOR = data.ILLUSTRATOR;
		this.SKILL_SE = data.SKILL_SE;
		this.ASSET_NAME = data.ASSET_NAME;
		this.ASSET_PATH = data.ASSET_PATH;
		this.SP_EFFECT_TYPE = data.SP_EFFECT_TYPE;
	}
}
