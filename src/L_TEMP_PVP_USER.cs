/// <summary>
/// テーブル名 : L_TEMP_PVP_USER_変更アバター教師データ.
/// </summary>
public class L_TEMP_PVP_USER : DB_TableBase
{
		/// <summary>
		/// Every field starts at 0. CHARACTER_ID is an int here, and the row has part IDs only,
		/// with no asset name, path or SP type fields.
		/// </summary>
		public L_TEMP_PVP_USER()
		{
				PLAYER_ID = 0;
				TEAM_ID = 0;
				CHARACTER_ID = 0;
				HAIR_ID = 0;
				CLOTHE_ID = 0;
				LEFT_ID = 0;
				RIGHT_ID = 0;
		}

		public int PLAYER_ID {
				get;
				set;
		}

		public int TEAM_ID {
				get;
				set;
		}

		public int CHARACTER_ID {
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

		/// <summary>
		/// Leaves all seven fields equal to the source's. A null source throws on the first read,
		/// before any write.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_PVP_USER data = (L_TEMP_PVP_USER)objParam;
			
			this.PLAYER_ID = data.PLAYER_ID;
			this.TEAM_ID = data.TEAM_ID;
			this.CHARACTER_ID = data.CHARACTER_ID;
			this.TEAM_ID = data.TEAM_ID;
			this.HAIR_ID = data.HAIR_ID;
			this.CLOTHE_ID = data.CLOTHE_ID;
			this.LEFT_ID = data.LEFT_ID;
			this.RIGHT_ID = data.RIGHT_ID;
		}
}
