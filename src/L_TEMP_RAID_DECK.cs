/// <summary>
/// テーブル名 : L_TEMP_RAID_DECK.
/// </summary>
public class L_TEMP_RAID_DECK : DB_TableBase
{
		/// <summary>
		/// Most numeric fields start at -1, but CRITICAL_RATE, TEMP_COOL_TIME, EX_COOL_TIME and
		/// SKILL_POINT start at 0. A fresh row therefore shows -1 for its card stats and COOL_TIME,
		/// yet 0 for the two extra cool-time fields.
		/// </summary>
		public L_TEMP_RAID_DECK()
		{
				DECK_ORDER = -1;
				CARD_ID = -1;
				CARD_NAME = string.Empty;
				TYPE = -1;
				RARE = -1;
				HP = -1;
				ATT = -1;
				DEF = -1;
				CRITICAL_RATE = 0.0f;
				COOL_TIME = -1;
				TEMP_COOL_TIME = 0;
				EX_COOL_TIME = 0;
				SKILL_ID = -1;
				SKILL_LV = -1;
				SKILL_TRIGGER = -1;
				SKILL_POINT = 0;
				SKILL_SE = string.Empty;
				IS_LEADER = -1;
				IS_FRIEND = -1;
				ATTRIBUTE_TYPE = -1;
		}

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
		/// CRITICAL_RATE is the only float field; it starts at 0.0f and is stored as given, with no
		/// range check.
		/// </summary>
		public float CRITICAL_RATE {
				get;
				set;
		}
		
		/// <summary>
		/// COOL_TIME, TEMP_COOL_TIME and EX_COOL_TIME are three independent ints. This class
		/// neither adds nor compares them, so how they combine is decided by the code that reads
		/// them.
		/// </summary>
		public int COOL_TIME {
				get;
				set;
		}

		public int TEMP_COOL_TIME {
				get;
				set;
		}

		public int EX_COOL_TIME {
				get;
				set;
		}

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
		
		public string SKILL_SE {
				get;
				set;
		}
		
		public int IS_LEADER {
				get;
				set;
		}
		
		/// <summary>
		/// IS_FRIEND is kept per card alongside IS_LEADER; both start at -1 rather than 0.
		/// </summary>
		public int IS_FRIEND {
				get;
				set;
		}

		/// <summary>
		/// ATTRIBUTE_TYPE starts at -1, unlike CARD_ATTRIBUTE_TYPE in the PvP deck row, which
		/// starts at 0.
		/// </summary>
		public int ATTRIBUTE_TYPE {
				get;
				set;
		}
		
		/// <summary>
		/// Copies all 20 properties in declaration order. A null source throws on the first read,
		/// and a source of another type throws at the cast, before anything is written.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_RAID_DECK data = (L_TEMP_RAID_DECK)objParam;

			this.DECK_ORDER = data.DECK_ORDER;
			this.CARD_ID = data.CARD_ID;
			this.CARD_NAME = data.CARD_NAME;
			this.TYPE = data.TYPE;
			this.RARE = data.RARE;
			this.HP = data.HP;
			this.ATT = data.ATT;
			this.DEF = data.DEF;
			this.CRITICAL_RATE = data.CRITICAL_RATE;
			this.COOL_TIME = data.COOL_TIME;
			this.TEMP_COOL_TIME = data.TEMP_COOL_TIME;
			this.EX_COOL_TIME = data.EX_COOL_TIME;
			this.SKILL_ID = data.SKILL_ID;
			this.SKILL_LV = data.SKILL_LV;
			this.SKILL_TRIGGER = data.SKILL_TRIGGER;
			this.SKILL_POINT = data.SKILL_POINT;
			this.SKILL_SE = data.SKILL_SE;
			this.IS_LEADER = data.IS_LEADER;
			this.IS_FRIEND = data.IS_FRIEND;
			this.ATTRIBUTE_TYPE = data.ATTRIBUTE_TYPE;
		}
}
