/// 
/// M_REWARD_DATE_CHANGE.cs
/// 報酬データ
/// 
using System.Collections.Generic;
using LitJson;
using UnityEngine;
namespace BrireFen.WebApi
{
	#region データ構造

	/// <summary>
	/// Holds one row of M_REWARD_DATE_CHANGE, keyed by the integer ID, and converts it to and from
	/// JSON. Each row pairs a TARGET_REWARD_ID with a CHANGE_REWARD_ID over a window from
	/// START_DATE to END_DATE. Both reward IDs and both dates are text columns, so this class
	/// stores and writes them as strings without parsing them. ToString emits the five columns
	/// under their column names, and Parse and ParseList go back through LitJson.
	/// </summary>
	[Table("M_REWARD_DATE_CHANGE")]
	/// <summary>
	/// M_REWARD_DATE_CHANGEデータクラス.
	/// </summary> 
	public class M_REWARD_DATE_CHANGE
	{
		#region データ

		/// <summary>
		/// デフォルトコンストラクタ.
		/// </summary>
		public M_REWARD_DATE_CHANGE()
		{
			// Only ID is an integer and gets -1; the two reward IDs and the two dates stay null.
			this.ID = -1;
		}
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public M_REWARD_DATE_CHANGE(
		  int ID,
		  string TARGETREWARDID,
		  string CHANGEREWARDID,
		  string STARTDATE,
		  string ENDDATE)
		{
			this.ID = ID;
			this.TARGETREWARDID = TARGETREWARDID;
			this.CHANGEREWARDID = CHANGEREWARDID;
			this.STARTDATE = STARTDATE;
			this.ENDDATE = ENDDATE;
		}
		/// <summary>
		/// primary key.
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }

		/// <summary>
		/// 報酬ID.
		/// </summary>
		[FieldData("TARGET_REWARD_ID", "TEXT")]
		public string TARGETREWARDID { get; set; }

		/// <summary>
		/// 変更後報酬ID.
		/// </summary>
		[FieldData("CHANGE_REWARD_ID", "TEXT")]
		public string CHANGEREWARDID { get; set; }

		/// <summary>
		/// 開始日時.
		/// </summary>
		[FieldData("START_DATE", "TEXT")]
		public string STARTDATE { get; set; }

		/// <summary>
		/// 終了日時.
		/// </summary>
		[FieldData("END_DATE", "TEXT")]
		public string ENDDATE { get; set; }

		#endregion

		#region Json変換
		public override string ToString()
		{
			string[] buffer = new string[5];
			buffer[0] = "\"ID\":" + this.ID.ToJson();
			// The reward IDs go out as the strings they were stored as, whereas M_REWARD keeps
			// REWARD_ID as an integer column.
			buffer[1] = "\"TARGET_REWARD_ID\":" + this.TARGETREWARDID.ToJson();
			buffer[2] = "\"CHANGE_REWARD_ID\":" + this.CHANGEREWARDID.ToJson();
			buffer[3] = "\"START_DATE\":" + this.STARTDATE.ToJson();
			buffer[4] = "\"END_DATE\":" + this.ENDDATE.ToJson();

			return "{" + string.Join(",", buffer) + "}";
		}
		public static M_REWARD_DATE_CHANGE Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<M_REWARD_DATE_CHANGE>();
		}
		public static List<M_REWARD_DATE_CHANGE> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<M_REWARD_DATE_CHANGE>>();
		}
		#endregion
	}

	#endregion
}
