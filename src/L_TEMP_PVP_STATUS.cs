/// <summary>
/// テーブル名 : L_TEMP_PVP_STATUS_BP教師データ.
/// </summary>
public class L_TEMP_PVP_STATUS : DB_TableBase
{
		/// <summary>
		/// Fields start at 0 or empty. WINNING_STREAK and WINNING_STREAK_MAX are not assigned here,
		/// so they start at 0 as the int default.
		/// </summary>
		public L_TEMP_PVP_STATUS()
		{
				ID = 0;
				PLAYER_ID = 0;
				DECK_ID = 0;
				IS_PLAYING = 0;
				IS_EDIT = 0;
				IS_HOLDING = 0;
				ERR_MESSAGE = string.Empty;
				WIN_COUNT = 0;
				LOSE_COUNT = 0;
				BP_COUNT = 0;
				BP_HEAL_TIME = string.Empty;
				RECOVERY_ERROR = 0;
		}

		public int ID {
				get;
				set;
		}

		public int PLAYER_ID {
				get;
				set;
		}
		public int DECK_ID {
				get;
				set;
		}
		public int IS_PLAYING {
				get;
				set;
		}
		public int IS_EDIT {
				get;
				set;
		}
		public int IS_HOLDING {
				get;
				set;
		}
		/// <summary>
		/// ERR_MESSAGE starts empty and is carried as given; this class never inspects it.
		/// </summary>
		public string ERR_MESSAGE {
				get;
				set;
		}
		public int WIN_COUNT {
				get;
				set;
		}
		public int LOSE_COUNT {
				get;
				set;
		}
		/// <summary>
		/// No code here ties WINNING_STREAK to WINNING_STREAK_MAX; keeping the maximum at or above
		/// the current streak is left to the writers.
		/// </summary>
		public int WINNING_STREAK {
				get;
				set;
		}
		public int WINNING_STREAK_MAX {
				get;
				set;
		}
		public int BP_COUNT {
				get;
				set;
		}
		/// <summary>
		/// BP_HEAL_TIME is a string that starts empty and is not parsed in this class, so its
		/// format is set only by the code that writes it.
		/// </summary>
		public string BP_HEAL_TIME {
				get;
				set;
		}
		public int RECOVERY_ERROR {
				get;
				set;
		}

		/// <summary>
		/// Copies every field listed below from the source.
		/// </summary>
		public override void copy (object objParam)
		{
			// Assignments follow declaration order. A null source throws on the first read, before
			// any write, leaving this row unchanged.
			L_TEMP_PVP_STATUS data = (L_TEMP_PVP_STATUS)objParam;

			this.ID = data.ID;
			this.PLAYER_ID = data.PLAYER_ID;
			this.DECK_ID = data.DECK_ID;
			this.IS_PLAYING = data.IS_PLAYING;
			this.IS_EDIT = data.IS_EDIT;
			this.IS_HOLDING = data.IS_HOLDING;
			this.ERR_MESSAGE = data.ERR_MESSAGE;
			this.WIN_COUNT = data.WIN_COUNT;
			this.LOSE_COUNT = data.LOSE_COUNT;
			this.WINNING_STREAK = data.WINNING_STREAK;
			this.WINNING_STREAK_MAX = data.WINNING_STREAK_MAX;
			this.BP_COUNT = data.BP_COUNT;
			this.BP_HEAL_TIME = data.BP_HEAL_TIME;
			this.RECOVERY_ERROR = data.RECOVERY_ERROR;
		}
}
