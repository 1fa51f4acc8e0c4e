/// 
/// M_QUEST.cs
/// クエストデータ
/// 
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BrireFen.WebApi
{
	#region データ構造

	/// <summary>
	/// Holds one quest row of M_QUEST and converts it to and from JSON. AREA_ID, STAGE_ID and
	/// QUEST_ID are all marked primary, so a quest is identified by the three together rather than
	/// by QUEST_ID alone. The other columns give the STM_USE value and a REWARD_ID. They also hold
	/// gold and silver coin minimum and maximum pairs with a gold coin rate, NOTE_APPEAR and
	/// TREASURE_APPEAR rates, a comment, and a resource image path and file name. ToString writes
	/// all sixteen columns under their FieldData names, and Parse and ParseList read them back
	/// through LitJson.
	/// </summary>
	[Table("M_QUEST")]
	/// <summary>
	/// M_QUESTデータモデル.
	/// </summary> 
	public class M_QUEST
	{
		#region データ

		/// <summary>
		/// デフォルトコンストラクタ.
		/// </summary>
		public M_QUEST()
		{
			// The twelve integer columns start at -1, so a default quest has -1 for every coin
			// minimum, maximum and rate. NAME, COMMENT and the two image strings stay null.
			this.AREAID = -1;
			this.STAGEID = -1;
			this.QUESTID = -1;
			this.STMUSE = -1;
			this.REWARDID = -1;
			this.GOLDCOINRATE = -1;
			this.GOLDCOINMIN = -1;
			this.GOLDCOINMAX = -1;
			this.SILVERCOINMIN = -1;
			this.SILVERCOINMAX = -1;
			this.NOTEAPPEAR = -1;
			this.TREASUREAPPEAR = -1;
		}
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public M_QUEST(
		     int AREAID,
		     int STAGEID,
		     int QUESTID,
		     int STMUSE,
		     string NAME,
		     int REWARDID,
		     int GOLDCOINRATE,
		     int GOLDCOINMIN,
		     int GOLDCOINMAX,
		     int SILVERCOINMIN,
		     int SILVERCOINMAX,
		     int NOTEAPPEAR,
		     int TREASUREAPPEAR,
		     string COMMENT,
		     string RESOURCESIMGPATH,
		     string RESOURCESIMGFILENAME)
		{
			// Arguments are stored unchecked, so nothing here requires GOLDCOINMIN to be at most
			// GOLDCOINMAX, or SILVERCOINMIN at most SILVERCOINMAX. For example, a minimum of 5 and
			// a maximum of 3 are kept as given.
			this.AREAID = AREAID;
			this.STAGEID = STAGEID;
			this.QUESTID = QUESTID;
			this.STMUSE = STMUSE;
			this.NAME = NAME;
			this.REWARDID = REWARDID;
			this.GOLDCOINRATE = GOLDCOINRATE;
			this.GOLDCOINMIN = GOLDCOINMIN;
			this.GOLDCOINMAX = GOLDCOINMAX;
			this.SILVERCOINMIN = SILVERCOINMIN;
			this.SILVERCOINMAX = SILVERCOINMAX;
			this.NOTEAPPEAR = NOTEAPPEAR;
			this.TREASUREAPPEAR = TREASUREAPPEAR;
			this.COMMENT = COMMENT;
			this.RESOURCESIMGPATH = RESOURCESIMGPATH;
			this.RESOURCESIMGFILENAME = RESOURCESIMGFILENAME;
		}
		/// <summary>
		/// エリア.
		/// </summary>
		[FieldData("AREA_ID", "INTEGER", IsPrimary = true)]
		public int AREAID { get; set; }

		/// <summary>
		/// ステージ.
		/// </summary>
		[FieldData("STAGE_ID", "INTEGER", IsPrimary = true)]
		public int STAGEID { get; set; }

		/// <summary>
		/// クエストID.
		/// </summary>
		[FieldData("QUEST_ID", "INTEGER", IsPrimary = true)]
		public int QUESTID { get; set; }

		/// <summary>
		/// STM消費量.
		/// </summary>
		[FieldData("STM_USE", "INTEGER")]
		public int STMUSE { get; set; }

		/// <summary>
		/// クエスト名.
		/// </summary>
		[FieldData("NAME", "TEXT")]
		public string NAME { get; set; }

		/// <summary>
		/// 報酬ID.
		/// </summary>
		[FieldData("REWARD_ID", "INTEGER")]
		public int REWARDID { get; set; }

		/// <summary>
		/// 金コイン率.
		/// </summary>
		[FieldData("GOLD_COIN_RATE", "INTEGER")]
		public int GOLDCOINRATE { get; set; }

		/// <summary>
		/// 金コイン最小数.
		/// </summary>
		[FieldData("GOLD_COIN_MIN", "INTEGER")]
		public int GOLDCOINMIN { get; set; }

		/// <summary>
		/// 金コイン最大数.
		/// </summary>
		[FieldData("GOLD_COIN_MAX", "INTEGER")]
		public int GOLDCOINMAX { get; set; }

		/// <summary>
		/// 銀コイン最小数.
		/// </summary>
		[FieldData("SILVER_COIN_MIN", "INTEGER")]
		public int SILVERCOINMIN { get; set; }

		/// <summary>
		/// 銀コイン最大数.
		/// </summary>
		[FieldData("SILVER_COIN_MAX", "INTEGER")]
		public int SILVERCOINMAX { get; set; }

		/// <summary>
		/// 手帳出演率.
		/// </summary>
		[FieldData("NOTE_APPEAR", "INTEGER")]
		public int NOTEAPPEAR { get; set; }

		/// <summary>
		/// お宝出演率.
		/// </summary>
		[FieldData("TREASURE_APPEAR", "INTEGER")]
		public int TREASUREAPPEAR { get; set; }

		/// <summary>
		/// コメント.
		/// </summary>
		[FieldData("COMMENT", "TEXT")]
		public string COMMENT { get; set; }

		/// <summary>
		/// リソース画像パス.
		/// </summary>
		[FieldData("RESOURCES_IMG_PATH", "TEXT")]
		public string RESOURCESIMGPATH { get; set; }

		/// <summary>
		/// リソース画像ファイル名.
		/// </summary>
		[FieldData("RESOURCES_IMG_FILE_NAME", "TEXT")]
		public string RESOURCESIMGFILENAME { get; set; }

		#endregion

		#region Json変換
		public override string ToString()
		{
			// Sixteen slots, one per column in declaration order, with the three key columns first
			// at indices 0 to 2.
			string[] buffer = new string[16];
			buffer[0] = "\"AREA_ID\":" + this.AREAID.ToJson();
			buffer[1] = "\"STAGE_ID\":" + this.STAGEID.ToJson();
			buffer[2] = "\"QUEST_ID\":" + this.QUESTID.ToJson();
			buffer[3] = "\"STM_USE\":" + this.STMUSE.ToJson();
			buffer[4] = "\"NAME\":" + this.NAME.ToJson();
			buffer[5] = "\"REWARD_ID\":" + this.REWARDID.ToJson();
			buffer[6] = "\"GOLD_COIN_RATE\":" + this.GOLDCOINRATE.ToJson();
			buffer[7] = "\"GOLD_COIN_MIN\":" + this.GOLDCOINMIN.ToJson();
			buffer[8] = "\"GOLD_COIN_MAX\":" + this.GOLDCOINMAX.ToJson();
			buffer[9] = "\"SILVER_COIN_MIN\":" + this.SILVERCOINMIN.ToJson();
			buffer[10] = "\"SILVER_COIN_MAX\":" + this.SILVERCOINMAX.ToJson();
			buffer[11] = "\"NOTE_APPEAR\":" + this.NOTEAPPEAR.ToJson();
			buffer[12] = "\"TREASURE_APPEAR\":" + this.TREASUREAPPEAR.ToJson();
			buffer[13] = "\"COMMENT\":" + this.COMMENT.ToJson();
			buffer[14] = "\"RESOURCES_IMG_PATH\":" + this.RESOURCESIMGPATH.ToJson();
			// The last index, 15, must stay one below the array size. A seventeenth column needs
			// both a new slot and a larger array.
			buffer[15] = "\"RESOURCES_IMG_FILE_NAME\":" + this.RESOURCESIMGFILENAME.ToJson();

			// Joins the sixteen pairs with commas inside braces into one JSON object.
			return "{" + string.Join(",", buffer) + "}";
		}
		/// <summary>
		/// Parses with JsonMapper.ToObject and converts the JsonData with Create into one quest.
		/// </summary>
		public static M_QUEST Parse(string json)
		{
			return JsonMapper.ToObject(json).Create<M_QUEST>();
		}
		/// <summary>
		/// Expects a JSON array and yields one M_QUEST per element.
		/// </summary>
		public static List<M_QUEST> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<M_QUEST>>();
		}
		#endregion
	}

	#endregion
}
