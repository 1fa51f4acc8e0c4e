/// <summary>
/// テーブル名 : L_TEMP_PREPARE_教師データ.
/// </summary>
public class L_TEMP_PREPARE : DB_TableBase
{
		/// <summary>
		/// Every field starts at 0. QUEST_SUB_ID is not listed here but also starts at 0 as the int
		/// default, so on a fresh row no field holds a distinct sentinel and an unset value reads
		/// the same as a real 0.
		/// </summary>
		public L_TEMP_PREPARE()
		{
				AREA_ID = 0;
				STAGE_ID = 0;
				QUEST_ID = 0;
				DECK_ID = 0;
				FRIEND_ID = 0;
				FIRST_USER_ID = 0;
				USER_RAID_BOSS_ID = 0;

				IS_EVENT = 0;
				USE_STAMINA = 0;
				USER_CARD_CNT = 0;
				USER_COSTUME_CNT = 0;
		}

		public int AREA_ID {
				get;
				set;
		}
		
		public int STAGE_ID {
				get;
				set;
		}
		
		public int QUEST_ID {
				get;
				set;
		}
		/// <summary>
		/// Copied right after QUEST_ID; its only starting value is the int default 0.
		/// </summary>
		public int QUEST_SUB_ID {
				get;
				set;
		}
		public int DECK_ID {
				get;
				set;
		}
		
		public int FRIEND_ID {
				get;
				set;
		}
		
		public int FIRST_USER_ID {
				get;
				set;
		}
		
		public int USER_RAID_BOSS_ID {
				get;
				set;
		}
		
		public int IS_EVENT {
				get;
				set;
		}
		
		public int USE_STAMINA {
				get;
				set;
		}
		
		public int USER_CARD_CNT {
				get;
				set;
		}
		
		public int USER_COSTUME_CNT {
				get;
				set;
		}

		/// <summary>
		/// Copies the listed fields only. QUEST_SUB_ID is copied as well.
		/// </summary>
		public override void copy (object objParam)
		{
			// A null or wrongly typed source fails at the cast or at the first read, before any
			// assignment, so the target is left as it was.
			L_TEMP_PREPARE data = (L_TEMP_PREPARE)objParam;
			
			this.AREA_ID = data.AREA_ID;
			this.STAGE_ID = data.STAGE_ID;
			this.QUEST_ID = data.QUEST_ID;
			this.QUEST_SUB_ID = data.QUEST_SUB_ID;
			this.DECK_ID = data.DECK_ID;
			this.FRIEND_ID = data.FRIEND_ID;
			this.FIRST_USER_ID = data.FIRST_USER_ID;
			this.USER_RAID_BOSS_ID = data.USER_RAID_BOSS_ID;
			
			this.IS_EVENT = data.IS_EVENT;
			this.USE_STAMINA = data.USE_STAMINA;
			this.USER_CARD_CNT = data.USER_CARD_CNT;
			this.USER_COSTUME_CNT = data.USER_COSTUME_CNT;
		}
}
