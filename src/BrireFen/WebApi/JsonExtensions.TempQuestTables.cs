/*
 * Converts the row classes named in each region between LitJson JsonData and typed objects, in
 * both directions. Reading starts at a list Create, which walks the array and hands each element
 * to the matching single-item Create; that method copies each JSON key it finds onto the
 * like-named property. Writing goes the other way: ToJson and ToJsonData take the JSON text from
 * the row object's own ToString, and ToJsonData parses that text back with JsonMapper.ToObject.
 * The second Create parameter is never read; its static type only chooses which overload runs, so
 * callers pass a typed null. No state is shared between calls, and each Create builds new objects.
 */
using System.Collections.Generic;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>
	/// Json extensions
	/// Auto Make by Tool.
	/// </summary>
	public static partial class JsonExtensions
	{

		#region L_TEMP_ENEMY_DETAIL

		#region Create

		///<summary>
		///L_TEMP_ENEMY_DETAIL
		///</summary>
		public static List<L_TEMP_ENEMY_DETAIL> Create(this JsonData jsonData, List<L_TEMP_ENEMY_DETAIL> dummy)
		{
			// Only null or a scalar (number, string, bool) gives null here. An object passes as
			// well as an array, so, for example, [ {..}, {..} ] yields a two-element list and 5
			// yields null.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_ENEMY_DETAIL> result = new List<L_TEMP_ENEMY_DETAIL>();
			// Count is the number of elements, so an empty array [] gives an empty list rather
			// than null, which callers can tell apart from the null of a bad input.
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Casting null to the element type makes overload resolution pick the single-item
				// Create instead of recursing into this list version. Elements that are not JSON
				// objects come back as null and are still added, so result[i] always lines up with
				// jsonData[i].
				result.Add( Create( jsonData[i], (L_TEMP_ENEMY_DETAIL)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_ENEMY_DROP

		#region ToJson

		///<summary>
		///L_TEMP_ENEMY_DROP
		///</summary>
		public static string ToJson(this L_TEMP_ENEMY_DROP item)
		{
			// A null item becomes the four-letter JSON literal null, not an empty string, so the
			// result can be placed inside larger JSON text as a value. Any other item is written
			// exactly as its ToString returns it.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_ENEMY_DROP
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_ENEMY_DROP item)
		{
			// item must be non-null, because ToString is called on it directly. Its ToString
			// output has to be valid JSON text for JsonMapper.ToObject to parse it. The parse
			// gives a fresh tree, so later edits to the JsonData do not reach the object.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_ENEMY_DROP
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_ENEMY_DROP> list)
		{
			// Each element's conversion is passed as a lambda to the generic ToJsonData<T>
			// overload, which decides how the per-element results are put together.
			return list.ToJsonData<L_TEMP_ENEMY_DROP>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_ENEMY_DROP
		///</summary>
		public static L_TEMP_ENEMY_DROP Create(this JsonData jsonData, L_TEMP_ENEMY_DROP dummy)
		{
			// Anything but a JSON object gives null, including arrays: [ {..} ] passed here
			// returns null rather than its first element. The list Create keeps those nulls as
			// entries.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_ENEMY_DROP result = new L_TEMP_ENEMY_DROP();

			// One variable is reused by every lookup. Each TryGetValue overwrites it, so a value
			// read for one key never carries over into the next block.
			JsonData child;
			// Keys are optional. A missing key leaves the property at whatever the constructor
			// gave it, so {"ID":3} yields ID 3 with ITEMTYPE 0 and ICONASSETNAME null for
			// default-initialised properties.
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				// The explicit int cast from LitJson's JsonData needs the value to hold a JSON
				// int. A double such as 3.0, a string "3" or a value too large for int (read as a
				// long) makes the cast throw rather than convert.
				result.ID = (int)child;
			}

			if (jsonData.TryGetValue( "ITEM_TYPE" , out child ))
			{
				// The JSON key keeps its underscore while the property drops it (ITEM_TYPE to
				// ITEMTYPE). Renaming either side silently stops the value from being copied,
				// because a missing key is not an error.
				result.ITEMTYPE = (int)child;
			}

			if (jsonData.TryGetValue( "ITEM_ID" , out child ))
			{
				result.ITEMID = (int)child;
			}

			if (jsonData.TryGetValue( "ITEM_NUM" , out child ))
			{
				result.ITEMNUM = (int)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_NAME" , out child ))
			{
				// The string cast needs a JSON string value. A number here, even one that looks
				// like a name, makes the cast throw and aborts the whole row.
				result.ICONASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_PATH" , out child ))
			{
				result.ICONASSETPATH = (string)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_ENEMY_DROP
		///</summary>
		public static List<L_TEMP_ENEMY_DROP> Create(this JsonData jsonData, List<L_TEMP_ENEMY_DROP> dummy)
		{
			// As in the other list readers, the dummy argument is only a type marker, so passing
			// an existing list does not fill or reuse it.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_ENEMY_DROP> result = new List<L_TEMP_ENEMY_DROP>();
			// When an object rather than an array is passed, LitJson's integer indexer returns the
			// object's member values by position, so each value is parsed as a row and its key is
			// dropped.
			for (int i = 0; i < jsonData.Count; i++)
			{
				// A single throwing element (for example a string where ID expects an int) ends
				// the whole loop with an exception, and no partial list is returned.
				result.Add( Create( jsonData[i], (L_TEMP_ENEMY_DROP)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_FRIEND

		#region ToJson

		///<summary>
		///L_TEMP_FRIEND
		///</summary>
		public static string ToJson(this L_TEMP_FRIEND item)
		{
			// The "null" text for a missing item matches what JsonMapper.ToObject reads back as a
			// JSON null.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_FRIEND
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_FRIEND item)
		{
			// The result depends on L_TEMP_FRIEND.ToString producing JSON text. If that output
			// changes format, this parse fails while ToJson still returns the text.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_FRIEND
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_FRIEND> list)
		{
			// The lambda calls the single-item ToJsonData, so a null element in the sequence
			// reaches item.ToString and throws.
			return list.ToJsonData<L_TEMP_FRIEND>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_FRIEND
		///</summary>
		public static L_TEMP_FRIEND Create(this JsonData jsonData, L_TEMP_FRIEND dummy)
		{
			// Only a JSON object is read. A bare id such as 42 returns null, not a row with ID 42.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_FRIEND result = new L_TEMP_FRIEND();

			JsonData child;
			// Lookups are independent of each other, so their order here does not matter and the
			// JSON may list keys in any order.
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				result.ID = (int)child;
			}

			if (jsonData.TryGetValue( "FRIEND_ID" , out child ))
			{
				result.FRIENDID = (int)child;
			}

			if (jsonData.TryGetValue( "FRIEND_NAME" , out child ))
			{
				// FRIEND_NAME must be a JSON string. Other keys in this row are mostly read as
				// ints, so a mistyped number here throws.
				result.FRIENDNAME = (string)child;
			}

			if (jsonData.TryGetValue( "LV" , out child ))
			{
				// LV, HP, ATT and DEF are read as ints only. Fractional stats in the JSON, such as
				// 10.5, throw instead of being truncated.
				result.LV = (int)child;
			}

			if (jsonData.TryGetValue( "HP" , out child ))
			{
				result.HP = (int)child;
			}

			if (jsonData.TryGetValue( "ATT" , out child ))
			{
				result.ATT = (int)child;
			}

			if (jsonData.TryGetValue( "DEF" , out child ))
			{
				result.DEF = (int)child;
			}

			if (jsonData.TryGetValue( "LEADER_CARD_ID" , out child ))
			{
				result.LEADERCARDID = (int)child;
			}

			if (jsonData.TryGetValue( "CHARACTER_ID" , out child ))
			{
				result.CHARACTERID = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_ID" , out child ))
			{
				result.SKILLID = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_LV" , out child ))
			{
				result.SKILLLV = (int)child;
			}

			if (jsonData.TryGetValue( "AVATAR_ID" , out child ))
			{
				result.AVATARID = (int)child;
			}

			if (jsonData.TryGetValue( "HAIR_ID" , out child ))
			{
				result.HAIRID = (int)child;
			}

			if (jsonData.TryGetValue( "CLOTHE_ID" , out child ))
			{
				result.CLOTHEID = (int)child;
			}

			if (jsonData.TryGetValue( "LEFT_ID" , out child ))
			{
				result.LEFTID = (int)child;
			}

			if (jsonData.TryGetValue( "RIGHT_ID" , out child ))
			{
				result.RIGHTID = (int)child;
			}

			// The asset name and path pairs are copied as separate strings. Nothing here joins
			// them or checks that both are present, so a row may carry a name without a path.
			if (jsonData.TryGetValue( "AVATAR_ASSET_NAME" , out child ))
			{
				result.AVATARASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "AVATAR_ASSET_PATH" , out child ))
			{
				result.AVATARASSETPATH = (string)child;
			}

			if (jsonData.TryGetValue( "HAIR_ASSET_NAME" , out child ))
			{
				result.HAIRASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "HAIR_ASSET_PATH" , out child ))
			{
				result.HAIRASSETPATH = (string)child;
			}

			if (jsonData.TryGetValue( "CLOTHE_ASSET_NAME" , out child ))
			{
				result.CLOTHEASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "CLOTHE_ASSET_PATH" , out child ))
			{
				result.CLOTHEASSETPATH = (string)child;
			}

			if (jsonData.TryGetValue( "LEFT_ASSET_NAME" , out child ))
			{
				result.LEFTASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "LEFT_ASSET_PATH" , out child ))
			{
				result.LEFTASSETPATH = (string)child;
			}

			if (jsonData.TryGetValue( "RIGHT_ASSET_NAME" , out child ))
			{
				result.RIGHTASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "RIGHT_ASSET_PATH" , out child ))
			{
				result.RIGHTASSETPATH = (string)child;
			}

			// IS_FRIEND, IS_EXEC and IS_MEET are stored as ints, not bools. The JSON must send 0
			// or 1 style numbers, because true or false would make the int cast throw.
			if (jsonData.TryGetValue( "IS_FRIEND" , out child ))
			{
				result.ISFRIEND = (int)child;
			}

			if (jsonData.TryGetValue( "IS_EXEC" , out child ))
			{
				result.ISEXEC = (int)child;
			}

			if (jsonData.TryGetValue( "IS_MEET" , out child ))
			{
				result.ISMEET = (int)child;
			}

			// The returned row is always a new instance, even when no known key was present: {}
			// gives an all-default L_TEMP_FRIEND, not null.
			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_FRIEND
		///</summary>
		public static List<L_TEMP_FRIEND> Create(this JsonData jsonData, List<L_TEMP_FRIEND> dummy)
		{
			// A JSON object is accepted here as well as an array, so a single friend object
			// produces a list of its member values, each parsed as a row.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_FRIEND> result = new List<L_TEMP_FRIEND>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Null entries for non-object elements stay in the list, so callers iterating the
				// result must expect nulls.
				result.Add( Create( jsonData[i], (L_TEMP_FRIEND)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_GET_ITEM

		#region ToJson

		///<summary>
		///L_TEMP_GET_ITEM
		///</summary>
		public static string ToJson(this L_TEMP_GET_ITEM item)
		{
			// Called on a null reference, this still works, because extension methods receive null
			// as item instead of failing at the call.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_GET_ITEM
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_GET_ITEM item)
		{
			// Unlike ToJson, this has no null branch, so callers needing a JSON null for a missing
			// item must use ToJson.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_GET_ITEM
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_GET_ITEM> list)
		{
			// The element type is given explicitly so that the generic overload is chosen, rather
			// than this method calling itself.
			return list.ToJsonData<L_TEMP_GET_ITEM>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_GET_ITEM
		///</summary>
		public static L_TEMP_GET_ITEM Create(this JsonData jsonData, L_TEMP_GET_ITEM dummy)
		{
			// Non-object input gives null, and the row is otherwise filled key by key as in the
			// other readers.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_GET_ITEM result = new L_TEMP_GET_ITEM();

			JsonData child;
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				result.ID = (int)child;
			}

			// TYPE and COUNT are plain int keys here, with no underscore to strip, so the property
			// names match the keys exactly.
			if (jsonData.TryGetValue( "TYPE" , out child ))
			{
				result.TYPE = (int)child;
			}

			if (jsonData.TryGetValue( "COUNT" , out child ))
			{
				result.COUNT = (int)child;
			}

			// ITEM_ID is read after COUNT, but since each key is looked up separately, the JSON
			// order of these keys has no effect.
			if (jsonData.TryGetValue( "ITEM_ID" , out child ))
			{
				result.ITEMID = (int)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_NAME" , out child ))
			{
				result.ICONASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_PATH" , out child ))
			{
				result.ICONASSETPATH = (string)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_GET_ITEM
		///</summary>
		public static List<L_TEMP_GET_ITEM> Create(this JsonData jsonData, List<L_TEMP_GET_ITEM> dummy)
		{
			// Only null or a scalar returns null. An empty object {} gives an empty list because
			// its Count is zero.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_GET_ITEM> result = new List<L_TEMP_GET_ITEM>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Each element is parsed independently, so two elements with the same ID give two
				// separate rows and nothing removes the duplicate.
				result.Add( Create( jsonData[i], (L_TEMP_GET_ITEM)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_NOTE

		#region ToJson

		///<summary>
		///L_TEMP_NOTE
		///</summary>
		public static string ToJson(this L_TEMP_NOTE item)
		{
			// Returns item.ToString unchanged, so whatever formatting that method uses passes
			// straight through.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_NOTE
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_NOTE item)
		{
			// The parse result is a JsonData tree built from the text, so it reflects the object's
			// state at the time of the call only.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_NOTE
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_NOTE> list)
		{
			// This is the same delegation as for the other row types; only the element type
			// differs.
			return list.ToJsonData<L_TEMP_NOTE>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_NOTE
		///</summary>
		public static L_TEMP_NOTE Create(this JsonData jsonData, L_TEMP_NOTE dummy)
		{
			// The smallest reader in this file: it reads just ID and IS_GET, and other keys in the
			// object are ignored.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_NOTE result = new L_TEMP_NOTE();

			JsonData child;
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				result.ID = (int)child;
			}

			// IS_GET is an int flag like the IS_* keys elsewhere, and a JSON bool here throws.
			if (jsonData.TryGetValue( "IS_GET" , out child ))
			{
				result.ISGET = (int)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_NOTE
		///</summary>
		public static List<L_TEMP_NOTE> Create(this JsonData jsonData, List<L_TEMP_NOTE> dummy)
		{
			// null in, null out, so callers should check before iterating.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_NOTE> result = new List<L_TEMP_NOTE>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// The loop bound is read from jsonData.Count on each pass. The input is not
				// changed here, so the list ends with exactly that many entries.
				result.Add( Create( jsonData[i], (L_TEMP_NOTE)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_RESULT_ITEM

		#region ToJson

		///<summary>
		///L_TEMP_RESULT_ITEM
		///</summary>
		public static string ToJson(this L_TEMP_RESULT_ITEM item)
		{
			// The "null" string is JSON text, so writing it into a larger document produces a null
			// value, not a quoted string.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_RESULT_ITEM
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_RESULT_ITEM item)
		{
			// This relies on L_TEMP_RESULT_ITEM.ToString returning a complete JSON value that
			// JsonMapper.ToObject can parse.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_RESULT_ITEM
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_RESULT_ITEM> list)
		{
			// Conversion of each element is deferred to the generic overload through this lambda.
			return list.ToJsonData<L_TEMP_RESULT_ITEM>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_RESULT_ITEM
		///</summary>
		public static L_TEMP_RESULT_ITEM Create(this JsonData jsonData, L_TEMP_RESULT_ITEM dummy)
		{
			// An array or scalar gives null; only an object becomes a row.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_RESULT_ITEM result = new L_TEMP_RESULT_ITEM();

			JsonData child;
			// No ID key is read for this type, so rows are told apart only by ITEM_TYPE and their
			// asset fields.
			if (jsonData.TryGetValue( "ITEM_TYPE" , out child ))
			{
				result.ITEMTYPE = (int)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_NAME" , out child ))
			{
				result.ICONASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "ICON_ASSET_PATH" , out child ))
			{
				result.ICONASSETPATH = (string)child;
			}

			// The item asset pair is read separately from the icon pair, and either can be present
			// without the other.
			if (jsonData.TryGetValue( "ITEM_ASSET_NAME" , out child ))
			{
				result.ITEMASSETNAME = (string)child;
			}

			if (jsonData.TryGetValue( "ITEM_ASSET_PATH" , out child ))
			{
				result.ITEMASSETPATH = (string)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_RESULT_ITEM
		///</summary>
		public static List<L_TEMP_RESULT_ITEM> Create(this JsonData jsonData, List<L_TEMP_RESULT_ITEM> dummy)
		{
			// The same null rule as the other list readers applies: only null or a scalar gives
			// null.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_RESULT_ITEM> result = new List<L_TEMP_RESULT_ITEM>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Rows here have no ID, so list position is the only link back to the source
				// array.
				result.Add( Create( jsonData[i], (L_TEMP_RESULT_ITEM)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_SKILL

		#region ToJson

		///<summary>
		///L_TEMP_SKILL
		///</summary>
		public static string ToJson(this L_TEMP_SKILL item)
		{
			// A null skill turns into the JSON literal null.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_SKILL
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_SKILL item)
		{
			// The skill is round-tripped through its string form rather than built field by field.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_SKILL
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_SKILL> list)
		{
			// Same delegation as above, typed to L_TEMP_SKILL.
			return list.ToJsonData<L_TEMP_SKILL>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_SKILL
		///</summary>
		public static L_TEMP_SKILL Create(this JsonData jsonData, L_TEMP_SKILL dummy)
		{
			// Non-object input gives null, so the caller cannot tell a bad shape from a JSON null.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_SKILL result = new L_TEMP_SKILL();

			JsonData child;
			// The three skill ids and SKILL_LV are independent int keys. A missing one stays at
			// its default and does not stop the others from being read.
			if (jsonData.TryGetValue( "SKILL_ID" , out child ))
			{
				result.SKILLID = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_DETAIL_ID" , out child ))
			{
				result.SKILLDETAILID = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_GROWTH_ID" , out child ))
			{
				result.SKILLGROWTHID = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_LV" , out child ))
			{
				result.SKILLLV = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_NAME" , out child ))
			{
				result.SKILLNAME = (string)child;
			}

			if (jsonData.TryGetValue( "SKILL_EXPLAIN" , out child ))
			{
				result.SKILLEXPLAIN = (string)child;
			}

			if (jsonData.TryGetValue( "EFFECT_ID" , out child ))
			{
				// EFFECT_ID is read as a string, unlike the other id keys, so the JSON must send
				// it quoted; a numeric EFFECT_ID throws.
				result.EFFECTID = (string)child;
			}

			if (jsonData.TryGetValue( "SKILL_TYPE" , out child ))
			{
				result.SKILLTYPE = (int)child;
			}

			if (jsonData.TryGetValue( "TARGET_SET_ID" , out child ))
			{
				result.TARGETSETID = (int)child;
			}

			if (jsonData.TryGetValue( "TARGET_AMOUNT_TYPE" , out child ))
			{
				result.TARGETAMOUNTTYPE = (int)child;
			}

			// Keys must match this exact spelling, TARGET_PARAMATER, since any other spelling is
			// treated as missing.
			if (jsonData.TryGetValue( "TARGET_PARAMATER" , out child ))
			{
				result.TARGETPARAMATER = (int)child;
			}

			if (jsonData.TryGetValue( "IS_CONTINUOUS" , out child ))
			{
				result.ISCONTINUOUS = (int)child;
			}

			if (jsonData.TryGetValue( "BASE_PARAMATER" , out child ))
			{
				result.BASEPARAMATER = (int)child;
			}

			if (jsonData.TryGetValue( "IS_IGNORE_DEFENCE" , out child ))
			{
				result.ISIGNOREDEFENCE = (int)child;
			}

			if (jsonData.TryGetValue( "IS_FIXED_VALUE" , out child ))
			{
				result.ISFIXEDVALUE = (int)child;
			}

			if (jsonData.TryGetValue( "IS_PERCENTAGE" , out child ))
			{
				result.ISPERCENTAGE = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_ORDER" , out child ))
			{
				result.SKILLORDER = (int)child;
			}

			// Numeric keys stored as double accept both JSON forms: a double is taken as is, an
			// int is widened. Any other kind of value (string, bool, long) is skipped without an
			// exception and leaves the default.
			if (jsonData.TryGetValue( "VALUE_RANGE_MIN" , out child ))
			{
				if ((child != null) && (child.IsDouble))
				{
					// The IsDouble check makes this cast safe from LitJson's type check, which
					// would throw on an int.
					result.VALUERANGEMIN = (double)child;
				}
				else if ((child != null) && (child.IsInt))
				{
					// An int is turned into text and parsed back. For example 5 becomes "5" and
					// then 5.0, so integer ranges in the JSON need no decimal point.
					result.VALUERANGEMIN = double.Parse( ((int)child).ToString() );
				}
			}

			// VALUE_RANGE_MAX is read on its own, with no check that it is at least
			// VALUE_RANGE_MIN, so a reversed pair is stored as given.
			if (jsonData.TryGetValue( "VALUE_RANGE_MAX" , out child ))
			{
				if ((child != null) && (child.IsDouble))
				{
					result.VALUERANGEMAX = (double)child;
				}
				else if ((child != null) && (child.IsInt))
				{
					result.VALUERANGEMAX = double.Parse( ((int)child).ToString() );
				}
			}

			if (jsonData.TryGetValue( "DURATION" , out child ))
			{
				result.DURATION = (int)child;
			}

			if (jsonData.TryGetValue( "FREQUENCY" , out child ))
			{
				result.FREQUENCY = (int)child;
			}

			// NORMALIZE_PROBABILITY is read as an int, so a fractional value like 0.5 throws
			// instead of being rounded.
			if (jsonData.TryGetValue( "NORMALIZE_PROBABILITY" , out child ))
			{
				result.NORMALIZEPROBABILITY = (int)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_SKILL
		///</summary>
		public static List<L_TEMP_SKILL> Create(this JsonData jsonData, List<L_TEMP_SKILL> dummy)
		{
			// Only null or a scalar returns null; every other input yields a list.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_SKILL> result = new List<L_TEMP_SKILL>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// An element with a bad value type throws during its own parse, so the skill list
				// is either complete or not returned.
				result.Add( Create( jsonData[i], (L_TEMP_SKILL)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_SKILL_UPPER

		#region ToJson

		///<summary>
		///L_TEMP_SKILL_UPPER
		///</summary>
		public static string ToJson(this L_TEMP_SKILL_UPPER item)
		{
			// An upper entry that is null becomes JSON null text.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_SKILL_UPPER
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_SKILL_UPPER item)
		{
			// Parsing the ToString output means any field ToString leaves out is also missing from
			// the JsonData.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_SKILL_UPPER
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_SKILL_UPPER> list)
		{
			// Delegates to the generic overload with the single-item converter.
			return list.ToJsonData<L_TEMP_SKILL_UPPER>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_SKILL_UPPER
		///</summary>
		public static L_TEMP_SKILL_UPPER Create(this JsonData jsonData, L_TEMP_SKILL_UPPER dummy)
		{
			// Only a JSON object becomes a row.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_SKILL_UPPER result = new L_TEMP_SKILL_UPPER();

			JsonData child;
			if (jsonData.TryGetValue( "TARGET_TYPE" , out child ))
			{
				result.TARGETTYPE = (int)child;
			}

			if (jsonData.TryGetValue( "SKILL_CATEGORY" , out child ))
			{
				result.SKILLCATEGORY = (int)child;
			}

			if (jsonData.TryGetValue( "EFFECT_TYPE" , out child ))
			{
				result.EFFECTTYPE = (int)child;
			}

			if (jsonData.TryGetValue( "TARGET_AMOUNT" , out child ))
			{
				result.TARGETAMOUNT = (int)child;
			}

			// UPPER_VALUE accepts an int or a double: 2 is stored as 2.0 and 1.5 as 1.5. A JSON
			// string "1.5" is not parsed and leaves the default.
			if (jsonData.TryGetValue( "UPPER_VALUE" , out child ))
			{
				if ((child != null) && (child.IsDouble))
				{
					result.UPPERVALUE = (double)child;
				}
				else if ((child != null) && (child.IsInt))
				{
					result.UPPERVALUE = double.Parse( ((int)child).ToString() );
				}
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_SKILL_UPPER
		///</summary>
		public static List<L_TEMP_SKILL_UPPER> Create(this JsonData jsonData, List<L_TEMP_SKILL_UPPER> dummy)
		{
			// The usual list rule holds: null for null or a scalar, otherwise a list.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_SKILL_UPPER> result = new List<L_TEMP_SKILL_UPPER>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Non-object elements turn into null entries in the list.
				result.Add( Create( jsonData[i], (L_TEMP_SKILL_UPPER)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_STAGE

		#region ToJson

		///<summary>
		///L_TEMP_STAGE
		///</summary>
		public static string ToJson(this L_TEMP_STAGE item)
		{
			// A missing stage is written as JSON null.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_STAGE
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_STAGE item)
		{
			// The item must be non-null, since its ToString is called directly.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_STAGE
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_STAGE> list)
		{
			// Hands the per-stage converter to the generic sequence overload.
			return list.ToJsonData<L_TEMP_STAGE>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_STAGE
		///</summary>
		public static L_TEMP_STAGE Create(this JsonData jsonData, L_TEMP_STAGE dummy)
		{
			// Arrays and scalars give null rather than a stage.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_STAGE result = new L_TEMP_STAGE();

			JsonData child;
			// AREA_ID, STAGE_ID and QUEST_ID are read as three independent ints, and nothing
			// checks that they agree with each other.
			if (jsonData.TryGetValue( "AREA_ID" , out child ))
			{
				result.AREAID = (int)child;
			}

			if (jsonData.TryGetValue( "STAGE_ID" , out child ))
			{
				result.STAGEID = (int)child;
			}

			if (jsonData.TryGetValue( "QUEST_ID" , out child ))
			{
				result.QUESTID = (int)child;
			}

			if (jsonData.TryGetValue( "NAME" , out child ))
			{
				result.NAME = (string)child;
			}

			if (jsonData.TryGetValue( "EVENT_FLAG" , out child ))
			{
				result.EVENTFLAG = (int)child;
			}

			if (jsonData.TryGetValue( "TARGET_SET_ID" , out child ))
			{
				result.TARGETSETID = (int)child;
			}

			// Both damage rates accept an int or a double. For example 2 becomes 2.0, while a
			// value LitJson reads as a long is skipped and leaves the default.
			if (jsonData.TryGetValue( "SMALL_DAMAGE_RATE" , out child ))
			{
				if ((child != null) && (child.IsDouble))
				{
					result.SMALLDAMAGERATE = (double)child;
				}
				else if ((child != null) && (child.IsInt))
				{
					result.SMALLDAMAGERATE = double.Parse( ((int)child).ToString() );
				}
			}

			// BIG_DAMAGE_RATE is not compared with SMALL_DAMAGE_RATE; each is stored exactly as
			// read.
			if (jsonData.TryGetValue( "BIG_DAMAGE_RATE" , out child ))
			{
				if ((child != null) && (child.IsDouble))
				{
					result.BIGDAMAGERATE = (double)child;
				}
				else if ((child != null) && (child.IsInt))
				{
					result.BIGDAMAGERATE = double.Parse( ((int)child).ToString() );
				}
			}

			if (jsonData.TryGetValue( "NOTE_LV" , out child ))
			{
				result.NOTELV = (int)child;
			}

			if (jsonData.TryGetValue( "RESOURCES_PATH" , out child ))
			{
				result.RESOURCESPATH = (string)child;
			}

			if (jsonData.TryGetValue( "RESOURCES_BGM_FILE_NAME" , out child ))
			{
				result.RESOURCESBGMFILENAME = (string)child;
			}

			// MAP_DATA is kept as a raw string. Any structure inside it is not parsed here, and it
			// must be a JSON string value, not a nested object or array.
			if (jsonData.TryGetValue( "MAP_DATA" , out child ))
			{
				result.MAPDATA = (string)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_STAGE
		///</summary>
		public static List<L_TEMP_STAGE> Create(this JsonData jsonData, List<L_TEMP_STAGE> dummy)
		{
			// null or a scalar gives null; an object or array gives a list.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_STAGE> result = new List<L_TEMP_STAGE>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Each stage element is parsed on its own, so one bad element throws for the whole
				// list.
				result.Add( Create( jsonData[i], (L_TEMP_STAGE)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_STATUS

		#region ToJson

		///<summary>
		///L_TEMP_STATUS
		///</summary>
		public static string ToJson(this L_TEMP_STATUS item)
		{
			// A null status becomes the text null.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_STATUS
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_STATUS item)
		{
			// The status must not be null when this is called.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_STATUS
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_STATUS> list)
		{
			// Same generic delegation, with the element type L_TEMP_STATUS.
			return list.ToJsonData<L_TEMP_STATUS>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_STATUS
		///</summary>
		public static L_TEMP_STATUS Create(this JsonData jsonData, L_TEMP_STATUS dummy)
		{
			// Non-object input gives null.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_STATUS result = new L_TEMP_STATUS();

			JsonData child;
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				result.ID = (int)child;
			}

			if (jsonData.TryGetValue( "HP" , out child ))
			{
				result.HP = (int)child;
			}

			// HP and HP_TOTAL are read independently, with no check that HP is at most HP_TOTAL.
			if (jsonData.TryGetValue( "HP_TOTAL" , out child ))
			{
				result.HPTOTAL = (int)child;
			}

			if (jsonData.TryGetValue( "IS_PLAYING" , out child ))
			{
				result.ISPLAYING = (int)child;
			}

			if (jsonData.TryGetValue( "IS_CLEAR" , out child ))
			{
				result.ISCLEAR = (int)child;
			}

			// The POINT_X and POINT_Y coordinates must be JSON ints; fractional coordinates throw.
			if (jsonData.TryGetValue( "POINT_X" , out child ))
			{
				result.POINTX = (int)child;
			}

			if (jsonData.TryGetValue( "POINT_Y" , out child ))
			{
				result.POINTY = (int)child;
			}

			if (jsonData.TryGetValue( "CONTINUE_COUNT" , out child ))
			{
				result.CONTINUECOUNT = (int)child;
			}

			return result;
		}

		#endregion

		#region Create

		///<summary>
		///L_TEMP_STATUS
		///</summary>
		public static List<L_TEMP_STATUS> Create(this JsonData jsonData, List<L_TEMP_STATUS> dummy)
		{
			// Input that is neither an object nor an array gives null.
			if ((jsonData == null) || ((jsonData.IsObject == false) && (jsonData.IsArray == false)))
			{
				return null;
			}

			// 戻り値
			List<L_TEMP_STATUS> result = new List<L_TEMP_STATUS>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Entries follow the input order, and any non-object element is kept as a null
				// entry.
				result.Add( Create( jsonData[i], (L_TEMP_STATUS)null ) );
			}

			return result;
		}

		#endregion

		#endregion

		//---------------------------------------------
		#region L_TEMP_TREASURE

		#region ToJson

		///<summary>
		///L_TEMP_TREASURE
		///</summary>
		public static string ToJson(this L_TEMP_TREASURE item)
		{
			// A null treasure is written as the JSON literal null.
			return (item != null) ? item.ToString() : "null";
		}
		#endregion

		#region ToJsonData
		///<summary>
		///L_TEMP_TREASURE
		///</summary>
		public static JsonData ToJsonData(this L_TEMP_TREASURE item)
		{
			// The treasure's ToString must yield parseable JSON for this to succeed.
			return JsonMapper.ToObject( item.ToString() );
		}
		#endregion

		#region ToJsonData

		///<summary>
		///L_TEMP_TREASURE
		///</summary>
		public static JsonData ToJsonData(this IEnumerable<L_TEMP_TREASURE> list)
		{
			// Converts each treasure through the single-item ToJsonData inside the generic
			// overload.
			return list.ToJsonData<L_TEMP_TREASURE>( (x) => { return x.ToJsonData(); } );
		}
		#endregion

		#region Create

		///<summary>
		///L_TEMP_TREASURE
		///</summary>
		public static L_TEMP_TREASURE Create(this JsonData jsonData, L_TEMP_TREASURE dummy)
		{
			// Only an object is read; anything else returns null.
			if ((jsonData == null) || (jsonData.IsObject == false))
			{
				return null;
			}

			// 戻り値
			L_TEMP_TREASURE result = new L_TEMP_TREASURE();

			JsonData child;
			// ID, TYPE, ITEM_ID and COUNT are the same int keys as in L_TEMP_GET_ITEM but are read
			// here in a different order, which has no effect on the result.
			if (jsonData.TryGetValue( "ID" , out child ))
			{
				result.ID = (int)child;
			}

			if (jsonData.TryGetValue( "TYPE" , out child ))
			{
				result.TYPE = (int)child;
			}

			if (jsonData.TryGetValue( "ITEM_ID" , out child ))
			{
				result.ITEMID = (int)child;
			}

			if (jsonData.TryGetValue( "COUNT" , out child ))
			{
				result.COUNT = (int)child;
			}

			// IS_GET must be a numeric flag; a JSON bool makes the cast throw.
			if (jsonData.TryGetValue( "IS_GET" , out child ))
			{
				result.ISGET = (int)child;
			}

			// The returned treasure is new even when the object had none of these keys.
			return result;
		}

		#endregion

		#endregion
	}
}
