/// <summary>
/// テーブル名 : L_TEMP_GP_GP獲得データ.
/// </summary>
public class L_TEMP_GP : DB_TableBase
{
		public L_TEMP_GP()
		{
				// ID here is a string and starts empty, while TYPE, GP and IS_GET start at -1, so
				// IS_GET on a fresh row is neither 0 nor 1.
				ID = string.Empty;
				TYPE = -1;
				GP = -1;
				IS_GET = -1;
		}

		public string ID {
				get;
				set;
		}

		public int TYPE {
				get;
				set;
		}

		public int GP {
				get;
				set;
		}

		public int IS_GET {
				get;
				set;
		}

		public override void copy (object objParam)
		{
			L_TEMP_GP data = (L_TEMP_GP)objParam;

			this.ID = data.ID;
			this.TYPE = data.TYPE;
			this.GP = data.GP;
			this.IS_GET = data.IS_GET;
		}
}
