/// <summary>
/// テーブル名 : L_TEMP_GOAL_目標データ.
/// </summary>
public class L_TEMP_GOAL : DB_TableBase
{
		/// <summary>
		/// A new goal row holds 0 in ID, TALK_ID and IS_TALK and empty asset strings.
		/// </summary>
		public L_TEMP_GOAL()
		{
				ID = 0;
				TALK_ID = 0;
				GOAL_ASSET_PATH = string.Empty;
				GOAL_ASSET_NAME = string.Empty;
				IS_TALK = 0;
		}

		public int ID {
				get;
				set;
		}

		public int TALK_ID {
				get;
				set;
		}

		public string GOAL_ASSET_PATH {
				get;
				set;
		}

		public string GOAL_ASSET_NAME {
				get;
				set;
		}

		public int IS_TALK {
				get;
				set;
		}

		/// <summary>
		/// Copies all five fields. A null source throws NullReferenceException on the first read
		/// after the cast, leaving this row unchanged.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_GOAL data = (L_TEMP_GOAL)objParam;

			this.ID = data.ID;
			this.TALK_ID = data.TALK_ID;
			this.GOAL_ASSET_PATH = data.GOAL_ASSET_PATH;
			this.GOAL_ASSET_NAME = data.GOAL_ASSET_NAME;
			this.IS_TALK= data.IS_TALK;
		}
}
