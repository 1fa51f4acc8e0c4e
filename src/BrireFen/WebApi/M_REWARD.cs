/// 
/// M_REWARD.cs
/// 
/// 報酬データ
/// 
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BrireFen.WebApi
{
	#region データ構造

	/// <summary>
	/// Holds one row of M_REWARD, an integer-only table keyed by ID, and converts it to and from
	/// JSON. REWARD_ID is not marked primary, so the key does not stop several rows from sharing
	/// one REWARD_ID. Each such row carries its own ITEM_TYPE, ITEM_NUM and ITEM_ID. ToString
	/// writes the five columns under their column names, and Parse and ParseList read them back
	/// through LitJson.
	/// </summary>
	[Table("M_REWARD")]
	/// <summary>
	/// M_REWARDデータクラス.
	/// </summary> 
	public class M_REWARD
	{
		#region データ

		/// <summary>
		/// デフォルトコンストラクタ.
		/// </summary>
		public M_REWARD()
		{
			// All five columns are integers and all start at -1, so no field of a default row is
			// left at zero.
			this.ID = -1;
			this.REWARDID = -1;
			this.ITEMTYPE = -1;
			this.ITEMNUM = -1;
			this.ITEMID = -1;
		}
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public M_REWARD(
		  int ID,
		  int REWARDID,
		  int ITEMTYPE,
		  int ITEMNUM,
		  int ITEMID)
		{
			this.ID = ID;
			this.REWARDID = REWARDID;
			this.ITEMTYPE = ITEMTYPE;
			this.ITEMNUM = ITEMNUM;
			this.ITEMID = ITEMID;
		}
		/// <summary>
		/// primary key.
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }

		/// <summary>
		/// 報酬ID.
		/// </summary>
		[FieldData("REWARD_ID", "INTEGER")]
		public int REWARDID { get; set; }

		/// <summary>
		/// アイテム種別.
		/// </summary>
		[FieldData("ITEM_TYPE", "INTEGER")]
		public int ITEMTYPE { get; set; }

		/// <summary>
		/// 個数.
		/// </summary>
		[FieldData("ITEM_NUM", "INTEGER")]
		public int ITEMNUM { get; set; }

		/// <summary>
		/// アイテムID.
		/// </summary>
		[FieldData("ITEM_ID", "INTEGER")]
		public int ITEMID { get; set; }

		#endregion

		#region Json変換
		public override string ToString()
		{
			// Five slots matching the five columns, so the size must change whenever the column
			// list does.
			string[] buffer = new string[5];
			buffer[0] = "\"ID\":" + this.ID.ToJson();
			buffer[1] = "\"REWARD_ID\":" + this.REWARDID.ToJson();
			buffer[2] = "\"ITEM_TYPE\":" + this.ITEMTYPE.ToJson();
			buffer[3] = "\"ITEM_NUM\":" + this.ITEMNUM.ToJson();
			buffer[4] = "\"ITEM_ID\":" + this.ITEMID.ToJson();

			return "{" + string.Join(",", buffer) + "}";
		}
		public static M_REWARD Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<M_REWARD>();
		}
		public static List<M_REWARD> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<M_REWARD>>();
		}
		#endregion
	}

	#endregion
}
