/*
 * Holds one row of the U_GACHA_CARD_LOG table and converts it to and from JSON. ToString writes a
 * JSON object by hand, keyed by the FieldData column names. Parse and ParseList turn text into a
 * LitJson JsonData tree, then JsonExtensions.Create maps it onto this type or a list of it. Four
 * properties carry IsPrimary, one of them the INS_DATE text column.
 */
using System.Collections.Generic;
using BrireFen.WebApi;
using LitJson;

namespace BrireFen.WebApi {

	/// <summary>
	/// データベースのテーブル「U_GACHA_CARD_LOG」の構造と同様です。
	/// </summary>
	[Table("U_GACHA_CARD_LOG")]
	public class U_GACHA_CARD_LOG {

		/// <summary>
		/// Only the int properties get -1. PAYMENTID, INSDATE and UPDDATE stay null as the C#
		/// default, so ToString calls ToJson on null references for them.
		/// </summary>
		public U_GACHA_CARD_LOG() {
			ID = -1;
			GACHAID = -1;
			USERID = -1;
			GUILDID = -1;
			CARDID = -1;
			RARE = -1;
			ISNEW = -1;
			ENABLE = -1;
		}

		/// <summary>
		/// PAYMENTID comes third, between GACHAID and USERID, so arguments must follow this exact
		/// order. Misplaced int arguments would still compile.
		/// </summary>
		public U_GACHA_CARD_LOG(int iD, int gACHAID, string pAYMENTID, int uSERID, int gUILDID, int cARDID, int rARE, int iSNEW, int eNABLE, string iNSDATE, string uPDDATE) {
			ID = iD;
			GACHAID = gACHAID;
			PAYMENTID = pAYMENTID;
			USERID = uSERID;
			GUILDID = gUILDID;
			CARDID = cARDID;
			RARE = rARE;
			ISNEW = iSNEW;
			ENABLE = eNABLE;
			INSDATE = iNSDATE;
			UPDDATE = uPDDATE;
		}

		[FieldData("ID","INTEGER",IsPrimary=true)]public int ID { get; set; }
		[FieldData("GACHA_ID","INTEGER",IsPrimary=true)]public int GACHAID { get; set; }
		[FieldData("PAYMENT_ID","TEXT")]public string PAYMENTID { get; set; }
		[FieldData("USER_ID","INTEGER",IsPrimary=true)]public int USERID { get; set; }
		[FieldData("GUILD_ID","INTEGER")]public int GUILDID { get; set; }
		[FieldData("CARD_ID","INTEGER")]public int CARDID { get; set; }
		[FieldData("RARE","INTEGER")]public int RARE { get; set; }
		[FieldData("IS_NEW","INTEGER")]public int ISNEW { get; set; }
		[FieldData("ENABLE","INTEGER")]public int ENABLE { get; set; }
		/// <summary>
		/// INS_DATE is a TEXT column, yet it is flagged IsPrimary together with ID, GACHA_ID and
		/// USER_ID.
		/// </summary>
		[FieldData("INS_DATE","TEXT",IsPrimary=true)]public string INSDATE { get; set; }
		[FieldData("UPD_DATE","TEXT")]public string UPDDATE { get; set; }

		public override string ToString() {
			string[] items = new string[] {
				"\"ID\":" + this.ID.ToJson(),
				"\"GACHA_ID\":" + this.GACHAID.ToJson(),
				"\"PAYMENT_ID\":" + this.PAYMENTID.ToJson(),
				"\"USER_ID\":" + this.USERID.ToJson(),
				"\"GUILD_ID\":" + this.GUILDID.ToJson(),
				"\"CARD_ID\":" + this.CARDID.ToJson(),
				"\"RARE\":" + this.RARE.ToJson(),
				"\"IS_NEW\":" + this.ISNEW.ToJson(),
				"\"ENABLE\":" + this.ENABLE.ToJson(),
				"\"INS_DATE\":" + this.INSDATE.ToJson(),
				"\"UPD_DATE\":" + this.UPDDATE.ToJson()
			};
			// Eleven entries joined give ten commas. The key strings must stay in step with the
			// FieldData column names by hand.
			return "{" + string.Join(",", items) + "}";
		}

		public static U_GACHA_CARD_LOG Parse(string json) {
			// The typed null only selects the target type for Create.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (U_GACHA_CARD_LOG)null);
		}

		public static List<U_GACHA_CARD_LOG> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<U_GACHA_CARD_LOG>)null);
		}
	}
}
