/// <summary>
/// テーブル名 : L_TEMP_RECOVERY_BP教師データ.
/// </summary>
public class L_TEMP_RECOVERY : DB_TableBase
{
		/// <summary>
		/// Every numeric field starts at -1 and both asset strings start empty.
		/// </summary>
		public L_TEMP_RECOVERY()
		{
				RECOVERY_ID = -1;
				RECOVERY_VALUE = -1;
				RECOVERY_VALUE_TYPE = -1;
				RECOVERY_TYPE = -1;
				ASSET_NAME = string.Empty;
				ASSET_PATH = string.Empty;
		}

		public int RECOVERY_ID {
				get;
				set;
		}

		public int RECOVERY_VALUE {
				get;
				set;
		}

		/// <summary>
		/// RECOVERY_VALUE_TYPE is stored beside RECOVERY_VALUE without being interpreted here; how
		/// the type applies to the value is up to the reader.
		/// </summary>
		public int RECOVERY_VALUE_TYPE {
				get;
				set;
		}

		public int RECOVERY_TYPE {
				get;
				set;
		}

		public string ASSET_NAME {
				get;
				set;
		}

		public string ASSET_PATH {
				get;
				set;
		}


		/// <summary>
		/// Copies all six fields. A source of another class throws InvalidCastException at the
		/// cast, before any field changes.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_RECOVERY data = (L_TEMP_RECOVERY)objParam;

			this.RECOVERY_ID = data.RECOVERY_ID;
			this.RECOVERY_VALUE = data.RECOVERY_VALUE;
			this.RECOVERY_VALUE_TYPE = data.RECOVERY_VALUE_TYPE;
			this.RECOVERY_TYPE = data.RECOVERY_TYPE;
			this.ASSET_NAME = data.ASSET_NAME;
			this.ASSET_PATH = data.ASSET_PATH;
		}
}
