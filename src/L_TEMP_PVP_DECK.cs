/// <summary>
/// テーブル名 : L_TEMP_PVP_DECK_BP教師データ.
/// </summary>
public class L_TEMP_PVP_DECK : DB_TableBase
{
		/// <summary>
		/// Every numeric field starts at 0 and every string at empty. By contrast, the
		/// L_TEMP_RAID_DECK constructor sets -1 for most of the same card fields.
		/// </summary>
		public L_TEMP_PVP_DECK()
		{
				PLAYER_ID = 0;
				COST = 0;
				DECK_ORDER = 0;
				CARD_ID = 0;
				CARD_NAME = string.Empty;
				TYPE = 0;
				RARE = 0;
				HP = 0;
				ATT = 0;
				DEF = 0;
				SKILL_ID = 0;
				SKILL_LV = 0;
				SKILL_TRIGGER = 0;
				SKILL_POINT = 0;
				SKILL_SE = string.Empty;
				IS_LEADER = 0;
				CARD_ATTRIBUTE_TYPE = 0; //未使用
		}

		public int PLAYER_ID {
				get;
				set;
		}

		public int COST {
				get;
				set;
		}

		/// <summary>
		/// DECK_ORDER, like IS_LEADER, is a plain int stored as given; this class enforces no range
		/// or uniqueness across rows.
		/// </summary>
		public int DECK_ORDER {
				get;
				set;
		}

		public int CARD_ID {
				get;
				set;
		}

		public string CARD_NAME {
				get;
				set;
		}

		public int TYPE {
				get;
				set;
		}

		public int RARE {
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

		/// <summary>
		/// SKILL_ID and SKILL_LV are ints here, whereas L_TEMP_FRIEND stores both as float.
		/// </summary>
		public int SKILL_ID {
				get;
				set;
		}
		
		public int SKILL_LV {
				get;
				set;
		}

		public int SKILL_TRIGGER {
				get;
				set;
		}

		public int SKILL_POINT {
				get;
				set;
		}

		/// <summary>
		/// SKILL_SE is carried as an opaque string; it starts empty and is copied by reference.
		/// </summary>
		public string SKILL_SE {
				get;
				set;
		}

		public int IS_LEADER {
				get;
				set;
		}

		public int CARD_ATTRIBUTE_TYPE {
				get;
				set;
		}

		/// <summary>
		/// Copies all 17 properties in declaration order. A null source throws on the first read,
		/// before anything is written.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_PVP_DECK data = (L_TEMP_PVP_DECK)objParam;
			
			this.PLAYER_ID = data.PLAYER_ID;
			this.COST = data.COST;
			this.DECK_ORDER = data.DECK_ORDER;
			this.CARD_ID = data.CARD_ID;
			this.CARD_NAME = data.CARD_NAME;
			this.TYPE = data.TYPE;
			this.RARE = data.RARE;
			this.HP = data.HP;
			this.ATT = data.ATT;
			this.DEF = data.DEF;
			this.SKILL_ID = data.SKILL_ID;
			this.SKILL_LV = data.SKILL_LV;
			this.SKILL_TRIGGER = data.SKILL_TRIGGER;
			this.SKILL_POINT = data.SKILL_POINT;
			this.SKILL_SE = data.SKILL_SE;
			this.IS_LEADER = data.IS_LEADER;
			this.CARD_ATTRIBUTE_TYPE = data.CARD_ATTRIBUTE_TYPE;
		}
}
