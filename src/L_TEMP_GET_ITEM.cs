/// <summary>
/// テーブル名 : L_TEMP_GET_ITEM_教師データ.
/// </summary>
public class L_TEMP_GET_ITEM : DB_TableBase
{
		public L_TEMP_GET_ITEM()
		{
				ID = 0;
				TYPE = 0;
				VALUE = 0;
				ITEM_ID = 0;
				ITEM_RANK = 0;
		}

		/// <summary>
		/// Fills all five fields from the arguments in the order id, type, value, item_id,
		/// item_rank. Because every parameter is an int, two swapped arguments still compile and
		/// are stored silently.
		/// </summary>
		public L_TEMP_GET_ITEM(int id,int type, int value, int item_id, int item_rank)
		{
				ID = id;
				TYPE = type;
				VALUE = value;
				ITEM_ID = item_id;
				ITEM_RANK = item_rank;
		}

		public int ID {
				get;
				set;
		}

		public int TYPE {
				get;
				set;
		}

		public int VALUE {
				get;
				set;
		}

		public int ITEM_ID {
				get;
				set;
		}

		public int ITEM_RANK {
				get;
				set;
		}

		/// <summary>
		/// Overwrites all five fields; a source of another type throws InvalidCastException at the
		/// cast, before any field changes.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_GET_ITEM data = (L_TEMP_GET_ITEM)objParam;

			this.ID = data.ID;
			this.TYPE = data.TYPE;
			this.VALUE = data.VALUE;
			this.ITEM_ID = data.ITEM_ID;
			this.ITEM_RANK = data.ITEM_RANK;
		}
}
