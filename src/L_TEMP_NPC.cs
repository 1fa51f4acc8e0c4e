/// <summary>
/// テーブル名 : L_TEMP_NPC_絵カード.
/// </summary>
public class L_TEMP_NPC : DB_TableBase
{
		/// <summary>
		/// IS_TALK is not assigned here, so it starts at the int default of 0, the same value set
		/// for ID and TALK_ID.
		/// </summary>
		public L_TEMP_NPC()
		{
				ID = 0;
				TALK_ID = 0;
				ASSET_PATH = string.Empty;
				ASSET_NAME = string.Empty;
		}

		public int ID {
				get;
				set;
		}

		public int TALK_ID {
				get;
				set;
		}

		public string ASSET_PATH {
				get;
				set;
		}

		public string ASSET_NAME {
				get;
				set;
		}

		/// <summary>
		/// A value other than 0 must be set explicitly after construction; copy carries it over
		/// like the other four fields.
		/// </summary>
		public int IS_TALK {
				get;
				set;
		}

		/// <summary>
		/// Takes the fields listed below from the source.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_NPC data = (L_TEMP_NPC)objParam;

			this.ID = data.ID;
			this.TALK_ID = data.TALK_ID;
			this.ASSET_PATH = data.ASSET_PATH;
			this.ASSET_NAME = data.ASSET_NAME;
			this.IS_TALK = data.IS_TALK;
		}
}
