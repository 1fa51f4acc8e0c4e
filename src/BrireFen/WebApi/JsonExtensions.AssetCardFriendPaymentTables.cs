/*
 * Maps LitJson JsonData trees to and from a family of row types, as extension methods on a shared
 * static partial class. Each Create overload is picked by the static type of its dummy argument,
 * which is never read, so a caller writes node.Create((L_CARD)null) to choose the target. The
 * single-row form copies each recognised upper-case key into the matching field, and the list form
 * calls the single-row form once per element. Going the other way, ToJson returns the row's own
 * ToString text and ToJsonData parses that same text back into a JsonData, so both depend on
 * ToString producing JSON. No static state is kept between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using LitJson;

namespace BrireFen.WebApi {
	public static partial class
	JsonExtensions {
		
		/// <summary>
		/// Builds one L_ASSET_BUNDLE_LIST from a JSON object. Keys are matched exactly in their
		/// upper-case snake form. Any absent key leaves its field at the value new
		/// L_ASSET_BUNDLE_LIST() gives it, so a partial object yields a partly filled row rather
		/// than an error.
		/// </summary>
		public static L_ASSET_BUNDLE_LIST Create( this JsonData jsonData, L_ASSET_BUNDLE_LIST dummy )
		{
			// A null input, or any node that is not an object (array, string, number), returns
			// null instead of throwing. This is why the list readers can hold null entries.
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_ASSET_BUNDLE_LIST result = new L_ASSET_BUNDLE_LIST();

			// Every field follows the same look-up-then-assign pattern, so a missing key never
			// overwrites a default. The explicit LitJson casts expect the node to already hold
			// that JSON type; for example, an int column sent as a quoted string is not converted
			// here.
			JsonData ASSET_BUNDLE_PATH_;
			if( jsonData.TryGetValue( "ASSET_BUNDLE_PATH", out ASSET_BUNDLE_PATH_ ) )
			{
				result.ASSETBUNDLEPATH = (string)ASSET_BUNDLE_PATH_;
			}
		
			JsonData ASSET_BUNDLE_NAME_;
			if( jsonData.TryGetValue( "ASSET_BUNDLE_NAME", out ASSET_BUNDLE_NAME_ ) )
			{
				result.ASSETBUNDLENAME = (string)ASSET_BUNDLE_NAME_;
			}
		
			JsonData CHECKSUM_;
			if( jsonData.TryGetValue( "CHECKSUM", out CHECKSUM_ ) )
			{
				// CHECKSUM goes through text rather than a cast, so int, long and numeric-string
				// nodes are all accepted. An int node 42 prints as "42" and parses to 42L, and
				// 5000000000, which is beyond int range, still parses. Text outside long range
				// makes long.Parse throw OverflowException, and non-numeric text throws
				// FormatException.
				result.CHECKSUM = long.Parse( CHECKSUM_.ToString() );	
			}
		
			JsonData VERSION_;
			if( jsonData.TryGetValue( "VERSION", out VERSION_ ) )
			{
				result.VERSION = (int)VERSION_;
			}
		
			JsonData IS_DOWNLOAD_;
			if( jsonData.TryGetValue( "IS_DOWNLOAD", out IS_DOWNLOAD_ ) )
			{
				// IS_DOWNLOAD, CACHE_TYPE and DELETE_TYPE are stored as plain ints. Nothing in
				// this method limits them to particular values.
				result.ISDOWNLOAD = (int)IS_DOWNLOAD_;
			}
		
			JsonData CACHE_TYPE_;
			if( jsonData.TryGetValue( "CACHE_TYPE", out CACHE_TYPE_ ) )
			{
				result.CACHETYPE = (int)CACHE_TYPE_;
			}
		
			JsonData DELETE_TYPE_;
			if( jsonData.TryGetValue( "DELETE_TYPE", out DELETE_TYPE_ ) )
			{
				result.DELETETYPE = (int)DELETE_TYPE_;
			}
		
			JsonData END_DATE_;
			if( jsonData.TryGetValue( "END_DATE", out END_DATE_ ) )
			{
				// END_DATE stays as the raw string from the payload, with no date parsing. ENDDATE
				// holds whatever text was sent.
				result.ENDDATE = (string)END_DATE_;
			}
		
			JsonData CHECK_DATE_;
			if( jsonData.TryGetValue( "CHECK_DATE", out CHECK_DATE_ ) )
			{
				result.CHECKDATE = (int)CHECK_DATE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// Turns a JSON array into a list with one row per element, in source order. An empty array
		/// gives an empty list, not null.
		/// </summary>
		public static List<L_ASSET_BUNDLE_LIST> Create( this JsonData jsonData, List<L_ASSET_BUNDLE_LIST> dummy )
		{
			// Because && binds tighter than ||, this reads as "null, or neither object nor array".
			// An object node is therefore accepted too, and its members are then walked by
			// position through the int indexer, with Count being the member count.
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_ASSET_BUNDLE_LIST> result = new List<L_ASSET_BUNDLE_LIST>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				// Each element goes through the single-row Create. An element that is not an
				// object is added as a null entry, so the list length always equals
				// jsonData.Count.
				result.Add(jsonData[index].Create((L_ASSET_BUNDLE_LIST)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns L_BOOK.ToString as the row's JSON text. A null item yields the four-character
		/// literal null instead of throwing.
		/// </summary>
		public static string ToJson( this L_BOOK item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the row's ToString output with JsonMapper.ToObject. This overload has no null
		/// guard, unlike ToJson, so item must be non-null. Text that is not valid JSON makes the
		/// parse throw.
		/// </summary>
		public static JsonData ToJsonData( this L_BOOK item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		/// <summary>
		/// Passes each element to the generic ToJsonData overload, with a selector that calls the
		/// single-row conversion above. That selector has no null check of its own.
		/// </summary>
		public static JsonData ToJsonData( this IEnumerable<L_BOOK> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads one book row under the same rules as the other single-row readers: a non-object
		/// gives null, absent keys keep constructor defaults, and dummy is unused. The numeric
		/// columns are cast straight to int, so they expect int nodes.
		/// </summary>
		public static L_BOOK Create( this JsonData jsonData, L_BOOK dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_BOOK result = new L_BOOK();

			JsonData CARD_ID_;
			// CARD_ID and BOOK_ID are separate keys copied into separate fields. No link between
			// them is checked here.
			if( jsonData.TryGetValue( "CARD_ID", out CARD_ID_ ) )
			{
				result.CARDID = (int)CARD_ID_;
			}
		
			JsonData CARD_NAME_;
			if( jsonData.TryGetValue( "CARD_NAME", out CARD_NAME_ ) )
			{
				result.CARDNAME = (string)CARD_NAME_;
			}
		
			JsonData BOOK_ID_;
			if( jsonData.TryGetValue( "BOOK_ID", out BOOK_ID_ ) )
			{
				result.BOOKID = (int)BOOK_ID_;
			}
		
			JsonData TYPE_;
			if( jsonData.TryGetValue( "TYPE", out TYPE_ ) )
			{
				result.TYPE = (int)TYPE_;
			}
		
			JsonData OWN_TYPE_;
			if( jsonData.TryGetValue( "OWN_TYPE", out OWN_TYPE_ ) )
			{
				result.OWNTYPE = (int)OWN_TYPE_;
			}
		
			// Only the *_INIT stats appear in this row. Unlike L_CARD, no current HP, ATT or DEF
			// is read.
			JsonData HP_INIT_;
			if( jsonData.TryGetValue( "HP_INIT", out HP_INIT_ ) )
			{
				result.HPINIT = (int)HP_INIT_;
			}
		
			JsonData ATT_INIT_;
			if( jsonData.TryGetValue( "ATT_INIT", out ATT_INIT_ ) )
			{
				result.ATTINIT = (int)ATT_INIT_;
			}
		
			JsonData DEF_INIT_;
			if( jsonData.TryGetValue( "DEF_INIT", out DEF_INIT_ ) )
			{
				result.DEFINIT = (int)DEF_INIT_;
			}
		
			JsonData COST_;
			if( jsonData.TryGetValue( "COST", out COST_ ) )
			{
				result.COST = (int)COST_;
			}
		
			JsonData RARE_;
			if( jsonData.TryGetValue( "RARE", out RARE_ ) )
			{
				result.RARE = (int)RARE_;
			}
		
			JsonData IS_NEW_;
			if( jsonData.TryGetValue( "IS_NEW", out IS_NEW_ ) )
			{
				// IS_NEW is read as an int, not a bool, so the payload must carry a number such as
				// 0 or 1. A JSON true or false does not pass the int cast.
				result.ISNEW = (int)IS_NEW_;
			}
		
			JsonData SKILL_NAME_;
			if( jsonData.TryGetValue( "SKILL_NAME", out SKILL_NAME_ ) )
			{
				result.SKILLNAME = (string)SKILL_NAME_;
			}
		
			JsonData SKILL_EXPLAIN_;
			if( jsonData.TryGetValue( "SKILL_EXPLAIN", out SKILL_EXPLAIN_ ) )
			{
				result.SKILLEXPLAIN = (string)SKILL_EXPLAIN_;
			}
		
			JsonData ILLUSTRATOR_;
			if( jsonData.TryGetValue( "ILLUSTRATOR", out ILLUSTRATOR_ ) )
			{
				result.ILLUSTRATOR = (string)ILLUSTRATOR_;
			}
		
			JsonData ASSET_NAME_;
			if( jsonData.TryGetValue( "ASSET_NAME", out ASSET_NAME_ ) )
			{
				// ASSET_NAME and ASSET_PATH are independent keys. Either may be present without
				// the other, leaving the missing half at its default.
				result.ASSETNAME = (string)ASSET_NAME_;
			}
		
			JsonData ASSET_PATH_;
			if( jsonData.TryGetValue( "ASSET_PATH", out ASSET_PATH_ ) )
			{
				result.ASSETPATH = (string)ASSET_PATH_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_BOOK. It accepts an array or an object and may contain null entries for
		/// non-object elements, as described for the asset bundle list.
		/// </summary>
		public static List<L_BOOK> Create( this JsonData jsonData, List<L_BOOK> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_BOOK> result = new List<L_BOOK>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_BOOK)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns L_CARD.ToString as JSON text, or the literal null for a missing card.
		/// </summary>
		public static string ToJson( this L_CARD item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the card's own ToString output. item must be non-null here.
		/// </summary>
		public static JsonData ToJsonData( this L_CARD item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_CARD> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Builds one card row. Values are copied as given: nothing here checks LV against LV_MAX,
		/// relates ID to CARD_ID, or keeps EXP between LV_BEGIN_EXP and LV_END_EXP. Out-of-range
		/// combinations therefore pass through unchanged.
		/// </summary>
		public static L_CARD Create( this JsonData jsonData, L_CARD dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_CARD result = new L_CARD();

			JsonData ID_;
			// ID and CARD_ID are distinct keys, and both are read as ints into their own fields.
			if( jsonData.TryGetValue( "ID", out ID_ ) )
			{
				result.ID = (int)ID_;
			}
		
			JsonData CARD_ID_;
			if( jsonData.TryGetValue( "CARD_ID", out CARD_ID_ ) )
			{
				result.CARDID = (int)CARD_ID_;
			}
		
			JsonData CARD_NAME_;
			if( jsonData.TryGetValue( "CARD_NAME", out CARD_NAME_ ) )
			{
				result.CARDNAME = (string)CARD_NAME_;
			}
		
			JsonData BOOK_ID_;
			if( jsonData.TryGetValue( "BOOK_ID", out BOOK_ID_ ) )
			{
				result.BOOKID = (int)BOOK_ID_;
			}
		
			JsonData TYPE_;
			if( jsonData.TryGetValue( "TYPE", out TYPE_ ) )
			{
				result.TYPE = (int)TYPE_;
			}
		
			JsonData CARD_CATEGORY_;
			if( jsonData.TryGetValue( "CARD_CATEGORY", out CARD_CATEGORY_ ) )
			{
				result.CARDCATEGORY = (int)CARD_CATEGORY_;
			}
		
			JsonData LV_;
			if( jsonData.TryGetValue( "LV", out LV_ ) )
			{
				result.LV = (int)LV_;
			}
		
			JsonData LV_MAX_;
			if( jsonData.TryGetValue( "LV_MAX", out LV_MAX_ ) )
			{
				result.LVMAX = (int)LV_MAX_;
			}
		
			JsonData SKILL_ID_;
			if( jsonData.TryGetValue( "SKILL_ID", out SKILL_ID_ ) )
			{
				result.SKILLID = (int)SKILL_ID_;
			}
		
			JsonData SKILL_LV_;
			if( jsonData.TryGetValue( "SKILL_LV", out SKILL_LV_ ) )
			{
				result.SKILLLV = (int)SKILL_LV_;
			}
		
			JsonData LIMIT_BREAK_COUNT_;
			// LIMIT_BREAK_COUNT is copied as an int with no upper bound applied.
			if( jsonData.TryGetValue( "LIMIT_BREAK_COUNT", out LIMIT_BREAK_COUNT_ ) )
			{
				result.LIMITBREAKCOUNT = (int)LIMIT_BREAK_COUNT_;
			}
		
			JsonData EXP_;
			if( jsonData.TryGetValue( "EXP", out EXP_ ) )
			{
				result.EXP = (int)EXP_;
			}
		
			JsonData MIX_GET_EXP_;
			if( jsonData.TryGetValue( "MIX_GET_EXP", out MIX_GET_EXP_ ) )
			{
				result.MIXGETEXP = (int)MIX_GET_EXP_;
			}
		
			JsonData MIX_GET_GOLD_;
			if( jsonData.TryGetValue( "MIX_GET_GOLD", out MIX_GET_GOLD_ ) )
			{
				result.MIXGETGOLD = (int)MIX_GET_GOLD_;
			}
		
			// The experience bounds are copied untouched. A row with LV_BEGIN_EXP 100, LV_END_EXP
			// 250 and EXP 180 stores exactly those three numbers, and no progress value is derived
			// from them.
			JsonData LV_BEGIN_EXP_;
			if( jsonData.TryGetValue( "LV_BEGIN_EXP", out LV_BEGIN_EXP_ ) )
			{
				result.LVBEGINEXP = (int)LV_BEGIN_EXP_;
			}
		
			JsonData LV_END_EXP_;
			if( jsonData.TryGetValue( "LV_END_EXP", out LV_END_EXP_ ) )
			{
				result.LVENDEXP = (int)LV_END_EXP_;
			}
		
			JsonData HP_INIT_;
			if( jsonData.TryGetValue( "HP_INIT", out HP_INIT_ ) )
			{
				result.HPINIT = (int)HP_INIT_;
			}
		
			JsonData ATT_INIT_;
			if( jsonData.TryGetValue( "ATT_INIT", out ATT_INIT_ ) )
			{
				result.ATTINIT = (int)ATT_INIT_;
			}
		
			JsonData DEF_INIT_;
			if( jsonData.TryGetValue( "DEF_INIT", out DEF_INIT_ ) )
			{
				result.DEFINIT = (int)DEF_INIT_;
			}
		
			// Current HP, ATT and DEF are read independently of the *_INIT keys above. Either
			// group may be absent without affecting the other.
			JsonData HP_;
			if( jsonData.TryGetValue( "HP", out HP_ ) )
			{
				result.HP = (int)HP_;
			}
		
			JsonData ATT_;
			if( jsonData.TryGetValue( "ATT", out ATT_ ) )
			{
				result.ATT = (int)ATT_;
			}
		
			JsonData DEF_;
			if( jsonData.TryGetValue( "DEF", out DEF_ ) )
			{
				result.DEF = (int)DEF_;
			}
		
			JsonData COST_;
			if( jsonData.TryGetValue( "COST", out COST_ ) )
			{
				result.COST = (int)COST_;
			}
		
			JsonData RARE_;
			if( jsonData.TryGetValue( "RARE", out RARE_ ) )
			{
				result.RARE = (int)RARE_;
			}
		
			JsonData SELL_PRICE_;
			if( jsonData.TryGetValue( "SELL_PRICE", out SELL_PRICE_ ) )
			{
				// SELL_PRICE, MIX_GET_EXP and MIX_GET_GOLD are stored as ints as sent. No scaling
				// by level or rarity happens here.
				result.SELLPRICE = (int)SELL_PRICE_;
			}
		
			JsonData FAVORITE_;
			if( jsonData.TryGetValue( "FAVORITE", out FAVORITE_ ) )
			{
				result.FAVORITE = (int)FAVORITE_;
			}
		
			JsonData IS_NEW_;
			if( jsonData.TryGetValue( "IS_NEW", out IS_NEW_ ) )
			{
				result.ISNEW = (int)IS_NEW_;
			}
		
			JsonData SKILL_NAME_;
			if( jsonData.TryGetValue( "SKILL_NAME", out SKILL_NAME_ ) )
			{
				result.SKILLNAME = (string)SKILL_NAME_;
			}
		
			JsonData SKILL_EXPLAIN_;
			if( jsonData.TryGetValue( "SKILL_EXPLAIN", out SKILL_EXPLAIN_ ) )
			{
				result.SKILLEXPLAIN = (string)SKILL_EXPLAIN_;
			}
		
			JsonData ILLUSTRATOR_;
			if( jsonData.TryGetValue( "ILLUSTRATOR", out ILLUSTRATOR_ ) )
			{
				result.ILLUSTRATOR = (string)ILLUSTRATOR_;
			}
		
			JsonData ASSET_NAME_;
			if( jsonData.TryGetValue( "ASSET_NAME", out ASSET_NAME_ ) )
			{
				result.ASSETNAME = (string)ASSET_NAME_;
			}
		
			JsonData ASSET_PATH_;
			if( jsonData.TryGetValue( "ASSET_PATH", out ASSET_PATH_ ) )
			{
				result.ASSETPATH = (string)ASSET_PATH_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_CARD. One entry is added per element, null for any element that is not
		/// an object.
		/// </summary>
		public static List<L_CARD> Create( this JsonData jsonData, List<L_CARD> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_CARD> result = new List<L_CARD>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_CARD)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the config row's ToString text, or the literal null when item is null.
		/// </summary>
		public static string ToJson( this L_CONFIG item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the config's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_CONFIG item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_CONFIG> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads a settings row. USER_ID is a plain int cast, while the two volume keys get a type
		/// check before conversion, so a mistyped volume is skipped instead of failing the cast.
		/// </summary>
		public static L_CONFIG Create( this JsonData jsonData, L_CONFIG dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_CONFIG result = new L_CONFIG();

			JsonData USER_ID_;
			if( jsonData.TryGetValue( "USER_ID", out USER_ID_ ) )
			{
				result.USERID = (int)USER_ID_;
			}
		
			JsonData BGM_VOLUMED_;
			// LitJson reads a whole number such as 1 as an int node and 0.75 as a double node, so
			// both node kinds are handled. Any other kind, for example a string or a long, is
			// skipped silently and leaves BGMVOLUMED at its default.
			if( jsonData.TryGetValue( "BGM_VOLUMED", out BGM_VOLUMED_ ) )
			{
				if(BGM_VOLUMED_ != null && BGM_VOLUMED_.IsDouble)
				{
					result.BGMVOLUMED = (double)BGM_VOLUMED_;
				}
				else if(BGM_VOLUMED_ != null && BGM_VOLUMED_.IsInt)
				{
					// The int becomes a double by printing and reparsing it: 1 turns into "1" and
					// then 1.0, and 0 into 0.0.
					result.BGMVOLUMED = double.Parse(((int)BGM_VOLUMED_).ToString());
				}
			}
		
			// Uses the same two-way check as BGM_VOLUMED. An SE_VOLUME of 0.5 is stored directly,
			// and 1 arrives as 1.0.
			JsonData SE_VOLUME_;
			if( jsonData.TryGetValue( "SE_VOLUME", out SE_VOLUME_ ) )
			{
				if(SE_VOLUME_ != null && SE_VOLUME_.IsDouble)
				{
					result.SEVOLUME = (double)SE_VOLUME_;
				}
				else if(SE_VOLUME_ != null && SE_VOLUME_.IsInt)
				{
					result.SEVOLUME = double.Parse(((int)SE_VOLUME_).ToString());
				}
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_CONFIG. An empty array yields an empty list, and a non-array, non-object
		/// input yields null.
		/// </summary>
		public static List<L_CONFIG> Create( this JsonData jsonData, List<L_CONFIG> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_CONFIG> result = new List<L_CONFIG>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_CONFIG)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the friend row's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_FRIEND item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the friend's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_FRIEND item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_FRIEND> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Builds one friend row. Each visual slot (avatar, hair, clothe, left, right) arrives as a
		/// name key and a path key that are read independently, so one half of a pair can be set
		/// while the other keeps its default.
		/// </summary>
		public static L_FRIEND Create( this JsonData jsonData, L_FRIEND dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_FRIEND result = new L_FRIEND();

			JsonData USER_ID_;
			if( jsonData.TryGetValue( "USER_ID", out USER_ID_ ) )
			{
				result.USERID = (int)USER_ID_;
			}
		
			JsonData TYPE_;
			if( jsonData.TryGetValue( "TYPE", out TYPE_ ) )
			{
				result.TYPE = (int)TYPE_;
			}
		
			JsonData STATE_ID_;
			if( jsonData.TryGetValue( "STATE_ID", out STATE_ID_ ) )
			{
				result.STATEID = (int)STATE_ID_;
			}
		
			JsonData FRIEND_NAME_;
			if( jsonData.TryGetValue( "FRIEND_NAME", out FRIEND_NAME_ ) )
			{
				result.FRIENDNAME = (string)FRIEND_NAME_;
			}
		
			JsonData COMMENT_;
			if( jsonData.TryGetValue( "COMMENT", out COMMENT_ ) )
			{
				result.COMMENT = (string)COMMENT_;
			}
		
			JsonData LV_;
			if( jsonData.TryGetValue( "LV", out LV_ ) )
			{
				result.LV = (int)LV_;
			}
		
			// LEADER_CARD_ID, CARD_LV and CARD_EXP are stored as flat ints on the friend row. No
			// L_CARD is built from them.
			JsonData LEADER_CARD_ID_;
			if( jsonData.TryGetValue( "LEADER_CARD_ID", out LEADER_CARD_ID_ ) )
			{
				result.LEADERCARDID = (int)LEADER_CARD_ID_;
			}
		
			JsonData CARD_LV_;
			if( jsonData.TryGetValue( "CARD_LV", out CARD_LV_ ) )
			{
				result.CARDLV = (int)CARD_LV_;
			}
		
			JsonData CARD_EXP_;
			if( jsonData.TryGetValue( "CARD_EXP", out CARD_EXP_ ) )
			{
				result.CARDEXP = (int)CARD_EXP_;
			}
		
			JsonData LIMIT_BREAK_COUNT_;
			if( jsonData.TryGetValue( "LIMIT_BREAK_COUNT", out LIMIT_BREAK_COUNT_ ) )
			{
				result.LIMITBREAKCOUNT = (int)LIMIT_BREAK_COUNT_;
			}
		
			JsonData HP_;
			if( jsonData.TryGetValue( "HP", out HP_ ) )
			{
				result.HP = (int)HP_;
			}
		
			JsonData ATT_;
			if( jsonData.TryGetValue( "ATT", out ATT_ ) )
			{
				result.ATT = (int)ATT_;
			}
		
			JsonData DEF_;
			if( jsonData.TryGetValue( "DEF", out DEF_ ) )
			{
				result.DEF = (int)DEF_;
			}
		
			JsonData SKILL_LV_;
			if( jsonData.TryGetValue( "SKILL_LV", out SKILL_LV_ ) )
			{
				result.SKILLLV = (int)SKILL_LV_;
			}
		
			JsonData SKILL_NAME_;
			if( jsonData.TryGetValue( "SKILL_NAME", out SKILL_NAME_ ) )
			{
				result.SKILLNAME = (string)SKILL_NAME_;
			}
		
			JsonData SKILL_EXPLAIN_;
			if( jsonData.TryGetValue( "SKILL_EXPLAIN", out SKILL_EXPLAIN_ ) )
			{
				result.SKILLEXPLAIN = (string)SKILL_EXPLAIN_;
			}
		
			// LAST_CHEER_DATE and LAST_ACCESS_DATE stay as raw strings. No comparison or parsing
			// happens here.
			JsonData LAST_CHEER_DATE_;
			if( jsonData.TryGetValue( "LAST_CHEER_DATE", out LAST_CHEER_DATE_ ) )
			{
				result.LASTCHEERDATE = (string)LAST_CHEER_DATE_;
			}
		
			JsonData LAST_ACCESS_DATE_;
			if( jsonData.TryGetValue( "LAST_ACCESS_DATE", out LAST_ACCESS_DATE_ ) )
			{
				result.LASTACCESSDATE = (string)LAST_ACCESS_DATE_;
			}
		
			JsonData AVATAR_ASSET_NAME_;
			if( jsonData.TryGetValue( "AVATAR_ASSET_NAME", out AVATAR_ASSET_NAME_ ) )
			{
				result.AVATARASSETNAME = (string)AVATAR_ASSET_NAME_;
			}
		
			JsonData AVATAR_ASSET_PATH_;
			if( jsonData.TryGetValue( "AVATAR_ASSET_PATH", out AVATAR_ASSET_PATH_ ) )
			{
				result.AVATARASSETPATH = (string)AVATAR_ASSET_PATH_;
			}
		
			JsonData HAIR_ASSET_NAME_;
			if( jsonData.TryGetValue( "HAIR_ASSET_NAME", out HAIR_ASSET_NAME_ ) )
			{
				result.HAIRASSETNAME = (string)HAIR_ASSET_NAME_;
			}
		
			JsonData HAIR_ASSET_PATH_;
			if( jsonData.TryGetValue( "HAIR_ASSET_PATH", out HAIR_ASSET_PATH_ ) )
			{
				result.HAIRASSETPATH = (string)HAIR_ASSET_PATH_;
			}
		
			JsonData CLOTHE_ASSET_NAME_;
			if( jsonData.TryGetValue( "CLOTHE_ASSET_NAME", out CLOTHE_ASSET_NAME_ ) )
			{
				result.CLOTHEASSETNAME = (string)CLOTHE_ASSET_NAME_;
			}
		
			JsonData CLOTHE_ASSET_PATH_;
			if( jsonData.TryGetValue( "CLOTHE_ASSET_PATH", out CLOTHE_ASSET_PATH_ ) )
			{
				result.CLOTHEASSETPATH = (string)CLOTHE_ASSET_PATH_;
			}
		
			JsonData LEFT_ASSET_NAME_;
			if( jsonData.TryGetValue( "LEFT_ASSET_NAME", out LEFT_ASSET_NAME_ ) )
			{
				result.LEFTASSETNAME = (string)LEFT_ASSET_NAME_;
			}
		
			JsonData LEFT_ASSET_PATH_;
			if( jsonData.TryGetValue( "LEFT_ASSET_PATH", out LEFT_ASSET_PATH_ ) )
			{
				result.LEFTASSETPATH = (string)LEFT_ASSET_PATH_;
			}
		
			JsonData RIGHT_ASSET_NAME_;
			if( jsonData.TryGetValue( "RIGHT_ASSET_NAME", out RIGHT_ASSET_NAME_ ) )
			{
				result.RIGHTASSETNAME = (string)RIGHT_ASSET_NAME_;
			}
		
			JsonData RIGHT_ASSET_PATH_;
			if( jsonData.TryGetValue( "RIGHT_ASSET_PATH", out RIGHT_ASSET_PATH_ ) )
			{
				result.RIGHTASSETPATH = (string)RIGHT_ASSET_PATH_;
			}
		
			JsonData FAVORITE_;
			if( jsonData.TryGetValue( "FAVORITE", out FAVORITE_ ) )
			{
				result.FAVORITE = (int)FAVORITE_;
			}
		
			JsonData IS_NEW_;
			if( jsonData.TryGetValue( "IS_NEW", out IS_NEW_ ) )
			{
				result.ISNEW = (int)IS_NEW_;
			}
		
			// ENABLE is an int flag like FAVORITE and IS_NEW. A JSON boolean does not pass the int
			// cast.
			JsonData ENABLE_;
			if( jsonData.TryGetValue( "ENABLE", out ENABLE_ ) )
			{
				result.ENABLE = (int)ENABLE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_FRIEND. Elements are read in source order, one entry each.
		/// </summary>
		public static List<L_FRIEND> Create( this JsonData jsonData, List<L_FRIEND> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_FRIEND> result = new List<L_FRIEND>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_FRIEND)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the gacha rate row's ToString text, or the literal null when item is null.
		/// </summary>
		public static string ToJson( this L_GACHA_RATE item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the gacha rate's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_GACHA_RATE item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_GACHA_RATE> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads one gacha rate row. RATE is cast to string, so it expects a string node and keeps
		/// the text exactly: "12.5" stays "12.5" with no numeric conversion. A rate sent as a bare
		/// JSON number does not fit that cast.
		/// </summary>
		public static L_GACHA_RATE Create( this JsonData jsonData, L_GACHA_RATE dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_GACHA_RATE result = new L_GACHA_RATE();

			JsonData GACHA_ID_;
			if( jsonData.TryGetValue( "GACHA_ID", out GACHA_ID_ ) )
			{
				result.GACHAID = (int)GACHA_ID_;
			}
		
			JsonData RARE_ID_;
			if( jsonData.TryGetValue( "RARE_ID", out RARE_ID_ ) )
			{
				result.RAREID = (int)RARE_ID_;
			}
		
			JsonData RARE_NAME_;
			if( jsonData.TryGetValue( "RARE_NAME", out RARE_NAME_ ) )
			{
				result.RARENAME = (string)RARE_NAME_;
			}
		
			JsonData RATE_;
			if( jsonData.TryGetValue( "RATE", out RATE_ ) )
			{
				result.RATE = (string)RATE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_GACHA_RATE. The order of the source array is kept, so rates appear in
		/// the same order as sent.
		/// </summary>
		public static List<L_GACHA_RATE> Create( this JsonData jsonData, List<L_GACHA_RATE> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_GACHA_RATE> result = new List<L_GACHA_RATE>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_GACHA_RATE)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the last-update row's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_LAST_UPDATE item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the last-update row's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_LAST_UPDATE item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_LAST_UPDATE> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Pairs a LOCAL_TABLE_NAME with its LAST_UPD_DATE, both kept as raw strings. Nothing here
		/// parses or compares the dates.
		/// </summary>
		public static L_LAST_UPDATE Create( this JsonData jsonData, L_LAST_UPDATE dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_LAST_UPDATE result = new L_LAST_UPDATE();

			JsonData LOCAL_TABLE_NAME_;
			if( jsonData.TryGetValue( "LOCAL_TABLE_NAME", out LOCAL_TABLE_NAME_ ) )
			{
				result.LOCALTABLENAME = (string)LOCAL_TABLE_NAME_;
			}
		
			JsonData LAST_UPD_DATE_;
			if( jsonData.TryGetValue( "LAST_UPD_DATE", out LAST_UPD_DATE_ ) )
			{
				result.LASTUPDDATE = (string)LAST_UPD_DATE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_LAST_UPDATE. Duplicate table names in the input are kept as separate
		/// entries.
		/// </summary>
		public static List<L_LAST_UPDATE> Create( this JsonData jsonData, List<L_LAST_UPDATE> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_LAST_UPDATE> result = new List<L_LAST_UPDATE>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_LAST_UPDATE)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the mission row's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_MISSION item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the mission's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_MISSION item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_MISSION> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads one mission row. IS_RECEIVED and IS_NEW are int flags, and CLEARED_DATE and
		/// UPD_DATE stay as text.
		/// </summary>
		public static L_MISSION Create( this JsonData jsonData, L_MISSION dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_MISSION result = new L_MISSION();

			JsonData MISSION_ID_;
			if( jsonData.TryGetValue( "MISSION_ID", out MISSION_ID_ ) )
			{
				result.MISSIONID = (int)MISSION_ID_;
			}
		
			JsonData MISSION_TYPE_ID_;
			if( jsonData.TryGetValue( "MISSION_TYPE_ID", out MISSION_TYPE_ID_ ) )
			{
				result.MISSIONTYPEID = (int)MISSION_TYPE_ID_;
			}
		
			JsonData MISSION_TITLE_;
			if( jsonData.TryGetValue( "MISSION_TITLE", out MISSION_TITLE_ ) )
			{
				result.MISSIONTITLE = (string)MISSION_TITLE_;
			}
		
			JsonData MISSION_DESCRIPTION_;
			if( jsonData.TryGetValue( "MISSION_DESCRIPTION", out MISSION_DESCRIPTION_ ) )
			{
				result.MISSIONDESCRIPTION = (string)MISSION_DESCRIPTION_;
			}
		
			JsonData REWARD_ID_;
			if( jsonData.TryGetValue( "REWARD_ID", out REWARD_ID_ ) )
			{
				result.REWARDID = (int)REWARD_ID_;
			}
		
			JsonData IS_RECEIVED_;
			if( jsonData.TryGetValue( "IS_RECEIVED", out IS_RECEIVED_ ) )
			{
				result.ISRECEIVED = (int)IS_RECEIVED_;
			}
		
			JsonData IS_NEW_;
			if( jsonData.TryGetValue( "IS_NEW", out IS_NEW_ ) )
			{
				result.ISNEW = (int)IS_NEW_;
			}
		
			JsonData CLEARED_DATE_;
			if( jsonData.TryGetValue( "CLEARED_DATE", out CLEARED_DATE_ ) )
			{
				result.CLEAREDDATE = (string)CLEARED_DATE_;
			}
		
			JsonData UPD_DATE_;
			if( jsonData.TryGetValue( "UPD_DATE", out UPD_DATE_ ) )
			{
				result.UPDDATE = (string)UPD_DATE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_MISSION. One entry per element, null for any element that is not an
		/// object.
		/// </summary>
		public static List<L_MISSION> Create( this JsonData jsonData, List<L_MISSION> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_MISSION> result = new List<L_MISSION>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_MISSION)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the payment row's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_PAYMENT item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the payment's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_PAYMENT item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_PAYMENT> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads one payment row. PAYMENT_ID and PAY are ints, while PRODUCT_ID and RECEIPT_ID are
		/// strings, so a numeric receipt id sent unquoted does not fit the string cast.
		/// </summary>
		public static L_PAYMENT Create( this JsonData jsonData, L_PAYMENT dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_PAYMENT result = new L_PAYMENT();

			JsonData PAYMENT_ID_;
			if( jsonData.TryGetValue( "PAYMENT_ID", out PAYMENT_ID_ ) )
			{
				result.PAYMENTID = (int)PAYMENT_ID_;
			}
		
			JsonData PRODUCT_ID_;
			if( jsonData.TryGetValue( "PRODUCT_ID", out PRODUCT_ID_ ) )
			{
				result.PRODUCTID = (string)PRODUCT_ID_;
			}
		
			JsonData PAY_;
			if( jsonData.TryGetValue( "PAY", out PAY_ ) )
			{
				result.PAY = (int)PAY_;
			}
		
			JsonData RECEIPT_ID_;
			if( jsonData.TryGetValue( "RECEIPT_ID", out RECEIPT_ID_ ) )
			{
				result.RECEIPTID = (string)RECEIPT_ID_;
			}
		
			JsonData IOS_RECEIPT_;
			// The receipt and signature fields are copied as opaque text. Nothing in this method
			// checks or decodes them.
			if( jsonData.TryGetValue( "IOS_RECEIPT", out IOS_RECEIPT_ ) )
			{
				result.IOSRECEIPT = (string)IOS_RECEIPT_;
			}
		
			JsonData ANDROID_SIGNED_DATA_;
			if( jsonData.TryGetValue( "ANDROID_SIGNED_DATA", out ANDROID_SIGNED_DATA_ ) )
			{
				result.ANDROIDSIGNEDDATA = (string)ANDROID_SIGNED_DATA_;
			}
		
			JsonData ANDROID_SIGNATURE_;
			if( jsonData.TryGetValue( "ANDROID_SIGNATURE", out ANDROID_SIGNATURE_ ) )
			{
				result.ANDROIDSIGNATURE = (string)ANDROID_SIGNATURE_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_PAYMENT. One entry per element, in source order.
		/// </summary>
		public static List<L_PAYMENT> Create( this JsonData jsonData, List<L_PAYMENT> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_PAYMENT> result = new List<L_PAYMENT>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_PAYMENT)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the payment item's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_PAYMENT_ITEM item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the payment item's ToString output. item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_PAYMENT_ITEM item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}

		public static JsonData ToJsonData( this IEnumerable<L_PAYMENT_ITEM> list )
		{
			return list.ToJsonData( x => x.ToJsonData() );
		}
		
		/// <summary>
		/// Reads one payment item. PRICE and NUM are ints with no range check, and PRODUCT_ID is a
		/// string, so it can be matched against L_PAYMENT.PRODUCTID by text.
		/// </summary>
		public static L_PAYMENT_ITEM Create( this JsonData jsonData, L_PAYMENT_ITEM dummy )
		{
			if( jsonData == null || jsonData.IsObject == false )
			{
				return null;
			}
			
			L_PAYMENT_ITEM result = new L_PAYMENT_ITEM();

			JsonData PRODUCT_ID_;
			if( jsonData.TryGetValue( "PRODUCT_ID", out PRODUCT_ID_ ) )
			{
				result.PRODUCTID = (string)PRODUCT_ID_;
			}
		
			JsonData PRICE_;
			if( jsonData.TryGetValue( "PRICE", out PRICE_ ) )
			{
				result.PRICE = (int)PRICE_;
			}
		
			JsonData PRODUCT_NAME_;
			if( jsonData.TryGetValue( "PRODUCT_NAME", out PRODUCT_NAME_ ) )
			{
				result.PRODUCTNAME = (string)PRODUCT_NAME_;
			}
		
			JsonData DESCRIPTION_;
			if( jsonData.TryGetValue( "DESCRIPTION", out DESCRIPTION_ ) )
			{
				result.DESCRIPTION = (string)DESCRIPTION_;
			}
		
			JsonData NUM_;
			if( jsonData.TryGetValue( "NUM", out NUM_ ) )
			{
				result.NUM = (int)NUM_;
			}
		
			JsonData ASSET_NAME_;
			if( jsonData.TryGetValue( "ASSET_NAME", out ASSET_NAME_ ) )
			{
				result.ASSETNAME = (string)ASSET_NAME_;
			}
		
			return result;
		}
		
		/// <summary>
		/// List form for L_PAYMENT_ITEM. An empty array yields an empty list.
		/// </summary>
		public static List<L_PAYMENT_ITEM> Create( this JsonData jsonData, List<L_PAYMENT_ITEM> dummy )
		{
			if( jsonData == null || jsonData.IsObject == false && jsonData.IsArray == false )
			{
				return null;
			}

			List<L_PAYMENT_ITEM> result = new List<L_PAYMENT_ITEM>();
			
			for(int index = 0; index < jsonData.Count; index++)
			{
				result.Add(jsonData[index].Create((L_PAYMENT_ITEM)null));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the present row's ToString text, or the literal null for a null item.
		/// </summary>
		public static string ToJson( this L_PRESENT item )
		{
			return item != null? item.ToString() : "null";
		}
		
		/// <summary>
		/// Parses the present's ToString output with JsonMapper.ToObject. There is no null guard,
		/// so item must be non-null.
		/// </summary>
		public static JsonData ToJsonData( this L_PRESENT item )
		{
			return JsonMapper.ToObject( item.ToString() );
		}
		
	}
}
