/// <summary>
/// テーブル名 : L_TEMP_NOTE_教師データ.
/// </summary>
public class L_TEMP_NOTE : DB_TableBase
{
		public L_TEMP_NOTE()
		{
				ID = 0;
				// IS_GET starts at -1 while ID starts at 0; copy carries both across unchanged.
				IS_GET = -1;
		}

		public int ID {
				get;
				set;
		}

		public int IS_GET {
				get;
				set;
		}

		public override void copy (object objParam)
		{
			L_TEMP_NOTE data = (L_TEMP_NOTE)objParam;

			this.ID = data.ID;
			this.IS_GET = data.IS_GET;
		}
}
