/// <summary>
/// テーブル名 : L_TEMP_FRIEND_教師データ.
/// </summary>
public class L_TEMP_FRIEND : DB_TableBase
{
		/// <summary>
		/// A new row starts with -1 in most numeric fields and the empty string in every text
		/// field. IS_FRIEND, CARD_ATTRIBUTE_TYPE, SKILL_ID, SKILL_LV and the four part IDs start at
		/// 0 instead. A check for an unfilled field therefore has to compare against the value set
		/// here for that particular field.
		/// </summary>
		public L_TEMP_FRIEND()
		{
				ID = -1;
				FRIEND_ID = -1;
				FRIEND_NAME = string.Empty;
				LV = -1;
				HP = -1;
				ATT = -1;
				DEF = -1;
				LEADER_CARD_ID = -1;
				CARD_ATTRIBUTE_TYPE = 0; //未使用
				CARD_LV = -1;
				CHARACTER_ID = string.Empty;
				SKILL_ID = 0;
				SKILL_LV = 0;
				AVATAR_ID = -1;
				HAIR_ID = 0;
				CLOTHE_ID = 0;
				LEFT_ID = 0;
				RIGHT_ID = 0;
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
				IS_FRIEND = 0;
				IS_EXEC = -1;
				IS_MEET = -1;
				HAIR_SP_TYPE = -1;
				CLOTHE_SP_TYPE = -1;
				LEFT_SP_TYPE = -1;
				RIGHT_SP_TYPE = -1;
		}

		public int ID {
				get;
				set;
		}

		public int FRIEND_ID {
				get;
				set;
		}

		public string FRIEND_NAME {
				get;
				set;
		}

		public int LV {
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

		public int LEADER_CARD_ID {
				get;
				set;
		}

		public int CARD_ATTRIBUTE_TYPE {
				get;
				set;
		}

		public int CARD_LV {
				get;
				set;
		}

		/// <summary>
		/// CHARACTER_ID is a string here, while L_TEMP_PVP_USER holds CHARACTER_ID as an int, so
		/// passing the value between the two needs a conversion.
		/// </summary>
		public string CHARACTER_ID {
				get;
				set;
		}

		/// <summary>
		/// SKILL_ID is a float, unlike the int SKILL_ID of L_TEMP_PVP_DECK and L_TEMP_RAID_DECK, so
		/// moving a value between those rows needs a cast; the constructor's 0 becomes 0f.
		/// </summary>
		public float SKILL_ID {
				get;
				set;
		}

		/// <summary>
		/// SKILL_LV is also a float, so a whole level such as 3 is stored as 3f and must be cast
		/// back where an int level is expected.
		/// </summary>
		public float SKILL_LV {
				get;
				set;
		}

		/// <summary>
		/// The avatar has an ID, asset name and asset path but no SP type, while hair, clothe, left
		/// and right each also carry an SP type. All of these are independent properties; nothing
		/// here keeps an ID in step with its asset fields.
		/// </summary>
		public int AVATAR_ID {
				get;
				set;
		}

		public int HAIR_ID {
				get;
				set;
		}
		
		public int CLOTHE_ID {
				get;
				set;
		}
		
		public int LEFT_ID {
				get;
				set;
		}
		
		public int RIGHT_ID {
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
		
		public int IS_FRIEND {
				get;
				set;
		}

		public int IS_EXEC {
				get;
				set;
		}
		
		public int IS_MEET {
				get;
				set;
		}

		/// <summary>
		/// The four SP types start at -1 while their matching part IDs start at 0, so a fresh row
		/// pairs a part ID of 0 with an SP type of -1.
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
		/// Overwrites all 35 properties with the source's values; string fields end up referring to
		/// the same immutable string instances. A null objParam passes the cast and then throws
		/// NullReferenceException on the first read, before any field is written. An object of
		/// another type throws InvalidCastException at the cast.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_FRIEND data = (L_TEMP_FRIEND)objParam;
			
			this.ID = data.ID;
			this.FRIEND_ID = data.FRIEND_ID;
			this.FRIEND_NAME = data.FRIEND_NAME;
			this.LV = data.LV;
			this.HP = data.HP;
			this.ATT = data.ATT;
			this.DEF = data.DEF;
			this.LEADER_CARD_ID = data.LEADER_CARD_ID;
			this.CARD_ATTRIBUTE_TYPE = data.CARD_ATTRIBUTE_TYPE;
			this.CARD_LV = data.CARD_LV;
			this.CHARACTER_ID = data.CHARACTER_ID;
			this.SKILL_ID = data.SKILL_ID;
			this.SKILL_LV = data.SKILL_LV;
			this.AVATAR_ID = data.AVATAR_ID;
			this.HAIR_ID = data.HAIR_ID;
			this.CLOTHE_ID = data.CLOTHE_ID;
			this.LEFT_ID = data.LEFT_ID;
			this.RIGHT_ID = data.RIGHT_ID;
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
			this.IS_FRIEND = data.IS_FRIEND;
			this.IS_EXEC = data.IS_EXEC;
			this.IS_MEET = data.IS_MEET;
			this.HAIR_SP_TYPE = data.HAIR_SP_TYPE;
			this.CLOTHE_SP_TYPE = data.CLOTHE_SP_TYPE;
			this.LEFT_SP_TYPE = data.LEFT_SP_TYPE;
			this.RIGHT_SP_TYPE = data.RIGHT_SP_TYPE;
		}
}
