/*
 * Converts in both directions between LitJson JsonData trees and several record types: user
 * avatar, avatar book, avatar item, avatar material, area and attribute, plus helpers for the
 * treasure and avatar types. Outbound, a record's own ToString supplies JSON text. ToJsonData
 * parses that text back into a JsonData tree, and sequences go element by element through a
 * two-argument ToJsonData overload with a converter. Inbound, each single-record Create reads keys
 * by exact name and copies any that are present onto a new instance. Each list Create walks its
 * input by index and passes every element to the single-record Create. The second parameter of
 * every Create is a typed null that is never read and only picks the overload.
 */
namespace BrireFen.WebApi
{
	using System.Collections;
	using System.Collections.Generic;
	using LitJson;

	public static partial class JsonExtensions
	{
		/// <summary>
		/// Builds a list of L_TEMP_TREASURE by passing each entry to the element-level Create. Null
		/// or a scalar input yields null, while an empty array yields an empty list, so callers can
		/// tell an absent value from an empty one.
		/// </summary>
		public static List<L_TEMP_TREASURE> Create(this JsonData jsonData, List<L_TEMP_TREASURE> dummy)
		{
			// Objects pass this check as well as arrays. LitJson's integer indexer visits an
			// object's member values by position, so an object input produces one entry per
			// member.
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<L_TEMP_TREASURE>() ;
			// One entry is added per element, in input order. Null results are not filtered out,
			// so the list length always equals jsonData.Count.
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				// Casting null to L_TEMP_TREASURE selects the element overload at compile time.
				// Without the cast, the call could not choose among the many Create overloads on
				// JsonData.
				table.Add(jsonData[i].Create((L_TEMP_TREASURE)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// A null record gives the literal text "null", so the result is still valid JSON.
		/// Otherwise the record's ToString output is returned as its JSON form.
		/// </summary>
		public static string ToJson(this L_USER_AVATAR item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Unlike ToJson, this has no null guard, so a null item throws NullReferenceException. The
		/// ToString text is reparsed by JsonMapper.ToObject, so ToString must emit well-formed JSON
		/// or the parse throws.
		/// </summary>
		public static JsonData ToJsonData(this L_USER_AVATAR item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Passes the single-item overload above as the per-element converter. Each element
		/// therefore costs one ToString plus one full JSON parse.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<L_USER_AVATAR> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads an L_USER_AVATAR from a JSON object; null, arrays and scalars give null. Every key
		/// is optional, and a missing key leaves the property at whatever the parameterless
		/// constructor set. Keys match exactly in uppercase with underscores, while the properties
		/// drop the underscores. For example, {"USER_ID": 12, "IS_ACTIVE": 1} sets USERID = 12 and
		/// ISACTIVE = 1 and touches nothing else.
		/// </summary>
		public static L_USER_AVATAR Create(this JsonData jsonData, L_USER_AVATAR dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			L_USER_AVATAR item = new L_USER_AVATAR();
			JsonData _ID ;
			// LitJson's explicit int conversion throws InvalidCastException unless the value is
			// stored as an int. A value like 3.5, or a number too large for int (which LitJson
			// holds as a long), fails the whole record instead of being coerced.
			if( jsonData.TryGetValue( "ID" , out _ID ) )
			{
				item.ID = (int)_ID ;
			}
			JsonData _USER_ID ;
			if( jsonData.TryGetValue( "USER_ID" , out _USER_ID ) )
			{
				item.USERID = (int)_USER_ID ;
			}
			JsonData _AVATAR_ID ;
			if( jsonData.TryGetValue( "AVATAR_ID" , out _AVATAR_ID ) )
			{
				item.AVATARID = (int)_AVATAR_ID ;
			}
			JsonData _HAIR_ID ;
			if( jsonData.TryGetValue( "HAIR_ID" , out _HAIR_ID ) )
			{
				item.HAIRID = (int)_HAIR_ID ;
			}
			JsonData _CLOTHE_ID ;
			if( jsonData.TryGetValue( "CLOTHE_ID" , out _CLOTHE_ID ) )
			{
				item.CLOTHEID = (int)_CLOTHE_ID ;
			}
			JsonData _LEFT_ID ;
			if( jsonData.TryGetValue( "LEFT_ID" , out _LEFT_ID ) )
			{
				item.LEFTID = (int)_LEFT_ID ;
			}
			JsonData _RIGHT_ID ;
			if( jsonData.TryGetValue( "RIGHT_ID" , out _RIGHT_ID ) )
			{
				item.RIGHTID = (int)_RIGHT_ID ;
			}
			JsonData _IS_ACTIVE ;
			// Flags such as IS_ACTIVE, ENABLE and IS_NEW are read as integers. A JSON true or
			// false here fails the int cast.
			if( jsonData.TryGetValue( "IS_ACTIVE" , out _IS_ACTIVE ) )
			{
				item.ISACTIVE = (int)_IS_ACTIVE ;
			}
			JsonData _AVATAR_COSTS ;
			if( jsonData.TryGetValue( "AVATAR_COSTS" , out _AVATAR_COSTS ) )
			{
				item.AVATARCOSTS = (int)_AVATAR_COSTS ;
			}
			JsonData _ENABLE ;
			if( jsonData.TryGetValue( "ENABLE" , out _ENABLE ) )
			{
				item.ENABLE = (int)_ENABLE ;
			}
			JsonData _INS_DATE ;
			// The insert and update timestamps are copied as raw strings without parsing. A
			// numeric value under these keys makes the string cast throw.
			if( jsonData.TryGetValue( "INS_DATE" , out _INS_DATE ) )
			{
				item.INSDATE = (string)_INS_DATE ;
			}
			JsonData _UPD_DATE ;
			if( jsonData.TryGetValue( "UPD_DATE" , out _UPD_DATE ) )
			{
				item.UPDDATE = (string)_UPD_DATE ;
			}
			JsonData _CHARACTER_ID ;
			if( jsonData.TryGetValue( "CHARACTER_ID" , out _CHARACTER_ID ) )
			{
				item.CHARACTERID = (int)_CHARACTER_ID ;
			}
			JsonData _GENDER ;
			if( jsonData.TryGetValue( "GENDER" , out _GENDER ) )
			{
				item.GENDER = (int)_GENDER ;
			}
			JsonData _ASSET_NAME ;
			// Asset name and path are kept as two separate strings and are not combined here.
			if( jsonData.TryGetValue( "ASSET_NAME" , out _ASSET_NAME ) )
			{
				item.ASSETNAME = (string)_ASSET_NAME ;
			}
			JsonData _ASSET_PATH ;
			if( jsonData.TryGetValue( "ASSET_PATH" , out _ASSET_PATH ) )
			{
				item.ASSETPATH = (string)_ASSET_PATH ;
			}
			JsonData _SERIES_ID ;
			if( jsonData.TryGetValue( "SERIES_ID" , out _SERIES_ID ) )
			{
				item.SERIESID = (int)_SERIES_ID ;
			}
			JsonData _IS_NEW ;
			if( jsonData.TryGetValue( "IS_NEW" , out _IS_NEW ) )
			{
				item.ISNEW = (int)_IS_NEW ;
			}
			return  item ;
		}

		/// <summary>
		/// Turns a JSON array of avatar rows into a list with the same length and order as the
		/// input.
		/// </summary>
		public static List<L_USER_AVATAR> Create(this JsonData jsonData, List<L_USER_AVATAR> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<L_USER_AVATAR>() ;
			// Non-object elements become null entries rather than being skipped. For example,
			// [{"ID": 1}, 7] yields two entries: an avatar with ID = 1, then null.
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				table.Add(jsonData[i].Create((L_USER_AVATAR)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Follows the same null-to-"null" rule as the other ToJson helpers, relying on the book
		/// record's ToString for the JSON text.
		/// </summary>
		public static string ToJson(this L_USER_AVATAR_BOOK item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Throws on a null book, because ToString is called before any parsing.
		/// </summary>
		public static JsonData ToJsonData(this L_USER_AVATAR_BOOK item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Converts each book through the single-item overload above.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<L_USER_AVATAR_BOOK> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads an avatar book row, or returns null unless the input is a JSON object. Besides
		/// identity and asset keys, a book carries a MIN_ and a MAX_ block of cost and skill
		/// fields, each with primary and secondary skill id, level, usage count, name and
		/// explanation. Each key is read on its own, so a payload may supply one block and leave
		/// the other at defaults.
		/// </summary>
		public static L_USER_AVATAR_BOOK Create(this JsonData jsonData, L_USER_AVATAR_BOOK dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			L_USER_AVATAR_BOOK item = new L_USER_AVATAR_BOOK();
			JsonData _ID ;
			if( jsonData.TryGetValue( "ID" , out _ID ) )
			{
				item.ID = (int)_ID ;
			}
			JsonData _USER_ID ;
			if( jsonData.TryGetValue( "USER_ID" , out _USER_ID ) )
			{
				item.USERID = (int)_USER_ID ;
			}
			JsonData _AVATAR_ITEM_ID ;
			if( jsonData.TryGetValue( "AVATAR_ITEM_ID" , out _AVATAR_ITEM_ID ) )
			{
				item.AVATARITEMID = (int)_AVATAR_ITEM_ID ;
			}
			// IS_MAX_RANK is an integer flag, separate from the numeric MAX_RANK read further
			// down.
			JsonData _IS_MAX_RANK ;
			if( jsonData.TryGetValue( "IS_MAX_RANK" , out _IS_MAX_RANK ) )
			{
				item.ISMAXRANK = (int)_IS_MAX_RANK ;
			}
			JsonData _ENABLE ;
			if( jsonData.TryGetValue( "ENABLE" , out _ENABLE ) )
			{
				item.ENABLE = (int)_ENABLE ;
			}
			JsonData _INS_DATE ;
			if( jsonData.TryGetValue( "INS_DATE" , out _INS_DATE ) )
			{
				item.INSDATE = (string)_INS_DATE ;
			}
			JsonData _UPD_DATE ;
			if( jsonData.TryGetValue( "UPD_DATE" , out _UPD_DATE ) )
			{
				item.UPDDATE = (string)_UPD_DATE ;
			}
			JsonData _TARGET_SET_ID ;
			if( jsonData.TryGetValue( "TARGET_SET_ID" , out _TARGET_SET_ID ) )
			{
				item.TARGETSETID = (int)_TARGET_SET_ID ;
			}
			JsonData _GENDER ;
			if( jsonData.TryGetValue( "GENDER" , out _GENDER ) )
			{
				item.GENDER = (int)_GENDER ;
			}
			JsonData _ASSET_NAME ;
			if( jsonData.TryGetValue( "ASSET_NAME" , out _ASSET_NAME ) )
			{
				item.ASSETNAME = (string)_ASSET_NAME ;
			}
			JsonData _ASSET_PATH ;
			if( jsonData.TryGetValue( "ASSET_PATH" , out _ASSET_PATH ) )
			{
				item.ASSETPATH = (string)_ASSET_PATH ;
			}
			// The max-rank asset name and path are a second pair next to ASSET_NAME/ASSET_PATH.
			// Both pairs are copied unchanged and neither replaces the other.
			JsonData _MAX_RANK_ASSET_NAME ;
			if( jsonData.TryGetValue( "MAX_RANK_ASSET_NAME" , out _MAX_RANK_ASSET_NAME ) )
			{
				item.MAXRANKASSETNAME = (string)_MAX_RANK_ASSET_NAME ;
			}
			JsonData _MAX_RANK_ASSET_PATH ;
			if( jsonData.TryGetValue( "MAX_RANK_ASSET_PATH" , out _MAX_RANK_ASSET_PATH ) )
			{
				item.MAXRANKASSETPATH = (string)_MAX_RANK_ASSET_PATH ;
			}
			JsonData _SERIES_ID ;
			if( jsonData.TryGetValue( "SERIES_ID" , out _SERIES_ID ) )
			{
				item.SERIESID = (int)_SERIES_ID ;
			}
			// SERIES_TYPE and CATEGORY are strings while SERIES_ID and AVATAR_ITEM_TYPE are ints.
			// Sending a mixed-up type throws InvalidCastException for the whole record.
			JsonData _SERIES_TYPE ;
			if( jsonData.TryGetValue( "SERIES_TYPE" , out _SERIES_TYPE ) )
			{
				item.SERIESTYPE = (string)_SERIES_TYPE ;
			}
			JsonData _ITEM_NAME ;
			if( jsonData.TryGetValue( "ITEM_NAME" , out _ITEM_NAME ) )
			{
				item.ITEMNAME = (string)_ITEM_NAME ;
			}
			JsonData _RARE ;
			if( jsonData.TryGetValue( "RARE" , out _RARE ) )
			{
				item.RARE = (int)_RARE ;
			}
			JsonData _MAX_RANK ;
			if( jsonData.TryGetValue( "MAX_RANK" , out _MAX_RANK ) )
			{
				item.MAXRANK = (int)_MAX_RANK ;
			}
			JsonData _AVATAR_ITEM_TYPE ;
			if( jsonData.TryGetValue( "AVATAR_ITEM_TYPE" , out _AVATAR_ITEM_TYPE ) )
			{
				item.AVATARITEMTYPE = (int)_AVATAR_ITEM_TYPE ;
			}
			JsonData _CATEGORY ;
			if( jsonData.TryGetValue( "CATEGORY" , out _CATEGORY ) )
			{
				item.CATEGORY = (string)_CATEGORY ;
			}
			JsonData _ICON_ASSET_PATH ;
			if( jsonData.TryGetValue( "ICON_ASSET_PATH" , out _ICON_ASSET_PATH ) )
			{
				item.ICONASSETPATH = (string)_ICON_ASSET_PATH ;
			}
			// Start of the MIN_ block: item cost, then the primary skill's five keys, then the
			// secondary skill's five keys.
			JsonData _MIN_ITEM_COST ;
			if( jsonData.TryGetValue( "MIN_ITEM_COST" , out _MIN_ITEM_COST ) )
			{
				item.MINITEMCOST = (int)_MIN_ITEM_COST ;
			}
			JsonData _MIN_PRIMARY_SKILL_ID ;
			if( jsonData.TryGetValue( "MIN_PRIMARY_SKILL_ID" , out _MIN_PRIMARY_SKILL_ID ) )
			{
				item.MINPRIMARYSKILLID = (int)_MIN_PRIMARY_SKILL_ID ;
			}
			JsonData _MIN_PRIMARY_SKILL_LV ;
			if( jsonData.TryGetValue( "MIN_PRIMARY_SKILL_LV" , out _MIN_PRIMARY_SKILL_LV ) )
			{
				item.MINPRIMARYSKILLLV = (int)_MIN_PRIMARY_SKILL_LV ;
			}
			JsonData _MIN_PRIMARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "MIN_PRIMARY_SKILL_USAGE_CNT" , out _MIN_PRIMARY_SKILL_USAGE_CNT ) )
			{
				item.MINPRIMARYSKILLUSAGECNT = (int)_MIN_PRIMARY_SKILL_USAGE_CNT ;
			}
			JsonData _MIN_PRIMARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "MIN_PRIMARY_SKILL_NAME" , out _MIN_PRIMARY_SKILL_NAME ) )
			{
				item.MINPRIMARYSKILLNAME = (string)_MIN_PRIMARY_SKILL_NAME ;
			}
			JsonData _MIN_PRIMARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "MIN_PRIMARY_SKILL_EXPLAIN" , out _MIN_PRIMARY_SKILL_EXPLAIN ) )
			{
				item.MINPRIMARYSKILLEXPLAIN = (string)_MIN_PRIMARY_SKILL_EXPLAIN ;
			}
			JsonData _MIN_SECONDARY_SKILL_ID ;
			if( jsonData.TryGetValue( "MIN_SECONDARY_SKILL_ID" , out _MIN_SECONDARY_SKILL_ID ) )
			{
				item.MINSECONDARYSKILLID = (int)_MIN_SECONDARY_SKILL_ID ;
			}
			JsonData _MIN_SECONDARY_SKILL_LV ;
			if( jsonData.TryGetValue( "MIN_SECONDARY_SKILL_LV" , out _MIN_SECONDARY_SKILL_LV ) )
			{
				item.MINSECONDARYSKILLLV = (int)_MIN_SECONDARY_SKILL_LV ;
			}
			JsonData _MIN_SECONDARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "MIN_SECONDARY_SKILL_USAGE_CNT" , out _MIN_SECONDARY_SKILL_USAGE_CNT ) )
			{
				item.MINSECONDARYSKILLUSAGECNT = (int)_MIN_SECONDARY_SKILL_USAGE_CNT ;
			}
			JsonData _MIN_SECONDARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "MIN_SECONDARY_SKILL_NAME" , out _MIN_SECONDARY_SKILL_NAME ) )
			{
				item.MINSECONDARYSKILLNAME = (string)_MIN_SECONDARY_SKILL_NAME ;
			}
			JsonData _MIN_SECONDARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "MIN_SECONDARY_SKILL_EXPLAIN" , out _MIN_SECONDARY_SKILL_EXPLAIN ) )
			{
				item.MINSECONDARYSKILLEXPLAIN = (string)_MIN_SECONDARY_SKILL_EXPLAIN ;
			}
			// The MAX_ block mirrors the MIN_ block key for key, with only the prefix changed.
			JsonData _MAX_ITEM_COST ;
			if( jsonData.TryGetValue( "MAX_ITEM_COST" , out _MAX_ITEM_COST ) )
			{
				item.MAXITEMCOST = (int)_MAX_ITEM_COST ;
			}
			JsonData _MAX_PRIMARY_SKILL_ID ;
			if( jsonData.TryGetValue( "MAX_PRIMARY_SKILL_ID" , out _MAX_PRIMARY_SKILL_ID ) )
			{
				item.MAXPRIMARYSKILLID = (int)_MAX_PRIMARY_SKILL_ID ;
			}
			JsonData _MAX_PRIMARY_SKILL_LV ;
			if( jsonData.TryGetValue( "MAX_PRIMARY_SKILL_LV" , out _MAX_PRIMARY_SKILL_LV ) )
			{
				item.MAXPRIMARYSKILLLV = (int)_MAX_PRIMARY_SKILL_LV ;
			}
			JsonData _MAX_PRIMARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "MAX_PRIMARY_SKILL_USAGE_CNT" , out _MAX_PRIMARY_SKILL_USAGE_CNT ) )
			{
				item.MAXPRIMARYSKILLUSAGECNT = (int)_MAX_PRIMARY_SKILL_USAGE_CNT ;
			}
			JsonData _MAX_PRIMARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "MAX_PRIMARY_SKILL_NAME" , out _MAX_PRIMARY_SKILL_NAME ) )
			{
				item.MAXPRIMARYSKILLNAME = (string)_MAX_PRIMARY_SKILL_NAME ;
			}
			JsonData _MAX_PRIMARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "MAX_PRIMARY_SKILL_EXPLAIN" , out _MAX_PRIMARY_SKILL_EXPLAIN ) )
			{
				item.MAXPRIMARYSKILLEXPLAIN = (string)_MAX_PRIMARY_SKILL_EXPLAIN ;
			}
			JsonData _MAX_SECONDARY_SKILL_ID ;
			if( jsonData.TryGetValue( "MAX_SECONDARY_SKILL_ID" , out _MAX_SECONDARY_SKILL_ID ) )
			{
				item.MAXSECONDARYSKILLID = (int)_MAX_SECONDARY_SKILL_ID ;
			}
			JsonData _MAX_SECONDARY_SKILL_LV ;
			if( jsonData.TryGetValue( "MAX_SECONDARY_SKILL_LV" , out _MAX_SECONDARY_SKILL_LV ) )
			{
				item.MAXSECONDARYSKILLLV = (int)_MAX_SECONDARY_SKILL_LV ;
			}
			JsonData _MAX_SECONDARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "MAX_SECONDARY_SKILL_USAGE_CNT" , out _MAX_SECONDARY_SKILL_USAGE_CNT ) )
			{
				item.MAXSECONDARYSKILLUSAGECNT = (int)_MAX_SECONDARY_SKILL_USAGE_CNT ;
			}
			JsonData _MAX_SECONDARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "MAX_SECONDARY_SKILL_NAME" , out _MAX_SECONDARY_SKILL_NAME ) )
			{
				item.MAXSECONDARYSKILLNAME = (string)_MAX_SECONDARY_SKILL_NAME ;
			}
			JsonData _MAX_SECONDARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "MAX_SECONDARY_SKILL_EXPLAIN" , out _MAX_SECONDARY_SKILL_EXPLAIN ) )
			{
				item.MAXSECONDARYSKILLEXPLAIN = (string)_MAX_SECONDARY_SKILL_EXPLAIN ;
			}
			JsonData _IS_NEW ;
			if( jsonData.TryGetValue( "IS_NEW" , out _IS_NEW ) )
			{
				item.ISNEW = (int)_IS_NEW ;
			}
			return  item ;
		}

		/// <summary>
		/// Same list rule as the other tables: null or scalar input gives null, and each element is
		/// read by the book Create.
		/// </summary>
		public static List<L_USER_AVATAR_BOOK> Create(this JsonData jsonData, List<L_USER_AVATAR_BOOK> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<L_USER_AVATAR_BOOK>() ;
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				// The null cast to L_USER_AVATAR_BOOK routes each element to the book reader
				// rather than to another table's reader.
				table.Add(jsonData[i].Create((L_USER_AVATAR_BOOK)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Null-tolerant JSON text for an avatar item, taken from its ToString.
		/// </summary>
		public static string ToJson(this L_USER_AVATAR_ITEM item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Reparses the item's ToString output, so a null item or malformed text throws.
		/// </summary>
		public static JsonData ToJsonData(this L_USER_AVATAR_ITEM item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Per-element conversion through the single-item ToJsonData above.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<L_USER_AVATAR_ITEM> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads an avatar item row, or returns null unless the input is an object. It has the
		/// book's asset, series and rarity keys, plus per-row keys such as BOOK_ID, STATUS, RANK,
		/// FAVORITE and ITEM_COST. It has a single set of primary and secondary skill keys with no
		/// MIN_/MAX_ prefixes.
		/// </summary>
		public static L_USER_AVATAR_ITEM Create(this JsonData jsonData, L_USER_AVATAR_ITEM dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			L_USER_AVATAR_ITEM item = new L_USER_AVATAR_ITEM();
			JsonData _ID ;
			if( jsonData.TryGetValue( "ID" , out _ID ) )
			{
				item.ID = (int)_ID ;
			}
			JsonData _USER_ID ;
			if( jsonData.TryGetValue( "USER_ID" , out _USER_ID ) )
			{
				item.USERID = (int)_USER_ID ;
			}
			JsonData _AVATAR_ITEM_ID ;
			if( jsonData.TryGetValue( "AVATAR_ITEM_ID" , out _AVATAR_ITEM_ID ) )
			{
				item.AVATARITEMID = (int)_AVATAR_ITEM_ID ;
			}
			// BOOK_ID is read like any other int. No check ties it to an existing book row.
			JsonData _BOOK_ID ;
			if( jsonData.TryGetValue( "BOOK_ID" , out _BOOK_ID ) )
			{
				item.BOOKID = (int)_BOOK_ID ;
			}
			JsonData _TARGET_SET_ID ;
			if( jsonData.TryGetValue( "TARGET_SET_ID" , out _TARGET_SET_ID ) )
			{
				item.TARGETSETID = (int)_TARGET_SET_ID ;
			}
			JsonData _STATUS ;
			if( jsonData.TryGetValue( "STATUS" , out _STATUS ) )
			{
				item.STATUS = (int)_STATUS ;
			}
			JsonData _RANK ;
			if( jsonData.TryGetValue( "RANK" , out _RANK ) )
			{
				item.RANK = (int)_RANK ;
			}
			JsonData _FAVORITE ;
			if( jsonData.TryGetValue( "FAVORITE" , out _FAVORITE ) )
			{
				item.FAVORITE = (int)_FAVORITE ;
			}
			JsonData _ITEM_COST ;
			if( jsonData.TryGetValue( "ITEM_COST" , out _ITEM_COST ) )
			{
				item.ITEMCOST = (int)_ITEM_COST ;
			}
			JsonData _ENABLE ;
			if( jsonData.TryGetValue( "ENABLE" , out _ENABLE ) )
			{
				item.ENABLE = (int)_ENABLE ;
			}
			JsonData _INS_DATE ;
			if( jsonData.TryGetValue( "INS_DATE" , out _INS_DATE ) )
			{
				item.INSDATE = (string)_INS_DATE ;
			}
			JsonData _UPD_DATE ;
			if( jsonData.TryGetValue( "UPD_DATE" , out _UPD_DATE ) )
			{
				item.UPDDATE = (string)_UPD_DATE ;
			}
			JsonData _GENDER ;
			if( jsonData.TryGetValue( "GENDER" , out _GENDER ) )
			{
				item.GENDER = (int)_GENDER ;
			}
			JsonData _ASSET_NAME ;
			if( jsonData.TryGetValue( "ASSET_NAME" , out _ASSET_NAME ) )
			{
				item.ASSETNAME = (string)_ASSET_NAME ;
			}
			JsonData _ASSET_PATH ;
			if( jsonData.TryGetValue( "ASSET_PATH" , out _ASSET_PATH ) )
			{
				item.ASSETPATH = (string)_ASSET_PATH ;
			}
			JsonData _MAX_RANK_ASSET_NAME ;
			if( jsonData.TryGetValue( "MAX_RANK_ASSET_NAME" , out _MAX_RANK_ASSET_NAME ) )
			{
				item.MAXRANKASSETNAME = (string)_MAX_RANK_ASSET_NAME ;
			}
			JsonData _MAX_RANK_ASSET_PATH ;
			if( jsonData.TryGetValue( "MAX_RANK_ASSET_PATH" , out _MAX_RANK_ASSET_PATH ) )
			{
				item.MAXRANKASSETPATH = (string)_MAX_RANK_ASSET_PATH ;
			}
			JsonData _SERIES_ID ;
			if( jsonData.TryGetValue( "SERIES_ID" , out _SERIES_ID ) )
			{
				item.SERIESID = (int)_SERIES_ID ;
			}
			JsonData _SERIES_TYPE ;
			if( jsonData.TryGetValue( "SERIES_TYPE" , out _SERIES_TYPE ) )
			{
				item.SERIESTYPE = (string)_SERIES_TYPE ;
			}
			JsonData _ITEM_NAME ;
			if( jsonData.TryGetValue( "ITEM_NAME" , out _ITEM_NAME ) )
			{
				item.ITEMNAME = (string)_ITEM_NAME ;
			}
			JsonData _RARE ;
			if( jsonData.TryGetValue( "RARE" , out _RARE ) )
			{
				item.RARE = (int)_RARE ;
			}
			JsonData _MAX_RANK ;
			if( jsonData.TryGetValue( "MAX_RANK" , out _MAX_RANK ) )
			{
				item.MAXRANK = (int)_MAX_RANK ;
			}
			JsonData _AVATAR_ITEM_TYPE ;
			if( jsonData.TryGetValue( "AVATAR_ITEM_TYPE" , out _AVATAR_ITEM_TYPE ) )
			{
				item.AVATARITEMTYPE = (int)_AVATAR_ITEM_TYPE ;
			}
			JsonData _CATEGORY ;
			if( jsonData.TryGetValue( "CATEGORY" , out _CATEGORY ) )
			{
				item.CATEGORY = (string)_CATEGORY ;
			}
			JsonData _ICON_ASSET_PATH ;
			if( jsonData.TryGetValue( "ICON_ASSET_PATH" , out _ICON_ASSET_PATH ) )
			{
				item.ICONASSETPATH = (string)_ICON_ASSET_PATH ;
			}
			// The skill keys here have no MIN_/MAX_ prefix, so a book-shaped payload using
			// prefixed keys leaves these properties at their defaults.
			JsonData _PRIMARY_SKILL_ID ;
			if( jsonData.TryGetValue( "PRIMARY_SKILL_ID" , out _PRIMARY_SKILL_ID ) )
			{
				item.PRIMARYSKILLID = (int)_PRIMARY_SKILL_ID ;
			}
			JsonData _PRIMARY_SKILL_LV ;
			if( jsonData.TryGetValue( "PRIMARY_SKILL_LV" , out _PRIMARY_SKILL_LV ) )
			{
				item.PRIMARYSKILLLV = (int)_PRIMARY_SKILL_LV ;
			}
			JsonData _PRIMARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "PRIMARY_SKILL_USAGE_CNT" , out _PRIMARY_SKILL_USAGE_CNT ) )
			{
				item.PRIMARYSKILLUSAGECNT = (int)_PRIMARY_SKILL_USAGE_CNT ;
			}
			JsonData _PRIMARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "PRIMARY_SKILL_NAME" , out _PRIMARY_SKILL_NAME ) )
			{
				item.PRIMARYSKILLNAME = (string)_PRIMARY_SKILL_NAME ;
			}
			JsonData _PRIMARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "PRIMARY_SKILL_EXPLAIN" , out _PRIMARY_SKILL_EXPLAIN ) )
			{
				item.PRIMARYSKILLEXPLAIN = (string)_PRIMARY_SKILL_EXPLAIN ;
			}
			JsonData _SECONDARY_SKILL_ID ;
			if( jsonData.TryGetValue( "SECONDARY_SKILL_ID" , out _SECONDARY_SKILL_ID ) )
			{
				item.SECONDARYSKILLID = (int)_SECONDARY_SKILL_ID ;
			}
			JsonData _SECONDARY_SKILL_LV ;
			if( jsonData.TryGetValue( "SECONDARY_SKILL_LV" , out _SECONDARY_SKILL_LV ) )
			{
				item.SECONDARYSKILLLV = (int)_SECONDARY_SKILL_LV ;
			}
			JsonData _SECONDARY_SKILL_USAGE_CNT ;
			if( jsonData.TryGetValue( "SECONDARY_SKILL_USAGE_CNT" , out _SECONDARY_SKILL_USAGE_CNT ) )
			{
				item.SECONDARYSKILLUSAGECNT = (int)_SECONDARY_SKILL_USAGE_CNT ;
			}
			JsonData _SECONDARY_SKILL_NAME ;
			if( jsonData.TryGetValue( "SECONDARY_SKILL_NAME" , out _SECONDARY_SKILL_NAME ) )
			{
				item.SECONDARYSKILLNAME = (string)_SECONDARY_SKILL_NAME ;
			}
			JsonData _SECONDARY_SKILL_EXPLAIN ;
			if( jsonData.TryGetValue( "SECONDARY_SKILL_EXPLAIN" , out _SECONDARY_SKILL_EXPLAIN ) )
			{
				item.SECONDARYSKILLEXPLAIN = (string)_SECONDARY_SKILL_EXPLAIN ;
			}
			JsonData _IS_NEW ;
			if( jsonData.TryGetValue( "IS_NEW" , out _IS_NEW ) )
			{
				item.ISNEW = (int)_IS_NEW ;
			}
			return  item ;
		}

		/// <summary>
		/// Builds the avatar item list one element at a time, keeping input order and any null
		/// entries.
		/// </summary>
		public static List<L_USER_AVATAR_ITEM> Create(this JsonData jsonData, List<L_USER_AVATAR_ITEM> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<L_USER_AVATAR_ITEM>() ;
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				table.Add(jsonData[i].Create((L_USER_AVATAR_ITEM)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Returns "null" text for a null material and otherwise relies on the material's ToString.
		/// </summary>
		public static string ToJson(this L_USER_AVATAR_MATERIAL item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Throws on a null material, and throws if its ToString is not valid JSON.
		/// </summary>
		public static JsonData ToJsonData(this L_USER_AVATAR_MATERIAL item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Converts each material through the single-item overload.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<L_USER_AVATAR_MATERIAL> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads an avatar material row, or returns null unless the input is a JSON object.
		/// Quantity arrives as MATERIAL_CNT and type as the integer MATERIAL_TYPE, while name and
		/// description are strings.
		/// </summary>
		public static L_USER_AVATAR_MATERIAL Create(this JsonData jsonData, L_USER_AVATAR_MATERIAL dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			L_USER_AVATAR_MATERIAL item = new L_USER_AVATAR_MATERIAL();
			JsonData _ID ;
			if( jsonData.TryGetValue( "ID" , out _ID ) )
			{
				item.ID = (int)_ID ;
			}
			JsonData _USER_ID ;
			if( jsonData.TryGetValue( "USER_ID" , out _USER_ID ) )
			{
				item.USERID = (int)_USER_ID ;
			}
			JsonData _MATERIAL_ID ;
			if( jsonData.TryGetValue( "MATERIAL_ID" , out _MATERIAL_ID ) )
			{
				item.MATERIALID = (int)_MATERIAL_ID ;
			}
			// MATERIAL_CNT is taken as given; the code does not check for negative or zero counts.
			JsonData _MATERIAL_CNT ;
			if( jsonData.TryGetValue( "MATERIAL_CNT" , out _MATERIAL_CNT ) )
			{
				item.MATERIALCNT = (int)_MATERIAL_CNT ;
			}
			JsonData _ENABLE ;
			if( jsonData.TryGetValue( "ENABLE" , out _ENABLE ) )
			{
				item.ENABLE = (int)_ENABLE ;
			}
			JsonData _INS_DATE ;
			if( jsonData.TryGetValue( "INS_DATE" , out _INS_DATE ) )
			{
				item.INSDATE = (string)_INS_DATE ;
			}
			JsonData _UPD_DATE ;
			if( jsonData.TryGetValue( "UPD_DATE" , out _UPD_DATE ) )
			{
				item.UPDDATE = (string)_UPD_DATE ;
			}
			JsonData _MATERIAL_NAME ;
			if( jsonData.TryGetValue( "MATERIAL_NAME" , out _MATERIAL_NAME ) )
			{
				item.MATERIALNAME = (string)_MATERIAL_NAME ;
			}
			JsonData _MATERIAL_TYPE ;
			if( jsonData.TryGetValue( "MATERIAL_TYPE" , out _MATERIAL_TYPE ) )
			{
				item.MATERIALTYPE = (int)_MATERIAL_TYPE ;
			}
			JsonData _DESCRIPTION ;
			if( jsonData.TryGetValue( "DESCRIPTION" , out _DESCRIPTION ) )
			{
				item.DESCRIPTION = (string)_DESCRIPTION ;
			}
			JsonData _RANK ;
			if( jsonData.TryGetValue( "RANK" , out _RANK ) )
			{
				item.RANK = (int)_RANK ;
			}
			JsonData _ASSET_NAME ;
			if( jsonData.TryGetValue( "ASSET_NAME" , out _ASSET_NAME ) )
			{
				item.ASSETNAME = (string)_ASSET_NAME ;
			}
			JsonData _ASSET_PATH ;
			if( jsonData.TryGetValue( "ASSET_PATH" , out _ASSET_PATH ) )
			{
				item.ASSETPATH = (string)_ASSET_PATH ;
			}
			JsonData _IS_NEW ;
			if( jsonData.TryGetValue( "IS_NEW" , out _IS_NEW ) )
			{
				item.ISNEW = (int)_IS_NEW ;
			}
			return  item ;
		}

		/// <summary>
		/// Material list reader with the same shape as the others: null for non-containers, one
		/// entry per element otherwise.
		/// </summary>
		public static List<L_USER_AVATAR_MATERIAL> Create(this JsonData jsonData, List<L_USER_AVATAR_MATERIAL> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<L_USER_AVATAR_MATERIAL>() ;
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				table.Add(jsonData[i].Create((L_USER_AVATAR_MATERIAL)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Null-tolerant JSON text for an area record.
		/// </summary>
		public static string ToJson(this M_AREA item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Parses the area's ToString output back into a JsonData tree, and throws on a null area.
		/// </summary>
		public static JsonData ToJsonData(this M_AREA item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Converts each area through the single-item overload.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<M_AREA> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads an area row keyed by AREA_ID; unlike the user tables there is no ID or USER_ID
		/// key. The two reward ids, the music id and MAX_NOTE are ints, and the remaining keys are
		/// strings.
		/// </summary>
		public static M_AREA Create(this JsonData jsonData, M_AREA dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			M_AREA item = new M_AREA();
			JsonData _AREA_ID ;
			if( jsonData.TryGetValue( "AREA_ID" , out _AREA_ID ) )
			{
				item.AREAID = (int)_AREA_ID ;
			}
			JsonData _NAME ;
			if( jsonData.TryGetValue( "NAME" , out _NAME ) )
			{
				item.NAME = (string)_NAME ;
			}
			JsonData _COMMENT ;
			if( jsonData.TryGetValue( "COMMENT" , out _COMMENT ) )
			{
				item.COMMENT = (string)_COMMENT ;
			}
			JsonData _CLEAR_REWARD_ID ;
			if( jsonData.TryGetValue( "CLEAR_REWARD_ID" , out _CLEAR_REWARD_ID ) )
			{
				item.CLEARREWARDID = (int)_CLEAR_REWARD_ID ;
			}
			JsonData _COMP_REWARD_ID ;
			if( jsonData.TryGetValue( "COMP_REWARD_ID" , out _COMP_REWARD_ID ) )
			{
				item.COMPREWARDID = (int)_COMP_REWARD_ID ;
			}
			JsonData _MUSIC_ID ;
			if( jsonData.TryGetValue( "MUSIC_ID" , out _MUSIC_ID ) )
			{
				item.MUSICID = (int)_MUSIC_ID ;
			}
			JsonData _MAX_NOTE ;
			if( jsonData.TryGetValue( "MAX_NOTE" , out _MAX_NOTE ) )
			{
				item.MAXNOTE = (int)_MAX_NOTE ;
			}
			// Image and BGM resources each come as a separate path and file name. Both are stored
			// unchanged, with no joining or validation.
			JsonData _RESOURCES_IMG_PATH ;
			if( jsonData.TryGetValue( "RESOURCES_IMG_PATH" , out _RESOURCES_IMG_PATH ) )
			{
				item.RESOURCESIMGPATH = (string)_RESOURCES_IMG_PATH ;
			}
			JsonData _RESOURCES_IMG_FILE_NAME ;
			if( jsonData.TryGetValue( "RESOURCES_IMG_FILE_NAME" , out _RESOURCES_IMG_FILE_NAME ) )
			{
				item.RESOURCESIMGFILENAME = (string)_RESOURCES_IMG_FILE_NAME ;
			}
			JsonData _RESOURCES_BGM_PATH ;
			if( jsonData.TryGetValue( "RESOURCES_BGM_PATH" , out _RESOURCES_BGM_PATH ) )
			{
				item.RESOURCESBGMPATH = (string)_RESOURCES_BGM_PATH ;
			}
			JsonData _RESOURCES_BGM_FILE_NAME ;
			if( jsonData.TryGetValue( "RESOURCES_BGM_FILE_NAME" , out _RESOURCES_BGM_FILE_NAME ) )
			{
				item.RESOURCESBGMFILENAME = (string)_RESOURCES_BGM_FILE_NAME ;
			}
			return  item ;
		}

		/// <summary>
		/// Area list reader. An empty array gives an empty list, and null gives null.
		/// </summary>
		public static List<M_AREA> Create(this JsonData jsonData, List<M_AREA> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<M_AREA>() ;
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				table.Add(jsonData[i].Create((M_AREA)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Null-tolerant JSON text for an attribute record.
		/// </summary>
		public static string ToJson(this M_ATTRIBUTE item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Parses the attribute's ToString output, and throws on a null attribute.
		/// </summary>
		public static JsonData ToJsonData(this M_ATTRIBUTE item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Converts each attribute through the single-item overload.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<M_ATTRIBUTE> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}

		/// <summary>
		/// Reads only ATTRIBUTE_ID (int) and ATTRIBUTE_NAME (string). Any other keys in the object
		/// are ignored, and a non-object input gives null.
		/// </summary>
		public static M_ATTRIBUTE Create(this JsonData jsonData, M_ATTRIBUTE dummy)
		{
			if( jsonData == null || !jsonData.IsObject )
			{
				return  null ;
			}
			M_ATTRIBUTE item = new M_ATTRIBUTE();
			JsonData _ATTRIBUTE_ID ;
			if( jsonData.TryGetValue( "ATTRIBUTE_ID" , out _ATTRIBUTE_ID ) )
			{
				item.ATTRIBUTEID = (int)_ATTRIBUTE_ID ;
			}
			JsonData _ATTRIBUTE_NAME ;
			if( jsonData.TryGetValue( "ATTRIBUTE_NAME" , out _ATTRIBUTE_NAME ) )
			{
				item.ATTRIBUTENAME = (string)_ATTRIBUTE_NAME ;
			}
			return  item ;
		}

		/// <summary>
		/// Attribute list reader that keeps input order and passes each element to the attribute
		/// Create.
		/// </summary>
		public static List<M_ATTRIBUTE> Create(this JsonData jsonData, List<M_ATTRIBUTE> dummy)
		{
			if( jsonData == null || ( !jsonData.IsObject && !jsonData.IsArray ) )
			{
				return  null ;
			}
			var table = new List<M_ATTRIBUTE>() ;
			for( var i = 0 ; i < jsonData.Count ; ++i )
			{
				table.Add(jsonData[i].Create((M_ATTRIBUTE)null)) ;
			}
			return table ;
		}

		/// <summary>
		/// Returns "null" text for a null avatar and otherwise the avatar's ToString.
		/// </summary>
		public static string ToJson(this M_AVATAR item)
		{
			return item != null ? item.ToString() : "null" ;
		}

		/// <summary>
		/// Reparses the avatar's ToString text, so a null avatar or malformed output throws.
		/// </summary>
		public static JsonData ToJsonData(this M_AVATAR item)
		{
			return JsonMapper.ToObject(item.ToString()) ;
		}

		/// <summary>
		/// Converts a sequence of avatars element by element through the single-item overload
		/// above.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<M_AVATAR> list)
		{
			return  ToJsonData(list , x => x.ToJsonData()) ;
		}
	}
}
