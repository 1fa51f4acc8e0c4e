/*
 * Two record classes carry rows of the L_USER_AVATAR_BOOK and L_USER_AVATAR_ITEM tables, and each
 * property's column name and SQL type are declared through FieldData attributes. A class can be
 * filled in one of three ways: the empty constructor, the positional full constructor, or the
 * static Parse and ParseList methods, which read JSON text through LitJson. ToString goes the
 * other way and writes an object back out as a JSON object whose keys are the column names. Both
 * classes repeat the same layout, so adding or renaming a column means touching the constructor,
 * the property, the ToString entry and, if present, the default assignment.
 */
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	//L_USER_AVATAR_BOOK
	[Table("L_USER_AVATAR_BOOK")]
	public class L_USER_AVATAR_BOOK
	{
		//constructor
		public L_USER_AVATAR_BOOK() {
						// The empty constructor sets all 26 int properties to -1 and leaves the 18
						// string properties null, since it never assigns them, so an unfilled
						// object can be told apart from one whose ints really arrived as 0.
						this.ID = -1 ;
			// USERID is, together with ID, one of two properties flagged IsPrimary in this class,
			// while in L_USER_AVATAR_ITEM only ID carries that flag.
			this.USERID = -1 ;
			this.AVATARITEMID = -1 ;
			this.ISMAXRANK = -1 ;
			this.ENABLE = -1 ;
			this.TARGETSETID = -1 ;
			this.GENDER = -1 ;
			this.SERIESID = -1 ;
			this.RARE = -1 ;
			this.MAXRANK = -1 ;
			this.AVATARITEMTYPE = -1 ;
			// The MIN_ defaults and the MAX_ defaults from MAXITEMCOST onward share one layout: an
			// item cost, then a primary and a secondary skill, each with id, level and usage
			// count.
			this.MINITEMCOST = -1 ;
			this.MINPRIMARYSKILLID = -1 ;
			this.MINPRIMARYSKILLLV = -1 ;
			this.MINPRIMARYSKILLUSAGECNT = -1 ;
			this.MINSECONDARYSKILLID = -1 ;
			this.MINSECONDARYSKILLLV = -1 ;
			this.MINSECONDARYSKILLUSAGECNT = -1 ;
			this.MAXITEMCOST = -1 ;
			this.MAXPRIMARYSKILLID = -1 ;
			this.MAXPRIMARYSKILLLV = -1 ;
			this.MAXPRIMARYSKILLUSAGECNT = -1 ;
			this.MAXSECONDARYSKILLID = -1 ;
			this.MAXSECONDARYSKILLLV = -1 ;
			this.MAXSECONDARYSKILLUSAGECNT = -1 ;
			// ISNEW is the last int default, and it matches the last property, the last
			// constructor parameter and the last ToString entry.
			this.ISNEW = -1 ;
						}
		
		//full constructor
		public L_USER_AVATAR_BOOK(int ID, int USERID, int AVATARITEMID, int ISMAXRANK, int ENABLE, string INSDATE, string UPDDATE, int TARGETSETID, int GENDER, string ASSETNAME, string ASSETPATH, string MAXRANKASSETNAME, string MAXRANKASSETPATH, int SERIESID, string SERIESTYPE, string ITEMNAME, int RARE, int MAXRANK, int AVATARITEMTYPE, string CATEGORY, string ICONASSETPATH, int MINITEMCOST, int MINPRIMARYSKILLID, int MINPRIMARYSKILLLV, int MINPRIMARYSKILLUSAGECNT, string MINPRIMARYSKILLNAME, string MINPRIMARYSKILLEXPLAIN, int MINSECONDARYSKILLID, int MINSECONDARYSKILLLV, int MINSECONDARYSKILLUSAGECNT, string MINSECONDARYSKILLNAME, string MINSECONDARYSKILLEXPLAIN, int MAXITEMCOST, int MAXPRIMARYSKILLID, int MAXPRIMARYSKILLLV, int MAXPRIMARYSKILLUSAGECNT, string MAXPRIMARYSKILLNAME, string MAXPRIMARYSKILLEXPLAIN, int MAXSECONDARYSKILLID, int MAXSECONDARYSKILLLV, int MAXSECONDARYSKILLUSAGECNT, string MAXSECONDARYSKILLNAME, string MAXSECONDARYSKILLEXPLAIN, int ISNEW) {
			// The full constructor copies its 44 arguments one-to-one into the properties, in the
			// same order the properties are declared; long runs of adjacent int parameters mean
			// two swapped arguments still compile and go unnoticed.
			this.ID = ID;
			this.USERID = USERID;
			this.AVATARITEMID = AVATARITEMID;
			this.ISMAXRANK = ISMAXRANK;
			this.ENABLE = ENABLE;
			// The two date columns are TEXT and are stored exactly as given; nothing here parses
			// or checks their format.
			this.INSDATE = INSDATE;
			this.UPDDATE = UPDDATE;
			this.TARGETSETID = TARGETSETID;
			this.GENDER = GENDER;
			this.ASSETNAME = ASSETNAME;
			this.ASSETPATH = ASSETPATH;
			this.MAXRANKASSETNAME = MAXRANKASSETNAME;
			this.MAXRANKASSETPATH = MAXRANKASSETPATH;
			this.SERIESID = SERIESID;
			this.SERIESTYPE = SERIESTYPE;
			this.ITEMNAME = ITEMNAME;
			this.RARE = RARE;
			this.MAXRANK = MAXRANK;
			this.AVATARITEMTYPE = AVATARITEMTYPE;
			this.CATEGORY = CATEGORY;
			this.ICONASSETPATH = ICONASSETPATH;
			// The six MIN_ primary and secondary skill values are copied here, and the MAX_ block
			// below copies the same layout.
			this.MINITEMCOST = MINITEMCOST;
			this.MINPRIMARYSKILLID = MINPRIMARYSKILLID;
			this.MINPRIMARYSKILLLV = MINPRIMARYSKILLLV;
			this.MINPRIMARYSKILLUSAGECNT = MINPRIMARYSKILLUSAGECNT;
			this.MINPRIMARYSKILLNAME = MINPRIMARYSKILLNAME;
			this.MINPRIMARYSKILLEXPLAIN = MINPRIMARYSKILLEXPLAIN;
			this.MINSECONDARYSKILLID = MINSECONDARYSKILLID;
			this.MINSECONDARYSKILLLV = MINSECONDARYSKILLLV;
			this.MINSECONDARYSKILLUSAGECNT = MINSECONDARYSKILLUSAGECNT;
			this.MINSECONDARYSKILLNAME = MINSECONDARYSKILLNAME;
			this.MINSECONDARYSKILLEXPLAIN = MINSECONDARYSKILLEXPLAIN;
			// The MAX_ block starts here and mirrors the MIN_ block field for field, so a new
			// skill column normally needs a matching pair.
			this.MAXITEMCOST = MAXITEMCOST;
			this.MAXPRIMARYSKILLID = MAXPRIMARYSKILLID;
			this.MAXPRIMARYSKILLLV = MAXPRIMARYSKILLLV;
			this.MAXPRIMARYSKILLUSAGECNT = MAXPRIMARYSKILLUSAGECNT;
			this.MAXPRIMARYSKILLNAME = MAXPRIMARYSKILLNAME;
			this.MAXPRIMARYSKILLEXPLAIN = MAXPRIMARYSKILLEXPLAIN;
			this.MAXSECONDARYSKILLID = MAXSECONDARYSKILLID;
			this.MAXSECONDARYSKILLLV = MAXSECONDARYSKILLLV;
			this.MAXSECONDARYSKILLUSAGECNT = MAXSECONDARYSKILLUSAGECNT;
			this.MAXSECONDARYSKILLNAME = MAXSECONDARYSKILLNAME;
			this.MAXSECONDARYSKILLEXPLAIN = MAXSECONDARYSKILLEXPLAIN;
			this.ISNEW = ISNEW;
		}

		//field ID
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }
		//field USER_ID
		[FieldData("USER_ID", "INTEGER", IsPrimary = true)]
		public int USERID { get; set; }
		//field AVATAR_ITEM_ID
		[FieldData("AVATAR_ITEM_ID", "INTEGER")]
		public int AVATARITEMID { get; set; }
		//field IS_MAX_RANK
		[FieldData("IS_MAX_RANK", "INTEGER")]
		public int ISMAXRANK { get; set; }
		//field ENABLE
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		//field INS_DATE
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		//field UPD_DATE
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }
		//field TARGET_SET_ID
		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }
		//field GENDER
		[FieldData("GENDER", "INTEGER")]
		public int GENDER { get; set; }
		//field ASSET_NAME
		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME { get; set; }
		//field ASSET_PATH
		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH { get; set; }
		//field MAX_RANK_ASSET_NAME
		[FieldData("MAX_RANK_ASSET_NAME", "TEXT")]
		public string MAXRANKASSETNAME { get; set; }
		//field MAX_RANK_ASSET_PATH
		[FieldData("MAX_RANK_ASSET_PATH", "TEXT")]
		public string MAXRANKASSETPATH { get; set; }
		//field SERIES_ID
		[FieldData("SERIES_ID", "INTEGER")]
		public int SERIESID { get; set; }
		//field SERIES_TYPE
		[FieldData("SERIES_TYPE", "TEXT")]
		public string SERIESTYPE { get; set; }
		//field ITEM_NAME
		[FieldData("ITEM_NAME", "TEXT")]
		public string ITEMNAME { get; set; }
		//field RARE
		[FieldData("RARE", "INTEGER")]
		public int RARE { get; set; }
		//field MAX_RANK
		[FieldData("MAX_RANK", "INTEGER")]
		public int MAXRANK { get; set; }
		//field AVATAR_ITEM_TYPE
		[FieldData("AVATAR_ITEM_TYPE", "INTEGER")]
		public int AVATARITEMTYPE { get; set; }
		//field CATEGORY
		[FieldData("CATEGORY", "TEXT")]
		public string CATEGORY { get; set; }
		//field ICON_ASSET_PATH
		[FieldData("ICON_ASSET_PATH", "TEXT")]
		public string ICONASSETPATH { get; set; }
		//field MIN_ITEM_COST
		[FieldData("MIN_ITEM_COST", "INTEGER")]
		public int MINITEMCOST { get; set; }
		//field MIN_PRIMARY_SKILL_ID
		[FieldData("MIN_PRIMARY_SKILL_ID", "INTEGER")]
		public int MINPRIMARYSKILLID { get; set; }
		//field MIN_PRIMARY_SKILL_LV
		[FieldData("MIN_PRIMARY_SKILL_LV", "INTEGER")]
		public int MINPRIMARYSKILLLV { get; set; }
		//field MIN_PRIMARY_SKILL_USAGE_CNT
		[FieldData("MIN_PRIMARY_SKILL_USAGE_CNT", "INTEGER")]
		public int MINPRIMARYSKILLUSAGECNT { get; set; }
		//field MIN_PRIMARY_SKILL_NAME
		[FieldData("MIN_PRIMARY_SKILL_NAME", "TEXT")]
		public string MINPRIMARYSKILLNAME { get; set; }
		//field MIN_PRIMARY_SKILL_EXPLAIN
		[FieldData("MIN_PRIMARY_SKILL_EXPLAIN", "TEXT")]
		public string MINPRIMARYSKILLEXPLAIN { get; set; }
		//field MIN_SECONDARY_SKILL_ID
		[FieldData("MIN_SECONDARY_SKILL_ID", "INTEGER")]
		public int MINSECONDARYSKILLID { get; set; }
		//field MIN_SECONDARY_SKILL_LV
		[FieldData("MIN_SECONDARY_SKILL_LV", "INTEGER")]
		public int MINSECONDARYSKILLLV { get; set; }
		//field MIN_SECONDARY_SKILL_USAGE_CNT
		[FieldData("MIN_SECONDARY_SKILL_USAGE_CNT", "INTEGER")]
		public int MINSECONDARYSKILLUSAGECNT { get; set; }
		//field MIN_SECONDARY_SKILL_NAME
		[FieldData("MIN_SECONDARY_SKILL_NAME", "TEXT")]
		public string MINSECONDARYSKILLNAME { get; set; }
		//field MIN_SECONDARY_SKILL_EXPLAIN
		[FieldData("MIN_SECONDARY_SKILL_EXPLAIN", "TEXT")]
		public string MINSECONDARYSKILLEXPLAIN { get; set; }
		//field MAX_ITEM_COST
		[FieldData("MAX_ITEM_COST", "INTEGER")]
		public int MAXITEMCOST { get; set; }
		//field MAX_PRIMARY_SKILL_ID
		[FieldData("MAX_PRIMARY_SKILL_ID", "INTEGER")]
		public int MAXPRIMARYSKILLID { get; set; }
		//field MAX_PRIMARY_SKILL_LV
		[FieldData("MAX_PRIMARY_SKILL_LV", "INTEGER")]
		public int MAXPRIMARYSKILLLV { get; set; }
		//field MAX_PRIMARY_SKILL_USAGE_CNT
		[FieldData("MAX_PRIMARY_SKILL_USAGE_CNT", "INTEGER")]
		public int MAXPRIMARYSKILLUSAGECNT { get; set; }
		//field MAX_PRIMARY_SKILL_NAME
		[FieldData("MAX_PRIMARY_SKILL_NAME", "TEXT")]
		public string MAXPRIMARYSKILLNAME { get; set; }
		//field MAX_PRIMARY_SKILL_EXPLAIN
		[FieldData("MAX_PRIMARY_SKILL_EXPLAIN", "TEXT")]
		public string MAXPRIMARYSKILLEXPLAIN { get; set; }
		//field MAX_SECONDARY_SKILL_ID
		[FieldData("MAX_SECONDARY_SKILL_ID", "INTEGER")]
		public int MAXSECONDARYSKILLID { get; set; }
		//field MAX_SECONDARY_SKILL_LV
		[FieldData("MAX_SECONDARY_SKILL_LV", "INTEGER")]
		public int MAXSECONDARYSKILLLV { get; set; }
		//field MAX_SECONDARY_SKILL_USAGE_CNT
		[FieldData("MAX_SECONDARY_SKILL_USAGE_CNT", "INTEGER")]
		public int MAXSECONDARYSKILLUSAGECNT { get; set; }
		//field MAX_SECONDARY_SKILL_NAME
		[FieldData("MAX_SECONDARY_SKILL_NAME", "TEXT")]
		public string MAXSECONDARYSKILLNAME { get; set; }
		//field MAX_SECONDARY_SKILL_EXPLAIN
		[FieldData("MAX_SECONDARY_SKILL_EXPLAIN", "TEXT")]
		public string MAXSECONDARYSKILLEXPLAIN { get; set; }
		//field IS_NEW
		[FieldData("IS_NEW", "INTEGER")]
		public int ISNEW { get; set; }

		/// <summary>
		/// ToString builds JSON by hand rather than through JsonMapper: each property becomes a
		/// "key":value pair, where the key is the column name spelled as in FieldData (for example
		/// "USER_ID", not "USERID") and the value is that property's ToJson() text.
		/// </summary>
		public override string ToString ()
		{
			// The array order is the output order; it follows declaration order and holds 44
			// entries, one per property.
			string[] fieldArray = new string[]
			{
			"\"ID\":" + this.ID.ToJson(),
			"\"USER_ID\":" + this.USERID.ToJson(),
			"\"AVATAR_ITEM_ID\":" + this.AVATARITEMID.ToJson(),
			"\"IS_MAX_RANK\":" + this.ISMAXRANK.ToJson(),
			"\"ENABLE\":" + this.ENABLE.ToJson(),
			"\"INS_DATE\":" + this.INSDATE.ToJson(),
			"\"UPD_DATE\":" + this.UPDDATE.ToJson(),
			"\"TARGET_SET_ID\":" + this.TARGETSETID.ToJson(),
			"\"GENDER\":" + this.GENDER.ToJson(),
			"\"ASSET_NAME\":" + this.ASSETNAME.ToJson(),
			"\"ASSET_PATH\":" + this.ASSETPATH.ToJson(),
			"\"MAX_RANK_ASSET_NAME\":" + this.MAXRANKASSETNAME.ToJson(),
			"\"MAX_RANK_ASSET_PATH\":" + this.MAXRANKASSETPATH.ToJson(),
			"\"SERIES_ID\":" + this.SERIESID.ToJson(),
			"\"SERIES_TYPE\":" + this.SERIESTYPE.ToJson(),
			"\"ITEM_NAME\":" + this.ITEMNAME.ToJson(),
			"\"RARE\":" + this.RARE.ToJson(),
			"\"MAX_RANK\":" + this.MAXRANK.ToJson(),
			"\"AVATAR_ITEM_TYPE\":" + this.AVATARITEMTYPE.ToJson(),
			"\"CATEGORY\":" + this.CATEGORY.ToJson(),
			"\"ICON_ASSET_PATH\":" + this.ICONASSETPATH.ToJson(),
			"\"MIN_ITEM_COST\":" + this.MINITEMCOST.ToJson(),
			"\"MIN_PRIMARY_SKILL_ID\":" + this.MINPRIMARYSKILLID.ToJson(),
			"\"MIN_PRIMARY_SKILL_LV\":" + this.MINPRIMARYSKILLLV.ToJson(),
			"\"MIN_PRIMARY_SKILL_USAGE_CNT\":" + this.MINPRIMARYSKILLUSAGECNT.ToJson(),
			"\"MIN_PRIMARY_SKILL_NAME\":" + this.MINPRIMARYSKILLNAME.ToJson(),
			"\"MIN_PRIMARY_SKILL_EXPLAIN\":" + this.MINPRIMARYSKILLEXPLAIN.ToJson(),
			"\"MIN_SECONDARY_SKILL_ID\":" + this.MINSECONDARYSKILLID.ToJson(),
			"\"MIN_SECONDARY_SKILL_LV\":" + this.MINSECONDARYSKILLLV.ToJson(),
			"\"MIN_SECONDARY_SKILL_USAGE_CNT\":" + this.MINSECONDARYSKILLUSAGECNT.ToJson(),
			"\"MIN_SECONDARY_SKILL_NAME\":" + this.MINSECONDARYSKILLNAME.ToJson(),
			"\"MIN_SECONDARY_SKILL_EXPLAIN\":" + this.MINSECONDARYSKILLEXPLAIN.ToJson(),
			"\"MAX_ITEM_COST\":" + this.MAXITEMCOST.ToJson(),
			"\"MAX_PRIMARY_SKILL_ID\":" + this.MAXPRIMARYSKILLID.ToJson(),
			"\"MAX_PRIMARY_SKILL_LV\":" + this.MAXPRIMARYSKILLLV.ToJson(),
			"\"MAX_PRIMARY_SKILL_USAGE_CNT\":" + this.MAXPRIMARYSKILLUSAGECNT.ToJson(),
			"\"MAX_PRIMARY_SKILL_NAME\":" + this.MAXPRIMARYSKILLNAME.ToJson(),
			"\"MAX_PRIMARY_SKILL_EXPLAIN\":" + this.MAXPRIMARYSKILLEXPLAIN.ToJson(),
			"\"MAX_SECONDARY_SKILL_ID\":" + this.MAXSECONDARYSKILLID.ToJson(),
			"\"MAX_SECONDARY_SKILL_LV\":" + this.MAXSECONDARYSKILLLV.ToJson(),
			"\"MAX_SECONDARY_SKILL_USAGE_CNT\":" + this.MAXSECONDARYSKILLUSAGECNT.ToJson(),
			"\"MAX_SECONDARY_SKILL_NAME\":" + this.MAXSECONDARYSKILLNAME.ToJson(),
			"\"MAX_SECONDARY_SKILL_EXPLAIN\":" + this.MAXSECONDARYSKILLEXPLAIN.ToJson(),
			"\"IS_NEW\":" + this.ISNEW.ToJson()
			};
			// string.Join only puts commas between entries, so there is no trailing comma; with
			// just ID and USER_ID the result would read {"ID":<ID json>,"USER_ID":<USER_ID json>}.
			return "{" + string.Join(",", fieldArray) + "}";
		}

		/// <summary>
		/// Parse reads one JSON object: JsonMapper.ToObject first turns the text into a JsonData
		/// tree, and text that is not valid JSON makes it throw before Create runs.
		/// </summary>
		public static L_USER_AVATAR_BOOK Parse(string json) {
			// Create is called on the parsed tree with the target type and null as its only
			// argument, and its result is returned unchanged.
			return JsonMapper.ToObject (json).Create<L_USER_AVATAR_BOOK>(null);
		}
	
		/// <summary>
		/// ParseList takes the same route as Parse but asks Create for a List of records, so the
		/// text is expected to hold a JSON array of objects.
		/// </summary>
		public static List<L_USER_AVATAR_BOOK> ParseList(string json) {
			return JsonMapper.ToObject (json).Create<List<L_USER_AVATAR_BOOK>> (null);
		}
	}

	//L_USER_AVATAR_ITEM
	[Table("L_USER_AVATAR_ITEM")]
	public class L_USER_AVATAR_ITEM
	{
		//constructor
		public L_USER_AVATAR_ITEM() {
						// As in the book class, the empty constructor sets all 22 int properties
						// to -1 and leaves the 14 string properties null.
						this.ID = -1 ;
			this.USERID = -1 ;
			this.AVATARITEMID = -1 ;
			// BOOKID, STATUS, RANK, FAVORITE and ITEMCOST are the int columns this class has that
			// the book class does not.
			this.BOOKID = -1 ;
			this.TARGETSETID = -1 ;
			this.STATUS = -1 ;
			this.RANK = -1 ;
			this.FAVORITE = -1 ;
			this.ITEMCOST = -1 ;
			this.ENABLE = -1 ;
			this.GENDER = -1 ;
			this.SERIESID = -1 ;
			this.RARE = -1 ;
			this.MAXRANK = -1 ;
			this.AVATARITEMTYPE = -1 ;
			// This class has a single primary and secondary skill set, each with id, level and
			// usage count, where the book class holds separate MIN_ and MAX_ copies.
			this.PRIMARYSKILLID = -1 ;
			this.PRIMARYSKILLLV = -1 ;
			this.PRIMARYSKILLUSAGECNT = -1 ;
			this.SECONDARYSKILLID = -1 ;
			this.SECONDARYSKILLLV = -1 ;
			this.SECONDARYSKILLUSAGECNT = -1 ;
			// ISNEW closes the defaults here as well, and it is the last entry in the constructor
			// and in ToString.
			this.ISNEW = -1 ;
						}
		
		//full constructor
		public L_USER_AVATAR_ITEM(int ID, int USERID, int AVATARITEMID, int BOOKID, int TARGETSETID, int STATUS, int RANK, int FAVORITE, int ITEMCOST, int ENABLE, string INSDATE, string UPDDATE, int GENDER, string ASSETNAME, string ASSETPATH, string MAXRANKASSETNAME, string MAXRANKASSETPATH, int SERIESID, string SERIESTYPE, string ITEMNAME, int RARE, int MAXRANK, int AVATARITEMTYPE, string CATEGORY, string ICONASSETPATH, int PRIMARYSKILLID, int PRIMARYSKILLLV, int PRIMARYSKILLUSAGECNT, string PRIMARYSKILLNAME, string PRIMARYSKILLEXPLAIN, int SECONDARYSKILLID, int SECONDARYSKILLLV, int SECONDARYSKILLUSAGECNT, string SECONDARYSKILLNAME, string SECONDARYSKILLEXPLAIN, int ISNEW) {
			// The full constructor copies its 36 arguments into the properties in declaration
			// order; many neighbouring parameters are ints, so argument order must be matched by
			// position.
			this.ID = ID;
			this.USERID = USERID;
			this.AVATARITEMID = AVATARITEMID;
			this.BOOKID = BOOKID;
			this.TARGETSETID = TARGETSETID;
			this.STATUS = STATUS;
			this.RANK = RANK;
			this.FAVORITE = FAVORITE;
			this.ITEMCOST = ITEMCOST;
			this.ENABLE = ENABLE;
			// INSDATE and UPDDATE are plain strings here too, so they are stored as given with no
			// parsing.
			this.INSDATE = INSDATE;
			this.UPDDATE = UPDDATE;
			this.GENDER = GENDER;
			this.ASSETNAME = ASSETNAME;
			this.ASSETPATH = ASSETPATH;
			this.MAXRANKASSETNAME = MAXRANKASSETNAME;
			this.MAXRANKASSETPATH = MAXRANKASSETPATH;
			this.SERIESID = SERIESID;
			this.SERIESTYPE = SERIESTYPE;
			this.ITEMNAME = ITEMNAME;
			this.RARE = RARE;
			this.MAXRANK = MAXRANK;
			this.AVATARITEMTYPE = AVATARITEMTYPE;
			this.CATEGORY = CATEGORY;
			this.ICONASSETPATH = ICONASSETPATH;
			// The six skill values (primary and secondary id, level, usage count, name, explain)
			// are assigned in the same order they appear in ToString.
			this.PRIMARYSKILLID = PRIMARYSKILLID;
			this.PRIMARYSKILLLV = PRIMARYSKILLLV;
			this.PRIMARYSKILLUSAGECNT = PRIMARYSKILLUSAGECNT;
			this.PRIMARYSKILLNAME = PRIMARYSKILLNAME;
			this.PRIMARYSKILLEXPLAIN = PRIMARYSKILLEXPLAIN;
			this.SECONDARYSKILLID = SECONDARYSKILLID;
			this.SECONDARYSKILLLV = SECONDARYSKILLLV;
			this.SECONDARYSKILLUSAGECNT = SECONDARYSKILLUSAGECNT;
			this.SECONDARYSKILLNAME = SECONDARYSKILLNAME;
			this.SECONDARYSKILLEXPLAIN = SECONDARYSKILLEXPLAIN;
			this.ISNEW = ISNEW;
		}

		//field ID
		[FieldData("ID", "INTEGER", IsPrimary = true)]
		public int ID { get; set; }
		//field USER_ID
		[FieldData("USER_ID", "INTEGER")]
		public int USERID { get; set; }
		//field AVATAR_ITEM_ID
		[FieldData("AVATAR_ITEM_ID", "INTEGER")]
		public int AVATARITEMID { get; set; }
		//field BOOK_ID
		[FieldData("BOOK_ID", "INTEGER")]
		public int BOOKID { get; set; }
		//field TARGET_SET_ID
		[FieldData("TARGET_SET_ID", "INTEGER")]
		public int TARGETSETID { get; set; }
		//field STATUS
		[FieldData("STATUS", "INTEGER")]
		public int STATUS { get; set; }
		//field RANK
		[FieldData("RANK", "INTEGER")]
		public int RANK { get; set; }
		//field FAVORITE
		[FieldData("FAVORITE", "INTEGER")]
		public int FAVORITE { get; set; }
		//field ITEM_COST
		[FieldData("ITEM_COST", "INTEGER")]
		public int ITEMCOST { get; set; }
		//field ENABLE
		[FieldData("ENABLE", "INTEGER")]
		public int ENABLE { get; set; }
		//field INS_DATE
		[FieldData("INS_DATE", "TEXT")]
		public string INSDATE { get; set; }
		//field UPD_DATE
		[FieldData("UPD_DATE", "TEXT")]
		public string UPDDATE { get; set; }
		//field GENDER
		[FieldData("GENDER", "INTEGER")]
		public int GENDER { get; set; }
		//field ASSET_NAME
		[FieldData("ASSET_NAME", "TEXT")]
		public string ASSETNAME { get; set; }
		//field ASSET_PATH
		[FieldData("ASSET_PATH", "TEXT")]
		public string ASSETPATH { get; set; }
		//field MAX_RANK_ASSET_NAME
		[FieldData("MAX_RANK_ASSET_NAME", "TEXT")]
		public string MAXRANKASSETNAME { get; set; }
		//field MAX_RANK_ASSET_PATH
		[FieldData("MAX_RANK_ASSET_PATH", "TEXT")]
		public string MAXRANKASSETPATH { get; set; }
		//field SERIES_ID
		[FieldData("SERIES_ID", "INTEGER")]
		public int SERIESID { get; set; }
		//field SERIES_TYPE
		[FieldData("SERIES_TYPE", "TEXT")]
		public string SERIESTYPE { get; set; }
		//field ITEM_NAME
		[FieldData("ITEM_NAME", "TEXT")]
		public string ITEMNAME { get; set; }
		//field RARE
		[FieldData("RARE", "INTEGER")]
		public int RARE { get; set; }
		//field MAX_RANK
		[FieldData("MAX_RANK", "INTEGER")]
		public int MAXRANK { get; set; }
		//field AVATAR_ITEM_TYPE
		[FieldData("AVATAR_ITEM_TYPE", "INTEGER")]
		public int AVATARITEMTYPE { get; set; }
		//field CATEGORY
		[FieldData("CATEGORY", "TEXT")]
		public string CATEGORY { get; set; }
		//field ICON_ASSET_PATH
		[FieldData("ICON_ASSET_PATH", "TEXT")]
		public string ICONASSETPATH { get; set; }
		//field PRIMARY_SKILL_ID
		[FieldData("PRIMARY_SKILL_ID", "INTEGER")]
		public int PRIMARYSKILLID { get; set; }
		//field PRIMARY_SKILL_LV
		[FieldData("PRIMARY_SKILL_LV", "INTEGER")]
		public int PRIMARYSKILLLV { get; set; }
		//field PRIMARY_SKILL_USAGE_CNT
		[FieldData("PRIMARY_SKILL_USAGE_CNT", "INTEGER")]
		public int PRIMARYSKILLUSAGECNT { get; set; }
		//field PRIMARY_SKILL_NAME
		[FieldData("PRIMARY_SKILL_NAME", "TEXT")]
		public string PRIMARYSKILLNAME { get; set; }
		//field PRIMARY_SKILL_EXPLAIN
		[FieldData("PRIMARY_SKILL_EXPLAIN", "TEXT")]
		public string PRIMARYSKILLEXPLAIN { get; set; }
		//field SECONDARY_SKILL_ID
		[FieldData("SECONDARY_SKILL_ID", "INTEGER")]
		public int SECONDARYSKILLID { get; set; }
		//field SECONDARY_SKILL_LV
		[FieldData("SECONDARY_SKILL_LV", "INTEGER")]
		public int SECONDARYSKILLLV { get; set; }
		//field SECONDARY_SKILL_USAGE_CNT
		[FieldData("SECONDARY_SKILL_USAGE_CNT", "INTEGER")]
		public int SECONDARYSKILLUSAGECNT { get; set; }
		//field SECONDARY_SKILL_NAME
		[FieldData("SECONDARY_SKILL_NAME", "TEXT")]
		public string SECONDARYSKILLNAME { get; set; }
		//field SECONDARY_SKILL_EXPLAIN
		[FieldData("SECONDARY_SKILL_EXPLAIN", "TEXT")]
		public string SECONDARYSKILLEXPLAIN { get; set; }
		//field IS_NEW
		[FieldData("IS_NEW", "INTEGER")]
		public int ISNEW { get; set; }

		/// <summary>
		/// ToString writes this item as one JSON object, using the same hand-built scheme as the
		/// book class: FieldData column names as keys and each property's ToJson() text as values.
		/// </summary>
		public override string ToString ()
		{
			// There are 36 entries in declaration order, beginning with ID, USER_ID,
			// AVATAR_ITEM_ID and BOOK_ID, so a new property needs its own line here or it will be
			// missing from the output.
			string[] fieldArray = new string[]
			{
			"\"ID\":" + this.ID.ToJson(),
			"\"USER_ID\":" + this.USERID.ToJson(),
			"\"AVATAR_ITEM_ID\":" + this.AVATARITEMID.ToJson(),
			"\"BOOK_ID\":" + this.BOOKID.ToJson(),
			"\"TARGET_SET_ID\":" + this.TARGETSETID.ToJson(),
			"\"STATUS\":" + this.STATUS.ToJson(),
			"\"RANK\":" + this.RANK.ToJson(),
			"\"FAVORITE\":" + this.FAVORITE.ToJson(),
			"\"ITEM_COST\":" + this.ITEMCOST.ToJson(),
			"\"ENABLE\":" + this.ENABLE.ToJson(),
			"\"INS_DATE\":" + this.INSDATE.ToJson(),
			"\"UPD_DATE\":" + this.UPDDATE.ToJson(),
			"\"GENDER\":" + this.GENDER.ToJson(),
			"\"ASSET_NAME\":" + this.ASSETNAME.ToJson(),
			"\"ASSET_PATH\":" + this.ASSETPATH.ToJson(),
			"\"MAX_RANK_ASSET_NAME\":" + this.MAXRANKASSETNAME.ToJson(),
			"\"MAX_RANK_ASSET_PATH\":" + this.MAXRANKASSETPATH.ToJson(),
			"\"SERIES_ID\":" + this.SERIESID.ToJson(),
			"\"SERIES_TYPE\":" + this.SERIESTYPE.ToJson(),
			"\"ITEM_NAME\":" + this.ITEMNAME.ToJson(),
			"\"RARE\":" + this.RARE.ToJson(),
			"\"MAX_RANK\":" + this.MAXRANK.ToJson(),
			"\"AVATAR_ITEM_TYPE\":" + this.AVATARITEMTYPE.ToJson(),
			"\"CATEGORY\":" + this.CATEGORY.ToJson(),
			"\"ICON_ASSET_PATH\":" + this.ICONASSETPATH.ToJson(),
			"\"PRIMARY_SKILL_ID\":" + this.PRIMARYSKILLID.ToJson(),
			"\"PRIMARY_SKILL_LV\":" + this.PRIMARYSKILLLV.ToJson(),
			"\"PRIMARY_SKILL_USAGE_CNT\":" + this.PRIMARYSKILLUSAGECNT.ToJson(),
			"\"PRIMARY_SKILL_NAME\":" + this.PRIMARYSKILLNAME.ToJson(),
			"\"PRIMARY_SKILL_EXPLAIN\":" + this.PRIMARYSKILLEXPLAIN.ToJson(),
			"\"SECONDARY_SKILL_ID\":" + this.SECONDARYSKILLID.ToJson(),
			"\"SECONDARY_SKILL_LV\":" + this.SECONDARYSKILLLV.ToJson(),
			"\"SECONDARY_SKILL_USAGE_CNT\":" + this.SECONDARYSKILLUSAGECNT.ToJson(),
			"\"SECONDARY_SKILL_NAME\":" + this.SECONDARYSKILLNAME.ToJson(),
			"\"SECONDARY_SKILL_EXPLAIN\":" + this.SECONDARYSKILLEXPLAIN.ToJson(),
			"\"IS_NEW\":" + this.ISNEW.ToJson()
			};
			// Joining with commas and wrapping the result in braces gives a single object with no
			// trailing separator, whatever the entry count.
			return "{" + string.Join(",", fieldArray) + "}";
		}

		/// <summary>
		/// Parse builds one L_USER_AVATAR_ITEM from a JSON object; ToObject throws on malformed
		/// text, and anything after that is left to Create.
		/// </summary>
		public static L_USER_AVATAR_ITEM Parse(string json) {
			// Create receives null as its argument, just as in the book class's Parse.
			return JsonMapper.ToObject (json).Create<L_USER_AVATAR_ITEM>(null);
		}
	
		/// <summary>
		/// ParseList expects a JSON array and returns the List that Create builds from the parsed
		/// tree.
		/// </summary>
		public static List<L_USER_AVATAR_ITEM> ParseList(string json) {
			return JsonMapper.ToObject (json).Create<List<L_USER_AVATAR_ITEM>> (null);
		}
	}
}
