/*
 * Converts LitJson trees into master-record objects and back. The Create overloads copy the keys
 * they know from a JSON object into a new record. Each list Create walks an array or object by
 * position and feeds every element to the matching single-record Create. ToJson and ToJsonData go
 * the other way: they take the record's ToString text and, for JsonData, parse that text again
 * with JsonMapper.ToObject. Every Create takes an unused typed argument only so the compiler can
 * choose the overload for the wanted record type.
 */
namespace BrireFen.WebApi
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Returns null for a null node or for any node that is not an object, such as an array or
		/// a scalar, rather than throwing. The dummy argument is never read; callers pass a typed
		/// null such as (M_AVATAR)null to pick this overload. A key is copied only when it is
		/// present, so {"AVATAR_ID":3,"GENDER":1} sets AVATARID to 3 and GENDER to 1. The other
		/// fields keep whatever value a new M_AVATAR starts with.
		/// </summary>
		public static M_AVATAR Create(this LitJson.JsonData jsonData, M_AVATAR dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_AVATAR();
			
			// One holder serves every lookup; each TryGetValue call assigns it before it is read,
			// so a value from an earlier key never leaks into a later field.
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("AVATAR_ID", out jsonValue))
			{
				// LitJson's explicit int conversion expects the node to hold an int. A key that is
				// present but holds another JSON type, such as 3.0 or "3", fails at this cast
				// instead of being skipped.
				result.AVATARID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CHARACTER_ID", out jsonValue))
			{
				result.CHARACTERID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("GENDER", out jsonValue))
			{
				result.GENDER = (int)jsonValue;
			}
			if (jsonData.TryGetValue("HAIR_ID", out jsonValue))
			{
				result.HAIRID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CLOTHE_ID", out jsonValue))
			{
				result.CLOTHEID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("ASSET_NAME", out jsonValue))
			{
				// The string conversion likewise expects a JSON string node, so a numeric
				// ASSET_NAME fails here rather than being turned into text.
				result.ASSETNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ASSET_PATH", out jsonValue))
			{
				result.ASSETPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("SERIES_ID", out jsonValue))
			{
				result.SERIESID = (int)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Returns null, not an empty list, for a null node or for a node that is neither an array
		/// nor an object. Because &amp;&amp; binds tighter than ||, the guard reads as null ||
		/// (!IsObject &amp;&amp; !IsArray).
		/// </summary>
		public static System.Collections.Generic.List<M_AVATAR> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_AVATAR> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_AVATAR>();
			// Iterates by position up to Count. For an object node, LitJson's integer indexer
			// yields the member values in stored order, so the keys are dropped. An empty array
			// gives an empty list.
			for (int i = 0; i < jsonData.Count; i++)
			{
				// An element that is not an object becomes a null entry instead of being skipped.
				// For example, [5, {"AVATAR_ID":2}] yields a two-item list whose first entry is
				// null, so readers of the list must check entries. The (M_AVATAR)null cast routes
				// the call to the single-record overload.
				result.Add(jsonData[i].Create((M_AVATAR)null));
			}
			return result;
		}
		
		/// <summary>
		/// A null item becomes the literal text null, which matches JSON's null token, so the
		/// result can be spliced into larger JSON text. Otherwise the item's own ToString supplies
		/// the text.
		/// </summary>
		public static string ToJson(this M_AVATAR_ITEM item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		/// <summary>
		/// Round-trips through text: the string from ToString is parsed back into a JsonData tree,
		/// so this only works when that string is valid JSON. Unlike ToJson, there is no null check
		/// here, so item must not be null.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this M_AVATAR_ITEM item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		/// <summary>
		/// Passes each element through the single-item ToJsonData by way of the generic selector
		/// overload. Because x is typed by the sequence, the lambda binds to the M_AVATAR_ITEM
		/// version.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_AVATAR_ITEM> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Follows the same rules as the avatar reader, with four int keys. A missing key leaves
		/// its field at the starting value, so a row without TARGET_SET_ID cannot be told apart
		/// here from one that sends that same value.
		/// </summary>
		public static M_AVATAR_ITEM Create(this LitJson.JsonData jsonData, M_AVATAR_ITEM dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_AVATAR_ITEM();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("AVATAR_ITEM_ID", out jsonValue))
			{
				result.AVATARITEMID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("BOOK_ID", out jsonValue))
			{
				result.BOOKID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("TARGET_SET_ID", out jsonValue))
			{
				result.TARGETSETID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("AVATAR_ITEM_TYPE", out jsonValue))
			{
				result.AVATARITEMTYPE = (int)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Same shape as the avatar list reader. A scalar at the top level returns null, while a
		/// scalar element inside an array becomes a null entry.
		/// </summary>
		public static System.Collections.Generic.List<M_AVATAR_ITEM> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_AVATAR_ITEM> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_AVATAR_ITEM>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_AVATAR_ITEM)null));
			}
			return result;
		}
		
		public static string ToJson(this M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		/// <summary>
		/// This parses the ToString output, so a material row serializes only as far as ToString
		/// writes JSON; null input is not handled.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Reads a flat row that mixes material columns (MATERIAL_*) with the target item's columns
		/// (ITEM_*, SERIES_*, RARE, MAX_RANK). Each key is looked up independently, so the order of
		/// the checks does not change the result. A row can carry any subset of the keys.
		/// </summary>
		public static M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM Create(this LitJson.JsonData jsonData, M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("AVATAR_ITEM_ID", out jsonValue))
			{
				result.AVATARITEMID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("RANK", out jsonValue))
			{
				result.RANK = (int)jsonValue;
			}
			if (jsonData.TryGetValue("RANK_UP_TYPE", out jsonValue))
			{
				result.RANKUPTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_ID", out jsonValue))
			{
				result.MATERIALID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_NUM", out jsonValue))
			{
				result.MATERIALNUM = (int)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_RANK", out jsonValue))
			{
				// MATERIAL_RANK and RANK are separate keys read independently; nothing here
				// compares them or checks them against MAX_RANK.
				result.MATERIALRANK = (int)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_NAME", out jsonValue))
			{
				result.MATERIALNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_TYPE", out jsonValue))
			{
				result.MATERIALTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("DESCRIPTION", out jsonValue))
			{
				result.DESCRIPTION = (string)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_ASSET_NAME", out jsonValue))
			{
				result.MATERIALASSETNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("MATERIAL_ASSET_PATH", out jsonValue))
			{
				result.MATERIALASSETPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("TARGET_SET_ID", out jsonValue))
			{
				result.TARGETSETID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("GENDER", out jsonValue))
			{
				result.GENDER = (int)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_ASSET_NAME", out jsonValue))
			{
				result.ITEMASSETNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_ASSET_PATH", out jsonValue))
			{
				result.ITEMASSETPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_MAX_RANK_ASSET_NAME", out jsonValue))
			{
				result.ITEMMAXRANKASSETNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_MAX_RANK_ASSET_PATH", out jsonValue))
			{
				result.ITEMMAXRANKASSETPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("SERIES_ID", out jsonValue))
			{
				result.SERIESID = (int)jsonValue;
			}
			// SERIES_TYPE is read as a string, while SERIES_ID is an int, so the JSON must carry
			// SERIES_TYPE as a quoted value or the cast fails.
			if (jsonData.TryGetValue("SERIES_TYPE", out jsonValue))
			{
				result.SERIESTYPE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_NAME", out jsonValue))
			{
				result.ITEMNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("RARE", out jsonValue))
			{
				result.RARE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("MAX_RANK", out jsonValue))
			{
				result.MAXRANK = (int)jsonValue;
			}
			if (jsonData.TryGetValue("ITEM_COST", out jsonValue))
			{
				result.ITEMCOST = (int)jsonValue;
			}
			if (jsonData.TryGetValue("AVATAR_ITEM_TYPE", out jsonValue))
			{
				result.AVATARITEMTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CATEGORY", out jsonValue))
			{
				// CATEGORY is also a string column; a numeric category code in the JSON would fail
				// this cast.
				result.CATEGORY = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ICON_ASSET_PATH", out jsonValue))
			{
				result.ICONASSETPATH = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Each element goes through the material-row reader, so a list of N objects gives N
		/// records in the same order.
		/// </summary>
		public static System.Collections.Generic.List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM)null));
			}
			return result;
		}
		
		public static string ToJson(this M_BATTLE_SOUND item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		/// <summary>
		/// An item must not be null here; a null item is only handled by ToJson, which writes the
		/// null token.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this M_BATTLE_SOUND item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_BATTLE_SOUND> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// The key is the bare "ID" rather than a prefixed name, so JSON written with
		/// BATTLE_SOUND_ID would leave the field at its starting value.
		/// </summary>
		public static M_BATTLE_SOUND Create(this LitJson.JsonData jsonData, M_BATTLE_SOUND dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_BATTLE_SOUND();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("ID", out jsonValue))
			{
				result.ID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("BATTLE_TYPE", out jsonValue))
			{
				result.BATTLETYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("SE_KEY_NAME", out jsonValue))
			{
				// SE_KEY_NAME and SE_NAME are separate optional strings; either can be absent
				// while the other is set.
				result.SEKEYNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("SE_NAME", out jsonValue))
			{
				result.SENAME = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Same array-or-object walk as the other list readers, with non-object elements kept as
		/// null entries.
		/// </summary>
		public static System.Collections.Generic.List<M_BATTLE_SOUND> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_BATTLE_SOUND> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_BATTLE_SOUND>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_BATTLE_SOUND)null));
			}
			return result;
		}
		
		public static string ToJson(this M_CARD item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		public static LitJson.JsonData ToJsonData(this M_CARD item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_CARD> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Every numeric column is cast to int. A value with a fraction, or one too large for int
		/// that LitJson holds as a long, fails the cast rather than being rounded or truncated.
		/// </summary>
		public static M_CARD Create(this LitJson.JsonData jsonData, M_CARD dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_CARD();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("CARD_ID", out jsonValue))
			{
				result.CARDID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("BOOK_ID", out jsonValue))
			{
				result.BOOKID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("TYPE", out jsonValue))
			{
				result.TYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CARD_CATEGORY", out jsonValue))
			{
				result.CARDCATEGORY = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CARD_NAME", out jsonValue))
			{
				result.CARDNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("LV_GROW_TYPE", out jsonValue))
			{
				result.LVGROWTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LV_MAX", out jsonValue))
			{
				result.LVMAX = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LIMIT_BREAK_MAX_CNT", out jsonValue))
			{
				result.LIMITBREAKMAXCNT = (int)jsonValue;
			}
			if (jsonData.TryGetValue("COST", out jsonValue))
			{
				result.COST = (int)jsonValue;
			}
			if (jsonData.TryGetValue("RARE", out jsonValue))
			{
				result.RARE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("SELL_PRICE", out jsonValue))
			{
				result.SELLPRICE = (int)jsonValue;
			}
			// Stats come as initial/max pairs such as HP_INIT and HP_INIT_MAX, plus
			// LIMIT_BREAK_MAX_* values. Each is read on its own, and no ordering between them is
			// checked here.
			if (jsonData.TryGetValue("HP_INIT", out jsonValue))
			{
				result.HPINIT = (int)jsonValue;
			}
			if (jsonData.TryGetValue("HP_INIT_MAX", out jsonValue))
			{
				result.HPINITMAX = (int)jsonValue;
			}
			if (jsonData.TryGetValue("ATT_INIT", out jsonValue))
			{
				result.ATTINIT = (int)jsonValue;
			}
			if (jsonData.TryGetValue("ATT_INIT_MAX", out jsonValue))
			{
				result.ATTINITMAX = (int)jsonValue;
			}
			if (jsonData.TryGetValue("DEF_INIT", out jsonValue))
			{
				result.DEFINIT = (int)jsonValue;
			}
			if (jsonData.TryGetValue("DEF_INIT_MAX", out jsonValue))
			{
				result.DEFINITMAX = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LIMIT_BREAK_MAX_LV", out jsonValue))
			{
				result.LIMITBREAKMAXLV = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LIMIT_BREAK_MAX_HP", out jsonValue))
			{
				result.LIMITBREAKMAXHP = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LIMIT_BREAK_MAX_ATT", out jsonValue))
			{
				result.LIMITBREAKMAXATT = (int)jsonValue;
			}
			if (jsonData.TryGetValue("LIMIT_BREAK_MAX_DEF", out jsonValue))
			{
				result.LIMITBREAKMAXDEF = (int)jsonValue;
			}
			if (jsonData.TryGetValue("SKILL_ID", out jsonValue))
			{
				result.SKILLID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("SKILL_INIT_MAX_LV", out jsonValue))
			{
				result.SKILLINITMAXLV = (int)jsonValue;
			}
			if (jsonData.TryGetValue("SKILL_TRIGGER", out jsonValue))
			{
				result.SKILLTRIGGER = (int)jsonValue;
			}
			if (jsonData.TryGetValue("COOL_TIME", out jsonValue))
			{
				result.COOLTIME = (int)jsonValue;
			}
			// The text columns that follow are copied as given; empty strings are kept as empty
			// strings, not turned into null.
			if (jsonData.TryGetValue("CARD_COMMENT", out jsonValue))
			{
				result.CARDCOMMENT = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ILLUSTRATOR", out jsonValue))
			{
				result.ILLUSTRATOR = (string)jsonValue;
			}
			if (jsonData.TryGetValue("SKILL_SE", out jsonValue))
			{
				result.SKILLSE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ASSET_NAME", out jsonValue))
			{
				result.ASSETNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ASSET_PATH", out jsonValue))
			{
				result.ASSETPATH = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// For an input such as [{"CARD_ID":1},{"CARD_ID":2}], this returns two M_CARD records with
		/// CARDID 1 and 2, in array order.
		/// </summary>
		public static System.Collections.Generic.List<M_CARD> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_CARD> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_CARD>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_CARD)null));
			}
			return result;
		}
		
		public static string ToJson(this M_CHARACTER item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		public static LitJson.JsonData ToJsonData(this M_CHARACTER item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_CHARACTER> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// The two full-name columns are optional strings read independently, so a record may have
		/// one set while the other keeps its starting value.
		/// </summary>
		public static M_CHARACTER Create(this LitJson.JsonData jsonData, M_CHARACTER dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_CHARACTER();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("CHARACTER_ID", out jsonValue))
			{
				result.CHARACTERID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("CHARACTER_NAME", out jsonValue))
			{
				result.CHARACTERNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("FULL_NAME_JP", out jsonValue))
			{
				result.FULLNAMEJP = (string)jsonValue;
			}
			if (jsonData.TryGetValue("FULL_NAME_EN", out jsonValue))
			{
				result.FULLNAMEEN = (string)jsonValue;
			}
			if (jsonData.TryGetValue("ATTRIBUTE_ID", out jsonValue))
			{
				result.ATTRIBUTEID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("GENDER", out jsonValue))
			{
				result.GENDER = (int)jsonValue;
			}
			if (jsonData.TryGetValue("DESCRIPTION", out jsonValue))
			{
				result.DESCRIPTION = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// The character list reader keeps input order and turns non-object elements into null
		/// entries.
		/// </summary>
		public static System.Collections.Generic.List<M_CHARACTER> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_CHARACTER> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_CHARACTER>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_CHARACTER)null));
			}
			return result;
		}
		
		public static string ToJson(this M_EFFECT item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		public static LitJson.JsonData ToJsonData(this M_EFFECT item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_EFFECT> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// EFFECT_ORDER is the only int key; the name, effect, SE and path columns are all strings.
		/// </summary>
		public static M_EFFECT Create(this LitJson.JsonData jsonData, M_EFFECT dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_EFFECT();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("EFFECT_NAME", out jsonValue))
			{
				result.EFFECTNAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("EFFECT_ORDER", out jsonValue))
			{
				result.EFFECTORDER = (int)jsonValue;
			}
			if (jsonData.TryGetValue("EFFECT", out jsonValue))
			{
				result.EFFECT = (string)jsonValue;
			}
			if (jsonData.TryGetValue("SE", out jsonValue))
			{
				result.SE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("EFFECT_PATH", out jsonValue))
			{
				result.EFFECTPATH = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Reads each element with the effect reader; an object at the top level is read by its
		/// member values in stored order.
		/// </summary>
		public static System.Collections.Generic.List<M_EFFECT> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_EFFECT> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_EFFECT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_EFFECT)null));
			}
			return result;
		}
		
		public static string ToJson(this M_EVENT item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		public static LitJson.JsonData ToJsonData(this M_EVENT item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_EVENT> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// The period columns from START_DATE through REWARD_END_DATE are kept as the raw JSON
		/// strings. No parsing, time-zone handling or start-before-end check happens here.
		/// </summary>
		public static M_EVENT Create(this LitJson.JsonData jsonData, M_EVENT dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_EVENT();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("EVENT_ID", out jsonValue))
			{
				result.EVENTID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("EVENT_TYPE", out jsonValue))
			{
				result.EVENTTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("DAY_TYPE", out jsonValue))
			{
				result.DAYTYPE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("START_DATE", out jsonValue))
			{
				result.STARTDATE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("END_DATE", out jsonValue))
			{
				result.ENDDATE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("REWARD_START_DATE", out jsonValue))
			{
				result.REWARDSTARTDATE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("REWARD_END_DATE", out jsonValue))
			{
				result.REWARDENDDATE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("TITLE", out jsonValue))
			{
				result.TITLE = (string)jsonValue;
			}
			if (jsonData.TryGetValue("COMMENT", out jsonValue))
			{
				result.COMMENT = (string)jsonValue;
			}
			if (jsonData.TryGetValue("MUSIC_ID", out jsonValue))
			{
				// MUSIC_ID is the only int among the trailing columns; the image and sound path
				// and file-name columns are strings.
				result.MUSICID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("RESOURCES_IMG_PATH", out jsonValue))
			{
				result.RESOURCESIMGPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("RESOURCES_IMG_FILE_NAME", out jsonValue))
			{
				result.RESOURCESIMGFILENAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("RESOURCES_BGM_PATH", out jsonValue))
			{
				result.RESOURCESBGMPATH = (string)jsonValue;
			}
			if (jsonData.TryGetValue("RESOURCES_BGM_FILE_NAME", out jsonValue))
			{
				result.RESOURCESBGMFILENAME = (string)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// An empty array gives an empty event list, while a null or scalar node gives null, so
		/// callers must handle both results.
		/// </summary>
		public static System.Collections.Generic.List<M_EVENT> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_EVENT> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_EVENT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_EVENT)null));
			}
			return result;
		}
		
		public static string ToJson(this M_EVENT_QUEST item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		public static LitJson.JsonData ToJsonData(this M_EVENT_QUEST item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_EVENT_QUEST> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// START_TIME and END_TIME stay as strings, just like the event dates. STM_USE,
		/// NOTE_APPEAR, TREASURE_APPEAR and MUSIC_LEVEL must arrive as JSON ints.
		/// </summary>
		public static M_EVENT_QUEST Create(this LitJson.JsonData jsonData, M_EVENT_QUEST dummy)
		{
			if ( jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			
			var result = new M_EVENT_QUEST();
			
			LitJson.JsonData jsonValue;
			if (jsonData.TryGetValue("EVENT_ID", out jsonValue))
			{
				result.EVENTID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("EVENT_QUEST_ID", out jsonValue))
			{
				result.EVENTQUESTID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("EVENT_QUEST_SUB_ID", out jsonValue))
			{
				result.EVENTQUESTSUBID = (int)jsonValue;
			}
			if (jsonData.TryGetValue("START_TIME", out jsonValue))
			{
				result.STARTTIME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("END_TIME", out jsonValue))
			{
				result.ENDTIME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("STM_USE", out jsonValue))
			{
				result.STMUSE = (int)jsonValue;
			}
			if (jsonData.TryGetValue("NOTE_APPEAR", out jsonValue))
			{
				result.NOTEAPPEAR = (int)jsonValue;
			}
			if (jsonData.TryGetValue("TREASURE_APPEAR", out jsonValue))
			{
				result.TREASUREAPPEAR = (int)jsonValue;
			}
			if (jsonData.TryGetValue("NAME", out jsonValue))
			{
				result.NAME = (string)jsonValue;
			}
			if (jsonData.TryGetValue("MUSIC_LEVEL", out jsonValue))
			{
				result.MUSICLEVEL = (int)jsonValue;
			}
			return result;
		}
		
		/// <summary>
		/// Each element is handed to the quest reader, and the list position matches the input
		/// position.
		/// </summary>
		public static System.Collections.Generic.List<M_EVENT_QUEST> Create(this LitJson.JsonData jsonData, System.Collections.Generic.List<M_EVENT_QUEST> dummy)
		{
			if (jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
			{
				return null;
			}
			var result = new System.Collections.Generic.List<M_EVENT_QUEST>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				result.Add(jsonData[i].Create((M_EVENT_QUEST)null));
			}
			return result;
		}
		
		/// <summary>
		/// A null gacha row becomes the literal null text; any other row uses its own ToString.
		/// </summary>
		public static string ToJson(this M_GACHA_LIST item)
		{
			return (item != null) ? item.ToString() : "null";
		}
		
		/// <summary>
		/// This parses the row's ToString output back into JsonData, so it needs a non-null item
		/// whose text is valid JSON.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this M_GACHA_LIST item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		
		/// <summary>
		/// Maps each gacha row through the single-row ToJsonData via the generic selector overload.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<M_GACHA_LIST> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
	}
}
