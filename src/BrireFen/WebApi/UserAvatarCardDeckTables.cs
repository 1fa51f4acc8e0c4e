/*
 * Maps rows of several per-user tables, all named with a U_ prefix, onto plain C# classes, one
 * class per table named by its Table attribute. Each property carries a FieldData attribute giving
 * its column name and a SQL-style type, and those same column names become the keys when ToString
 * writes a row out. Every class follows one shape: a default constructor that sets each int
 * property to -1, a positional constructor taking every column, a ToString that builds JSON object
 * text, and static Parse and ParseList methods. Parse and ParseList read JSON through LitJson's
 * JsonMapper.ToObject and then call Create on the result. No class has static fields or shared
 * state, so instances can be built either way and in any order.
 */
using UnityEngine;

namespace BrireFen.WebApi
{
	/// <summary>
	/// U_AVATAR marks only ID as primary, unlike several later tables that mark a multi-column key.
	/// </summary>
	[Table("U_AVATAR")]
	public class U_AVATAR
	{
		/// <summary>
		/// Every int property starts at -1, so a column that is never assigned reads -1 instead of
		/// the int default 0. The two date strings are not touched here and stay null.
		/// </summary>
		public U_AVATAR() {
			ID	= -1;
			USERID	= -1;
			AVATARID	= -1;
			HAIRID	= -1;
			CLOTHEID	= -1;
			LEFTID	= -1;
			RIGHTID	= -1;
			ISACTIVE	= -1;
			AVATARCOSTS	= -1;
			ENABLE	= -1;
		}
		/// <summary>
		/// Arguments follow the property declaration order: ten ints, then INS_DATE and UPD_DATE.
		/// Because almost every parameter is an int, swapping two of them still compiles and
		/// quietly stores values under the wrong columns.
		/// </summary>
		public U_AVATAR( int iD, int uSERID, int aVATARID, int hAIRID, int cLOTHEID, int lEFTID, int rIGHTID, int iSACTIVE, int aVATARCOSTS, int eNABLE, string iNSDATE, string uPDDATE ) {
			ID 			= iD;
			USERID 			= uSERID;
			AVATARID 			= aVATARID;
			HAIRID 			= hAIRID;
			CLOTHEID 			= cLOTHEID;
			LEFTID 			= lEFTID;
			RIGHTID 			= rIGHTID;
			ISACTIVE 			= iSACTIVE;
			AVATARCOSTS 			= aVATARCOSTS;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
		}

		/// <summary>
		/// The first FieldData argument is the column name and the second its declared type. The
		/// column name can differ from the property name, for example USER_ID for USERID.
		/// IsPrimary=true marks the column as part of the key.
		/// </summary>
		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER")]
		public int USERID { get; set; }
		[FieldData("AVATAR_ID", "INTEGER")]
		public int AVATARID { get; set; }
		[FieldData("HAIR_ID", "INTEGER")]
		public int HAIRID { get; set; }
		[FieldData("CLOTHE_ID", "INTEGER")]
		public int CLOTHEID { get; set; }
		[FieldData("LEFT_ID", "INTEGER")]
		public int LEFTID { get; set; }
		[FieldData("RIGHT_ID", "INTEGER")]
		public int RIGHTID { get; set; }
		[FieldData("IS_ACTIVE", "INTEGER")]
		public int ISACTIVE { get; set; }
		[FieldData("AVATAR_COSTS", "INTEGER")]
		public int AVATARCOSTS { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

		/// <summary>
		/// Builds one "\"KEY\":value" piece per column, in declaration order, and each value comes
		/// from the ToJson extension. The keys are the FieldData column names, so the output says
		/// AVATAR_ID, not AVATARID.
		/// </summary>
		public override string ToString() {
			// The comma after the last element is legal in a C# array initializer and adds no
			// extra element, so no empty piece or stray comma reaches the joined text.
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"AVATAR_ID\":" + AVATARID.ToJson(),
				"\"HAIR_ID\":" + HAIRID.ToJson(),
				"\"CLOTHE_ID\":" + CLOTHEID.ToJson(),
				"\"LEFT_ID\":" + LEFTID.ToJson(),
				"\"RIGHT_ID\":" + RIGHTID.ToJson(),
				"\"IS_ACTIVE\":" + ISACTIVE.ToJson(),
				"\"AVATAR_COSTS\":" + AVATARCOSTS.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
			};
			// Joining with "," and wrapping the result in braces gives one flat object; for
			// example, pieces a, b and c become "{a,b,c}". A property added to the class must also
			// get a piece in the array above, or it never appears in this text.
			return "{" + string.Join(",", contents) + "}";
		}
		/// <summary>
		/// First parses the text into a LitJson JsonData tree, then passes that tree to the Create
		/// extension to build the row object.
		/// </summary>
		public static U_AVATAR Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_AVATAR>();
		}
		/// <summary>
		/// Takes the same two steps as Parse, but asks Create for a List of rows, so the text is
		/// expected to hold a JSON array of row objects.
		/// </summary>
		public static System.Collections.Generic.List<U_AVATAR> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_AVATAR>>();
		}
	}

	/// <summary>
	/// U_AVATAR_BOOK marks both ID and USER_ID as primary, so its key spans two columns.
	/// </summary>
	[Table("U_AVATAR_BOOK")]
	public class U_AVATAR_BOOK
	{
		/// <summary>
		/// Only the five int properties get -1; INSDATE and UPDDATE remain null until they are set.
		/// </summary>
		public U_AVATAR_BOOK() {
			ID	= -1;
			USERID	= -1;
			AVATARITEMID	= -1;
			ISMAXRANK	= -1;
			ENABLE	= -1;
		}
		/// <summary>
		/// Positional order is ID, USER_ID, AVATAR_ITEM_ID, IS_MAX_RANK and ENABLE, followed by the
		/// two date strings.
		/// </summary>
		public U_AVATAR_BOOK( int iD, int uSERID, int aVATARITEMID, int iSMAXRANK, int eNABLE, string iNSDATE, string uPDDATE ) {
			ID 			= iD;
			USERID 			= uSERID;
			AVATARITEMID 			= aVATARITEMID;
			ISMAXRANK 			= iSMAXRANK;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
		}

		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER", IsPrimary=true)]
		public int USERID { get; set; }
		[FieldData("AVATAR_ITEM_ID", "INTEGER")]
		public int AVATARITEMID { get; set; }
		[FieldData("IS_MAX_RANK", "INTEGER")]
		public int ISMAXRANK { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

		/// <summary>
		/// Emits seven pieces, one for each of the seven properties, each keyed by its column name.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"AVATAR_ITEM_ID\":" + AVATARITEMID.ToJson(),
				"\"IS_MAX_RANK\":" + ISMAXRANK.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_AVATAR_BOOK Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_AVATAR_BOOK>();
		}
		public static System.Collections.Generic.List<U_AVATAR_BOOK> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_AVATAR_BOOK>>();
		}
	}

	/// <summary>
	/// U_AVATAR_ITEM marks only ID as primary, even though it also carries USER_ID and
	/// AVATAR_ITEM_ID.
	/// </summary>
	[Table("U_AVATAR_ITEM")]
	public class U_AVATAR_ITEM
	{
		/// <summary>
		/// Sets nine int properties to -1 and leaves the date strings null.
		/// </summary>
		public U_AVATAR_ITEM() {
			ID	= -1;
			USERID	= -1;
			AVATARITEMID	= -1;
			TARGETSETID	= -1;
			STATUS	= -1;
			RANK	= -1;
			FAVORITE	= -1;
			ITEMCOST	= -1;
			ENABLE	= -1;
		}
		/// <summary>
		/// Takes eleven arguments: nine ints in declaration order from ID to ENABLE, then INSDATE
		/// and UPDDATE.
		/// </summary>
		public U_AVATAR_ITEM( int iD, int uSERID, int aVATARITEMID, int tARGETSETID, int sTATUS, int rANK, int fAVORITE, int iTEMCOST, int eNABLE, string iNSDATE, string uPDDATE ) {
			ID 			= iD;
			USERID 			= uSERID;
			AVATARITEMID 			= aVATARITEMID;
			TARGETSETID 			= tARGETSETID;
			STATUS 			= sTATUS;
			RANK 			= rANK;
			FAVORITE 			= fAVORITE;
			ITEMCOST 			= iTEMCOST;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
		}

		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER")]
		public int USERID { get; set; }
		[FieldData("AVATAR_ITEM_ID", "INTEGER")]
		public int AVATARITEMID { get; set; }
		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }
		[FieldData("STATUS", "INTEGER")]
		public int STATUS { get; set; }
		[FieldData("RANK", "INTEGER")]
		public int RANK { get; set; }
		[FieldData("FAVORITE", "INTEGER")]
		public int FAVORITE { get; set; }
		[FieldData("ITEM_COST", "INTEGER")]
		public int ITEMCOST { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

		/// <summary>
		/// The keys follow the property order, so two rows with equal values always produce
		/// identical text.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"AVATAR_ITEM_ID\":" + AVATARITEMID.ToJson(),
				"\"TARGET_SET_ID\":" + TARGETSETID.ToJson(),
				"\"STATUS\":" + STATUS.ToJson(),
				"\"RANK\":" + RANK.ToJson(),
				"\"FAVORITE\":" + FAVORITE.ToJson(),
				"\"ITEM_COST\":" + ITEMCOST.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_AVATAR_ITEM Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_AVATAR_ITEM>();
		}
		public static System.Collections.Generic.List<U_AVATAR_ITEM> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_AVATAR_ITEM>>();
		}
	}

	/// <summary>
	/// U_AVATAR_MATERIAL marks three columns as primary: ID, USER_ID and MATERIAL_ID.
	/// </summary>
	[Table("U_AVATAR_MATERIAL")]
	public class U_AVATAR_MATERIAL
	{
		/// <summary>
		/// The four key and count ints and ENABLE start at -1, so a default row shows a
		/// MATERIAL_CNT of -1, not 0. The date strings stay null.
		/// </summary>
		public U_AVATAR_MATERIAL() {
			ID	= -1;
			USERID	= -1;
			MATERIALID	= -1;
			MATERIALCNT	= -1;
			ENABLE	= -1;
		}
		/// <summary>
		/// Takes seven arguments: ID, USER_ID, MATERIAL_ID, MATERIAL_CNT and ENABLE, then the two
		/// dates.
		/// </summary>
		public U_AVATAR_MATERIAL( int iD, int uSERID, int mATERIALID, int mATERIALCNT, int eNABLE, string iNSDATE, string uPDDATE ) {
			ID 			= iD;
			USERID 			= uSERID;
			MATERIALID 			= mATERIALID;
			MATERIALCNT 			= mATERIALCNT;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
		}

		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER", IsPrimary=true)]
		public int USERID { get; set; }
		[FieldData("MATERIAL_ID", "INTEGER", IsPrimary=true)]
		public int MATERIALID { get; set; }
		[FieldData("MATERIAL_CNT", "INTEGER")]
		public int MATERIALCNT { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

		public override string ToString() {
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"MATERIAL_ID\":" + MATERIALID.ToJson(),
				"\"MATERIAL_CNT\":" + MATERIALCNT.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_AVATAR_MATERIAL Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_AVATAR_MATERIAL>();
		}
		public static System.Collections.Generic.List<U_AVATAR_MATERIAL> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_AVATAR_MATERIAL>>();
		}
	}

	/// <summary>
	/// U_AVATAR_ZUKAN marks ID and USER_ID as primary; CHARACTER_ID, AVATAR_ID and AVATAR_TYPE are
	/// ordinary columns.
	/// </summary>
	[Table("U_AVATAR_ZUKAN")]
	public class U_AVATAR_ZUKAN
	{
		/// <summary>
		/// Sets six int properties to -1 and leaves both date strings null.
		/// </summary>
		public U_AVATAR_ZUKAN() {
			ID	= -1;
			USERID	= -1;
			CHARACTERID	= -1;
			AVATARID	= -1;
			AVATARTYPE	= -1;
			ENABLE	= -1;
		}
		/// <summary>
		/// Takes eight arguments: six ints from ID to ENABLE, then the two date strings.
		/// </summary>
		public U_AVATAR_ZUKAN( int iD, int uSERID, int cHARACTERID, int aVATARID, int aVATARTYPE, int eNABLE, string iNSDATE, string uPDDATE ) {
			ID 			= iD;
			USERID 			= uSERID;
			CHARACTERID 			= cHARACTERID;
			AVATARID 			= aVATARID;
			AVATARTYPE 			= aVATARTYPE;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
		}

		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER", IsPrimary=true)]
		public int USERID { get; set; }
		[FieldData("CHARACTER_ID", "INTEGER")]
		public int CHARACTERID { get; set; }
		[FieldData("AVATAR_ID", "INTEGER")]
		public int AVATARID { get; set; }
		[FieldData("AVATAR_TYPE", "INTEGER")]
		public int AVATARTYPE { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }

		public override string ToString() {
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"CHARACTER_ID\":" + CHARACTERID.ToJson(),
				"\"AVATAR_ID\":" + AVATARID.ToJson(),
				"\"AVATAR_TYPE\":" + AVATARTYPE.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_AVATAR_ZUKAN Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_AVATAR_ZUKAN>();
		}
		public static System.Collections.Generic.List<U_AVATAR_ZUKAN> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_AVATAR_ZUKAN>>();
		}
	}

	/// <summary>
	/// U_BOOK has only three int columns and is keyed by CARD_ID. It has no ID, USER_ID or date
	/// columns.
	/// </summary>
	[Table("U_BOOK")]
	public class U_BOOK
	{
		/// <summary>
		/// All three properties are ints set to -1, so a default U_BOOK has no null members.
		/// </summary>
		public U_BOOK() {
			CARDID	= -1;
			OWNTYPE	= -1;
			ISNEW	= -1;
		}
		public U_BOOK( int cARDID, int oWNTYPE, int iSNEW ) {
			CARDID 			= cARDID;
			OWNTYPE 			= oWNTYPE;
			ISNEW 			= iSNEW;
		}

		[FieldData("CARD_ID", "INTEGER", IsPrimary=true)]
		public int CARDID { get; set; }
		[FieldData("OWN_TYPE", "INTEGER")]
		public int OWNTYPE { get; set; }
		[FieldData("IS_NEW", "INTEGER")]
		public int ISNEW { get; set; }

		/// <summary>
		/// With only three pieces, the output has the form {"CARD_ID":x,"OWN_TYPE":y,"IS_NEW":z},
		/// where x, y and z are whatever ToJson returns for each value.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"CARD_ID\":" + CARDID.ToJson(),
				"\"OWN_TYPE\":" + OWNTYPE.ToJson(),
				"\"IS_NEW\":" + ISNEW.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_BOOK Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_BOOK>();
		}
		public static System.Collections.Generic.List<U_BOOK> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_BOOK>>();
		}
	}

	/// <summary>
	/// U_CARD is the widest row in the file, with 27 properties: 23 ints and 4 strings. ID,
	/// USER_ID, CARD_ID and RARE carry IsPrimary=true.
	/// </summary>
	[Table("U_CARD")]
	public class U_CARD
	{
		/// <summary>
		/// Sets all 23 int properties to -1. REASONADD, REASONDEL, INSDATE and UPDDATE stay null.
		/// </summary>
		public U_CARD() {
			ID	= -1;
			USERID	= -1;
			CARDID	= -1;
			LV	= -1;
			LVMAX	= -1;
			SKILLLV	= -1;
			EXP	= -1;
			MIXGETEXP	= -1;
			MIXGETGOLD	= -1;
			HP	= -1;
			ATT	= -1;
			DEF	= -1;
			LIMITBREAKCOUNT	= -1;
			FAVORITE	= -1;
			ENABLE	= -1;
			TYPE	= -1;
			CARDCATEGORY	= -1;
			SKILLID	= -1;
			LVBEGINEXP	= -1;
			LVENDEXP	= -1;
			COST	= -1;
			RARE	= -1;
			ISNEW	= -1;
		}
		/// <summary>
		/// The strings are not grouped at the end here. REASON_ADD and REASON_DEL come after
		/// LIMIT_BREAK_COUNT, and INS_DATE and UPD_DATE come after ENABLE, so the strings sit at
		/// positions 14, 15, 18 and 19 of 27. Callers must pass arguments in exactly this
		/// interleaved order.
		/// </summary>
		public U_CARD( int iD, int uSERID, int cARDID, int lV, int lVMAX, int sKILLLV, int eXP, int mIXGETEXP, int mIXGETGOLD, int hP, int aTT, int dEF, int lIMITBREAKCOUNT, string rEASONADD, string rEASONDEL, int fAVORITE, int eNABLE, string iNSDATE, string uPDDATE, int tYPE, int cARDCATEGORY, int sKILLID, int lVBEGINEXP, int lVENDEXP, int cOST, int rARE, int iSNEW ) {
			ID 			= iD;
			USERID 			= uSERID;
			CARDID 			= cARDID;
			LV 			= lV;
			LVMAX 			= lVMAX;
			SKILLLV 			= sKILLLV;
			EXP 			= eXP;
			MIXGETEXP 			= mIXGETEXP;
			MIXGETGOLD 			= mIXGETGOLD;
			HP 			= hP;
			ATT 			= aTT;
			DEF 			= dEF;
			LIMITBREAKCOUNT 			= lIMITBREAKCOUNT;
			REASONADD 			= rEASONADD;
			REASONDEL 			= rEASONDEL;
			FAVORITE 			= fAVORITE;
			ENABLE 			= eNABLE;
			INSDATE 			= iNSDATE;
			UPDDATE 			= uPDDATE;
			TYPE 			= tYPE;
			CARDCATEGORY 			= cARDCATEGORY;
			SKILLID 			= sKILLID;
			LVBEGINEXP 			= lVBEGINEXP;
			LVENDEXP 			= lVENDEXP;
			COST 			= cOST;
			RARE 			= rARE;
			ISNEW 			= iSNEW;
		}

		[FieldData("ID", "INTEGER", IsPrimary=true)]
		public int ID { get; set; }
		[FieldData("USER_ID", "INTEGER", IsPrimary=true)]
		public int USERID { get; set; }
		[FieldData("CARD_ID", "INTEGER", IsPrimary=true)]
		public int CARDID { get; set; }
		[FieldData("LV", "INTEGER")]
		public int LV { get; set; }
		[FieldData("LV_MAX", "INTEGER")]
		public int LVMAX { get; set; }
		[FieldData("SKILL_LV", "INTEGER")]
		public int SKILLLV { get; set; }
		[FieldData("EXP", "INTEGER")]
		public int EXP { get; set; }
		[FieldData("MIX_GET_EXP", "INTEGER")]
		public int MIXGETEXP { get; set; }
		[FieldData("MIX_GET_GOLD", "INTEGER")]
		public int MIXGETGOLD { get; set; }
		[FieldData("HP", "INTEGER")]
		public int HP { get; set; }
		[FieldData("ATT", "INTEGER")]
		public int ATT { get; set; }
		[FieldData("DEF", "INTEGER")]
		public int DEF { get; set; }
		[FieldData("LIMIT_BREAK_COUNT", "INTEGER")]
		public int LIMITBREAKCOUNT { get; set; }
		[FieldData("REASON_ADD", "TEXT")]
		public string REASONADD { get; set; }
		[FieldData("REASON_DEL", "TEXT")]
		public string REASONDEL { get; set; }
		[FieldData("FAVORITE", "INTEGER")]
		public int FAVORITE { get; set; }
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }
		[FieldData("TYPE", "INTEGER")]
		public int TYPE { get; set; }
		[FieldData("CARD_CATEGORY", "INTEGER")]
		public int CARDCATEGORY { get; set; }
		[FieldData("SKILL_ID", "INTEGER")]
		public int SKILLID { get; set; }
		[FieldData("LV_BEGIN_EXP", "INTEGER")]
		public int LVBEGINEXP { get; set; }
		[FieldData("LV_END_EXP", "INTEGER")]
		public int LVENDEXP { get; set; }
		[FieldData("COST", "INTEGER")]
		public int COST { get; set; }
		[FieldData("RARE", "INTEGER", IsPrimary=true)]
		public int RARE { get; set; }
		[FieldData("IS_NEW", "INTEGER")]
		public int ISNEW { get; set; }

		/// <summary>
		/// Emits 27 pieces in declaration order. Each string value goes through ToJson just like
		/// the ints, so how a null REASON_ADD or date prints depends on that extension.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"ID\":" + ID.ToJson(),
				"\"USER_ID\":" + USERID.ToJson(),
				"\"CARD_ID\":" + CARDID.ToJson(),
				"\"LV\":" + LV.ToJson(),
				"\"LV_MAX\":" + LVMAX.ToJson(),
				"\"SKILL_LV\":" + SKILLLV.ToJson(),
				"\"EXP\":" + EXP.ToJson(),
				"\"MIX_GET_EXP\":" + MIXGETEXP.ToJson(),
				"\"MIX_GET_GOLD\":" + MIXGETGOLD.ToJson(),
				"\"HP\":" + HP.ToJson(),
				"\"ATT\":" + ATT.ToJson(),
				"\"DEF\":" + DEF.ToJson(),
				"\"LIMIT_BREAK_COUNT\":" + LIMITBREAKCOUNT.ToJson(),
				"\"REASON_ADD\":" + REASONADD.ToJson(),
				"\"REASON_DEL\":" + REASONDEL.ToJson(),
				"\"FAVORITE\":" + FAVORITE.ToJson(),
				"\"ENABLE\":" + ENABLE.ToJson(),
				"\"INS_DATE\":" + INSDATE.ToJson(),
				"\"UPD_DATE\":" + UPDDATE.ToJson(),
				"\"TYPE\":" + TYPE.ToJson(),
				"\"CARD_CATEGORY\":" + CARDCATEGORY.ToJson(),
				"\"SKILL_ID\":" + SKILLID.ToJson(),
				"\"LV_BEGIN_EXP\":" + LVBEGINEXP.ToJson(),
				"\"LV_END_EXP\":" + LVENDEXP.ToJson(),
				"\"COST\":" + COST.ToJson(),
				"\"RARE\":" + RARE.ToJson(),
				"\"IS_NEW\":" + ISNEW.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_CARD Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_CARD>();
		}
		public static System.Collections.Generic.List<U_CARD> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_CARD>>();
		}
	}

	/// <summary>
	/// U_DECK marks both DECK_ID and DECK_ORDER as primary, so one DECK_ID can appear in several
	/// rows that differ by DECK_ORDER.
	/// </summary>
	[Table("U_DECK")]
	public class U_DECK
	{
		/// <summary>
		/// All four properties are ints and all start at -1.
		/// </summary>
		public U_DECK() {
			DECKID	= -1;
			DECKORDER	= -1;
			ISLEADER	= -1;
			IDCARDID	= -1;
		}
		/// <summary>
		/// Positional order is DECK_ID, DECK_ORDER, IS_LEADER and ID_CARD_ID, all ints, so a
		/// misordered call still compiles.
		/// </summary>
		public U_DECK( int dECKID, int dECKORDER, int iSLEADER, int iDCARDID ) {
			DECKID 			= dECKID;
			DECKORDER 			= dECKORDER;
			ISLEADER 			= iSLEADER;
			IDCARDID 			= iDCARDID;
		}

		[FieldData("DECK_ID", "INTEGER", IsPrimary=true)]
		public int DECKID { get; set; }
		[FieldData("DECK_ORDER", "INTEGER", IsPrimary=true)]
		public int DECKORDER { get; set; }
		[FieldData("IS_LEADER", "INTEGER")]
		public int ISLEADER { get; set; }
		[FieldData("ID_CARD_ID", "INTEGER")]
		public int IDCARDID { get; set; }

		/// <summary>
		/// The output keys are the underscored column names, such as ID_CARD_ID, not the property
		/// names.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"DECK_ID\":" + DECKID.ToJson(),
				"\"DECK_ORDER\":" + DECKORDER.ToJson(),
				"\"IS_LEADER\":" + ISLEADER.ToJson(),
				"\"ID_CARD_ID\":" + IDCARDID.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_DECK Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_DECK>();
		}
		public static System.Collections.Generic.List<U_DECK> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_DECK>>();
		}
	}

	/// <summary>
	/// U_DECK_STATUS has no ID column; USER_ID and DECK_ID together are marked primary.
	/// </summary>
	[Table("U_DECK_STATUS")]
	public class U_DECK_STATUS
	{
		/// <summary>
		/// Sets all nine int properties to -1. The class has no string members, so nothing is left
		/// null.
		/// </summary>
		public U_DECK_STATUS() {
			USERID	= -1;
			DECKID	= -1;
			ATTTOTAL	= -1;
			DEFTOTAL	= -1;
			HPTOTAL	= -1;
			COSTTOTAL	= -1;
			ATTBONUS	= -1;
			DEFBONUS	= -1;
			HPBONUS	= -1;
		}
		/// <summary>
		/// Order is USER_ID and DECK_ID, then the four totals (ATT, DEF, HP, COST), then the three
		/// bonuses (ATT, DEF, HP). COST has a total but no bonus, so the last three arguments do
		/// not line up one-to-one with the four before them.
		/// </summary>
		public U_DECK_STATUS( int uSERID, int dECKID, int aTTTOTAL, int dEFTOTAL, int hPTOTAL, int cOSTTOTAL, int aTTBONUS, int dEFBONUS, int hPBONUS ) {
			USERID 			= uSERID;
			DECKID 			= dECKID;
			ATTTOTAL 			= aTTTOTAL;
			DEFTOTAL 			= dEFTOTAL;
			HPTOTAL 			= hPTOTAL;
			COSTTOTAL 			= cOSTTOTAL;
			ATTBONUS 			= aTTBONUS;
			DEFBONUS 			= dEFBONUS;
			HPBONUS 			= hPBONUS;
		}

		[FieldData("USER_ID", "INTEGER", IsPrimary=true)]
		public int USERID { get; set; }
		[FieldData("DECK_ID", "INTEGER", IsPrimary=true)]
		public int DECKID { get; set; }
		[FieldData("ATT_TOTAL", "INTEGER")]
		public int ATTTOTAL { get; set; }
		[FieldData("DEF_TOTAL", "INTEGER")]
		public int DEFTOTAL { get; set; }
		[FieldData("HP_TOTAL", "INTEGER")]
		public int HPTOTAL { get; set; }
		[FieldData("COST_TOTAL", "INTEGER")]
		public int COSTTOTAL { get; set; }
		[FieldData("ATT_BONUS", "INTEGER")]
		public int ATTBONUS { get; set; }
		[FieldData("DEF_BONUS", "INTEGER")]
		public int DEFBONUS { get; set; }
		[FieldData("HP_BONUS", "INTEGER")]
		public int HPBONUS { get; set; }

		/// <summary>
		/// Emits the keys in the same order as the constructor arguments.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"USER_ID\":" + USERID.ToJson(),
				"\"DECK_ID\":" + DECKID.ToJson(),
				"\"ATT_TOTAL\":" + ATTTOTAL.ToJson(),
				"\"DEF_TOTAL\":" + DEFTOTAL.ToJson(),
				"\"HP_TOTAL\":" + HPTOTAL.ToJson(),
				"\"COST_TOTAL\":" + COSTTOTAL.ToJson(),
				"\"ATT_BONUS\":" + ATTBONUS.ToJson(),
				"\"DEF_BONUS\":" + DEFBONUS.ToJson(),
				"\"HP_BONUS\":" + HPBONUS.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		public static U_DECK_STATUS Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_DECK_STATUS>();
		}
		public static System.Collections.Generic.List<U_DECK_STATUS> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_DECK_STATUS>>();
		}
	}

	/// <summary>
	/// U_EVENT marks only EVENT_ID as primary; EVENT_QUEST_ID and EVENT_QUEST_SUB_ID are ordinary
	/// columns.
	/// </summary>
	[Table("U_EVENT")]
	public class U_EVENT
	{
		/// <summary>
		/// All three ints start at -1.
		/// </summary>
		public U_EVENT() {
			EVENTID	= -1;
			EVENTQUESTID	= -1;
			EVENTQUESTSUBID	= -1;
		}
		public U_EVENT( int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID ) {
			EVENTID 			= eVENTID;
			EVENTQUESTID 			= eVENTQUESTID;
			EVENTQUESTSUBID 			= eVENTQUESTSUBID;
		}

		[FieldData("EVENT_ID", "INTEGER", IsPrimary=true)]
		public int EVENTID { get; set; }
		[FieldData("EVENT_QUEST_ID", "INTEGER")]
		public int EVENTQUESTID { get; set; }
		[FieldData("EVENT_QUEST_SUB_ID", "INTEGER")]
		public int EVENTQUESTSUBID { get; set; }

		/// <summary>
		/// Emits three pieces, keyed EVENT_ID, EVENT_QUEST_ID and EVENT_QUEST_SUB_ID.
		/// </summary>
		public override string ToString() {
			string[] contents = { 
				"\"EVENT_ID\":" + EVENTID.ToJson(),
				"\"EVENT_QUEST_ID\":" + EVENTQUESTID.ToJson(),
				"\"EVENT_QUEST_SUB_ID\":" + EVENTQUESTSUBID.ToJson(),
			};
			return "{" + string.Join(",", contents) + "}";
		}
		/// <summary>
		/// As with every Parse in the file, JsonMapper.ToObject and Create do all the work; the
		/// input is not checked before it is passed on.
		/// </summary>
		public static U_EVENT Parse(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<U_EVENT>();
		}
		/// <summary>
		/// Expects the text to be a JSON array, and Create builds one U_EVENT per element.
		/// </summary>
		public static System.Collections.Generic.List<U_EVENT> ParseList(string json) {
			return LitJson.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<U_EVENT>>();
		}
	}
}
