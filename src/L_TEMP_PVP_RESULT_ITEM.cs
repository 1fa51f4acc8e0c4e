/// <summary>
/// テーブル名 : L_TEMP_PVP_RESULT_ITEM_BP教師データ.
/// </summary>
public class L_TEMP_PVP_RESULT_ITEM : DB_TableBase
{
		/// <summary>
		/// ITEM_TYPE and ITEM_COUNT start at -1 and the text fields start empty, so a row that was
		/// never assigned reads -1, which differs from an assigned count of 0.
		/// </summary>
		public L_TEMP_PVP_RESULT_ITEM()
		{
				ITEM_TYPE = -1;
				ITEM_NAME = string.Empty;
				ITEM_COUNT = -1;
				ITEM_SPRITE_NAME = string.Empty;
				ITEM_ASSET_NAME = string.Empty;
				ITEM_ASSET_PATH = string.Empty;
		}

		public int ITEM_TYPE {
				get;
				set;
		}

		public string ITEM_NAME {
				get;
				set;
		}

		public int ITEM_COUNT {
				get;
				set;
		}

		/// <summary>
		/// ITEM_SPRITE_NAME is stored separately from the asset name and path; each of the three is
		/// set and copied on its own.
		/// </summary>
		public string ITEM_SPRITE_NAME {
				get;
				set;
		}

		public string ITEM_ASSET_NAME {
				get;
				set;
		}

		public string ITEM_ASSET_PATH {
				get;
				set;
		}


		/// <summary>
		/// Copies all six fields, strings by reference. A source of another type throws
		/// InvalidCastException at the cast.
		/// </summary>
		public override void copy (object objParam)
		{
			L_TEMP_PVP_RESULT_ITEM data = (L_TEMP_PVP_RESULT_ITEM)objParam;
			
			this.ITEM_TYPE = data.ITEM_TYPE;
			this.ITEM_NAME = data.ITEM_NAME;
			this.ITEM_COUNT = data.ITEM_COUNT;
			this.ITEM_SPRITE_NAME = data.ITEM_SPRITE_NAME;
			this.ITEM_ASSET_NAME = data.ITEM_ASSET_NAME;
			this.ITEM_ASSET_PATH = data.ITEM_ASSET_PATH;
		}
}
