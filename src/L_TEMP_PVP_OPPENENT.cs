/// <summary>
/// テーブル名 : L_TEMP_PVP_OPPENENT_BP相手対戦状態データ.
/// </summary>
public class L_TEMP_PVP_OPPENENT : DB_TableBase
{
		/// <summary>
		/// A fresh row has 0 in every numeric field and the empty string in every text field.
		/// STRENGTH is not assigned here and also starts at 0 as the int default.
		/// </summary>
		public L_TEMP_PVP_OPPENENT()
		{
				USER_ID = 0;
				TYPE = 0;					// 0:対戦相手｜1:フレンド|3:表札|2:NPC
				STATE_ID = 0;
				FRIEND_NAME = string.Empty;
				COMMENT = string.Empty;
				LV = 0;
				LEADER_CARD_ID = 0;			// リーダーカードID
				// CARD_LV, CARD_EXP and LIMIT_BREAK_COUNT are stored side by side as independent
				// ints; this class derives none of them from the others.
				CARD_LV = 0;
				CARD_EXP = 0;
				LIMIT_BREAK_COUNT = 0;
				HP = 0;
				ATT = 0;
				DEF = 0;
				// This row carries the skill level, name and explanation text but no skill ID,
				// unlike the deck rows, which store SKILL_ID instead of a name.
				SKILL_LV = 0;
				SKILL_NAME = string.Empty;
				SKILL_EXPLAIN = string.Empty;
				// LAST_CHEER_DATE and LAST_ACCESS_DATE are strings that start empty; this class
				// never parses them, so their format is fixed by whoever writes them.
				LAST_CHEER_DATE = string.Empty;
				LAST_ACCESS_DATE = string.Empty;
				AVATAR_ASSET_NAME = string.Empty;
				AVATAR_ASSET_PATH = string.Empty;
				HAIR_ASSET_NAME = string.Empty;
				HAIR_ASSET_PATH = string.Empty;
				CLOTHE_ASSET_NAME = string.Empty;
				CLOTHE_ASSET_PATH = string.Empty;
				LEFT_ASSET_NAME = string.Empty;
				LEFT_ASSET_PATH = string.Empty;
				RIGHT_ASSET_NAME = string.Empty;
				RIGHT_ASSET_PATH = string.Empty;
				// FAVORITE, IS_NEW and ENABLE are plain ints starting at 0; nothing here limits
				// them to 0 or 1.
				FAVORITE = 0;
				IS_NEW = 0;
				ENABLE = 0;
				HAIR_SP_TYPE = 0;
				CLOTHE_SP_TYPE = 0;
				LEFT_SP_TYPE = 0;
				RIGHT_SP_TYPE = 0;
				// The int literal 0 is widened to 0f because SONG_AVE is a float.
				SONG_AVE = 0;
				WIN_ITEM_ASSET_NAME = string.Empty;
				WIN_ITEM_ASSET_PATH = string.Empty;
				// WIN_ITEM_NUM is a string, not a number, and starts empty, so any arithmetic on
				// it needs a parse that copes with the empty default.
				WIN_ITEM_NUM = string.Empty;
				CARD_ATTRIBUTE_TYPE = 0; //未使用
				WIN_CARD_ATTRIBUTE_TYPE = 0; //未使用
		}
		
		public int USER_ID {
				get;
				set;
		}
		
		public int TYPE {
				get;
				set;
		}
		
		public int STATE_ID {
				get;
				set;
		}
		
		public string FRIEND_NAME {
				get;
				set;
		}
		
		public string COMMENT {
				get;
				set;
		}
		
		public int LV {
				get;
				set;
		}
		
		public int LEADER_CARD_ID {
				get;
				set;
		}
		
		public int CARD_LV {
				get;
				set;
		}
		
		public int CARD_EXP {
				get;
				set;
		}
		
		public int LIMIT_BREAK_COUNT {
				get;
				set;
		}
		
		public int HP {
				get;
				set;
		}
		
		public int ATT {
				get;
				set;
		}
		
		public int DEF {
				get;
				set;
		}
		
		public int SKILL_LV {
				get;
				set;
		}
		
		public string SKILL_NAME {
				get;
				set;
		}
		
		public string SKILL_EXPLAIN {
				get;
				set;
		}
		
		public string LAST_CHEER_DATE {
				get;
				set;
		}
		
		public string LAST_ACCESS_DATE {
				get;
				set;
		}
		
		public string AVATAR_ASSET_NAME {
				get;
				set;
		}
		
		public string AVATAR_ASSET_PATH {
				get;
				set;
		}
		
		public string HAIR_ASSET_NAME {
				get;
				set;
		}
		
		public string HAIR_ASSET_PATH {
				get;
				set;
		}
		
		public string CLOTHE_ASSET_NAME {
				get;
				set;
		}
		
		public string CLOTHE_ASSET_PATH {
				get;
				set;
		}
		
		public string LEFT_ASSET_NAME {
				get;
				set;
		}
		
		public string LEFT_ASSET_PATH {
				get;
				set;
		}
		
		public string RIGHT_ASSET_NAME {
				get;
				set;
		}
		
		public string RIGHT_ASSET_PATH {
				get;
				set;
		}

		public int FAVORITE {
				get;
				set;
		}
		
		public int IS_NEW {
				get;
				set;
		}
		
		public int ENABLE {
				get;
				set;
		}

		/// <summary>
		/// Like the other part groups, hair has an asset name, an asset path and an SP type, but
		/// unlike L_TEMP_FRIEND this row has no part ID fields, only assets.
		/// </summary>
		public int HAIR_SP_TYPE {
				get;
				set;
		}
		
		public int CLOTHE_SP_TYPE {
				get;
				set;
		}
		
		public int LEFT_SP_TYPE {
				get;
				set;
		}
		
		public int RIGHT_SP_TYPE {
				get;
				set;
		}

		/// <summary>
		/// SONG_AVE is the only float in this row; copy passes it through without rounding.
		/// </summary>
		public float SONG_AVE {
				get;
				set;
		}
		
		public string WIN_ITEM_ASSET_NAME {
				get;
				set;
		}
		
		public string WIN_ITEM_ASSET_PATH {
				get;
				set;
		}

		public string WIN_ITEM_NUM {
				get;
				set;
		}
		
		/// <summary>
		/// STRENGTH is left to the int default by the constructor but is still copied, so a copied
		/// row takes the source's value.
		/// </summary>
		public int STRENGTH {
				get;
				set;
		}

		public int CARD_ATTRIBUTE_TYPE {
				get;
				set;
		}
		
		/// <summary>
		/// WIN_CARD_ATTRIBUTE_TYPE starts at 0 and is copied like CARD_ATTRIBUTE_TYPE.
		/// </summary>
		public int WIN_CARD_ATTRIBUTE_TYPE {
				get;
				set;
		}

		/// <summary>
		/// Copies the listed fields only.
		/// Strings are shared with the source.
		/// </summary>
		public override void copy (object objParam)
		{
			// Assigns all 42 properties in declaration order. A null source throws
			// NullReferenceException on the first read, and a source of another type throws
			// InvalidCastException at the cast; either way nothing is written.
			L_TEMP_PVP_OPPENENT data = (L_TEMP_PVP_OPPENENT)objParam;

			this.USER_ID = data.USER_ID;
			this.TYPE = data.TYPE;
			this.STATE_ID = data.STATE_ID;
			this.FRIEND_NAME = data.FRIEND_NAME;
			this.COMMENT = data.COMMENT;
			this.LV = data.LV;
			this.LEADER_CARD_ID = data.LEADER_CARD_ID;
			this.CARD_LV = data.CARD_LV;
			this.CARD_EXP = data.CARD_EXP;
			this.LIMIT_BREAK_COUNT = data.LIMIT_BREAK_COUNT;
			this.HP = data.HP;
			this.ATT = data.ATT;
			this.DEF = data.DEF;
			this.SKILL_LV = data.SKILL_LV;
			this.SKILL_NAME = data.SKILL_NAME;
			this.SKILL_EXPLAIN = data.SKILL_EXPLAIN;
			this.LAST_CHEER_DATE = data.LAST_CHEER_DATE;
			this.LAST_ACCESS_DATE = data.LAST_ACCESS_DATE;
			this.AVATAR_ASSET_NAME = data.AVATAR_ASSET_NAME;
			this.AVATAR_ASSET_PATH = data.AVATAR_ASSET_PATH;
			this.HAIR_ASSET_NAME = data.HAIR_ASSET_NAME;
			this.HAIR_ASSET_PATH = data.HAIR_ASSET_PATH;
			this.CLOTHE_ASSET_NAME = data.CLOTHE_ASSET_NAME;
			this.CLOTHE_ASSET_PATH = data.CLOTHE_ASSET_PATH;
			this.LEFT_ASSET_NAME = data.LEFT_ASSET_NAME;
			this.LEFT_ASSET_PATH = data.LEFT_ASSET_PATH;
			this.RIGHT_ASSET_NAME = data.RIGHT_ASSET_NAME;
			this.RIGHT_ASSET_PATH = data.RIGHT_ASSET_PATH;
			this.FAVORITE = data.FAVORITE;
			this.IS_NEW = data.IS_NEW;
			this.ENABLE = data.ENABLE;
			this.HAIR_SP_TYPE = data.HAIR_SP_TYPE;
			this.CLOTHE_SP_TYPE = data.CLOTHE_SP_TYPE;
			this.LEFT_SP_TYPE = data.LEFT_SP_TYPE;
			this.RIGHT_SP_TYPE = data.RIGHT_SP_TYPE;
			this.SONG_AVE = data.SONG_AVE;
			this.WIN_ITEM_ASSET_NAME = data.WIN_ITEM_ASSET_NAME;
			this.WIN_ITEM_ASSET_PATH = data.WIN_ITEM_ASSET_PATH;
			this.WIN_ITEM_NUM = data.WIN_ITEM_NUM;
			this.STRENGTH = data.STRENGTH;
			this.CARD_ATTRIBUTE_TYPE = data.CARD_ATTRIBUTE_TYPE;
			this.WIN_CARD_ATTRIBUTE_TYPE = data.WIN_CARD_ATTRIBUTE_TYPE;
		}
}
