/*
 * Extension methods that move each row type between typed objects and LitJson JsonData. In the
 * outgoing direction, ToJson renders a row as text, or the token null, and ToJsonData parses that
 * same text back into a JsonData tree; the list overload of ToJsonData hands each element to a
 * shared generic builder together with that per-row converter. In the incoming direction, a
 * single-row Create copies known upper-case, underscore-separated keys into the matching fields,
 * and a list Create walks an array or object by index and calls the single-row Create on every
 * entry. Every Create takes an unread second parameter whose static type only picks the overload,
 * so callers pass a typed null such as (L_REWARD)null. No state is shared between calls; each call
 * builds fresh objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace  BrireFen.WebApi {

public static partial class JsonExtensions
{

	#region L_PRESENT

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_PRESENT></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_PRESENT> list)
	{
        // The lambda is bound at compile time to the single-row ToJsonData overload for the
        // element type, so the generic builder receives a converter that already knows how to turn
        // one row into a JsonData node.
        return list.ToJsonData<L_PRESENT>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_PRESENT</returns>
    public static L_PRESENT Create(this JsonData jsonData, L_PRESENT dummy)
	{
		// The second parameter is never read; its type only steers overload resolution. Anything
		// that is not a JSON object, including arrays, numbers, strings and a missing node, yields
		// null rather than an exception.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        // A fresh row is created first and then filled key by key, so a JSON object that lacks
        // some keys still produces a row, with those fields left at whatever the row's constructor
        // set.
        L_PRESENT result = new L_PRESENT();
        JsonData item = null;

		// JSON keys carry underscores that the field names drop, for example "USER_ID" fills
		// USERID. The same item variable is reused for every lookup, and only keys that the lookup
		// reports as found are copied.
		if (jsonData.TryGetValue("ID", out item))
		{
			// LitJson's explicit int cast requires the node to hold an int. A value parsed as a
			// double such as 3.0, or a quoted "3", throws InvalidCastException and aborts the
			// whole Create, so no partial row is returned.
			result.ID = (int)item;
        }

		if (jsonData.TryGetValue("USER_ID", out item))
		{
			result.USERID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_TYPE_ID", out item))
		{
			result.ITEMTYPEID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_ID", out item))
		{
			result.ITEMID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_COUNT", out item))
		{
			result.ITEMCOUNT = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_NAME", out item))
		{
			// The explicit string cast requires a JSON string node, so a numeric ITEM_NAME throws
			// instead of being converted to text.
			result.ITEMNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_NAME", out item))
		{
			result.ASSETNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_PATH", out item))
		{
			result.ASSETPATH = (string)item;
        }

		if (jsonData.TryGetValue("POST_DATE", out item))
		{
			// The date arrives and is stored as raw text; no date parsing or format check happens
			// here, so any string is accepted as is.
			result.POSTDATE = (string)item;
        }

		if (jsonData.TryGetValue("PRESENT_MESSAGE", out item))
		{
			result.PRESENTMESSAGE = (string)item;
        }

		if (jsonData.TryGetValue("ENABLE", out item))
		{
			// The flag is read as an int, not a bool, so the server must send 0 or 1; a JSON true
			// or false fails the int cast.
			result.ENABLE = (int)item;
        }

		// Returns the partly or fully filled row. Only a null or non-object input produces null,
		// never a missing key.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_PRESENT></returns>
    public static List<L_PRESENT> Create(this JsonData jsonData, List<L_PRESENT> dummy)
	{
		// Accepts an array or an object. For an object, LitJson's int indexer steps through its
		// property values in order, so each value is parsed as one row and the property names are
		// ignored.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		// An empty array gives an empty list rather than null, so callers can tell an absent or
		// non-container node (null) from a container with no rows (Count 0).
		List<L_PRESENT> result = new List<L_PRESENT>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// An entry that is not itself a JSON object makes the single-row Create return null,
			// and that null is still added. For [ {"ID":1}, 5 ] the result has two entries, the
			// second null, so the list length always equals Count.
			result.Add(((JsonData)jsonData[i]).Create((L_PRESENT)null));
        }

		return result;
    }

	#endregion
	#region L_REWARD

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_REWARD</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_REWARD item)
	{
        // A null row becomes the literal text null, which is itself a valid JSON token, so the
        // result can be embedded in a larger JSON payload. A non-null row relies entirely on the
        // row type's ToString for its text.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_REWARD</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_REWARD item)
	{
        // Converts by round trip: the row's ToString output is parsed back with
        // JsonMapper.ToObject. Unlike ToJson there is no null check, so the item must be non-null,
        // and text that is not valid JSON makes the parser throw.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_REWARD></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_REWARD> list)
	{
        // Same pattern as the other list builders: each reward row is converted through the
        // single-row ToJsonData above and collected by the shared generic helper.
        return list.ToJsonData<L_REWARD>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_REWARD</returns>
    public static L_REWARD Create(this JsonData jsonData, L_REWARD dummy)
	{
		// Returns null for a null or non-object node; the second parameter only selects this
		// overload and is not used.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_REWARD result = new L_REWARD();
        JsonData item = null;

		// The reward key is REWARD_ID rather than ID, so a payload using plain "ID" leaves
		// REWARDID at its constructor value.
		if (jsonData.TryGetValue("REWARD_ID", out item))
		{
			result.REWARDID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_TYPE_ID", out item))
		{
			result.ITEMTYPEID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_ID", out item))
		{
			result.ITEMID = (int)item;
        }

		if (jsonData.TryGetValue("ITEM_COUNT", out item))
		{
			result.ITEMCOUNT = (int)item;
        }

		// The three string fields below go through LitJson's string cast, which throws on any
		// non-string node, including numbers.
		if (jsonData.TryGetValue("ITEM_NAME", out item))
		{
			result.ITEMNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_NAME", out item))
		{
			result.ASSETNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_PATH", out item))
		{
			result.ASSETPATH = (string)item;
        }

		// Returns the row even when none of the seven keys matched, in which case every field
		// keeps its constructor value.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_REWARD></returns>
    public static List<L_REWARD> Create(this JsonData jsonData, List<L_REWARD> dummy)
	{
		// Same contract as the other list Create methods: null for anything but an array or
		// object, otherwise one entry per element.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_REWARD> result = new List<L_REWARD>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Non-object elements become null entries instead of being skipped, which keeps each
			// index aligned with the source array.
			result.Add(((JsonData)jsonData[i]).Create((L_REWARD)null));
        }

		return result;
    }

	#endregion
	#region L_SYNC_TABLE

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_SYNC_TABLE</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_SYNC_TABLE item)
	{
        // Null becomes the JSON token null; otherwise the sync row's ToString supplies the text.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_SYNC_TABLE</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_SYNC_TABLE item)
	{
        // Parses ToString output into a JsonData tree; the item must be non-null and its text must
        // parse as JSON.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_SYNC_TABLE></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_SYNC_TABLE> list)
	{
        // Delegates to the shared generic list helper with the single-row converter just above.
        return list.ToJsonData<L_SYNC_TABLE>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_SYNC_TABLE</returns>
    public static L_SYNC_TABLE Create(this JsonData jsonData, L_SYNC_TABLE dummy)
	{
		// The dummy parameter only chooses this overload; non-object input returns null.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_SYNC_TABLE result = new L_SYNC_TABLE();
        JsonData item = null;

		// This key is matched exactly as spelled, with no underscore, unlike the other keys in
		// this file; only a key spelled that way fills the field.
		if (jsonData.TryGetValue("TRANSACTIONID", out item))
		{
			result.TRANSACTIONID = (string)item;
        }

		if (jsonData.TryGetValue("API", out item))
		{
			result.API = (string)item;
        }

		if (jsonData.TryGetValue("DOWNLOAD_CNT", out item))
		{
			// DOWNLOAD_CNT must hold a JSON integer; a double or a string fails the int cast and
			// aborts the row.
			result.DOWNLOADCNT = (int)item;
        }

		// Returns the sync row with whichever of the three fields were present in the object.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_SYNC_TABLE></returns>
    public static List<L_SYNC_TABLE> Create(this JsonData jsonData, List<L_SYNC_TABLE> dummy)
	{
		// Accepts an array or an object; anything else yields null rather than an empty list.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_SYNC_TABLE> result = new List<L_SYNC_TABLE>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Each entry is parsed independently; a non-object entry yields a null element rather
			// than an exception.
			result.Add(((JsonData)jsonData[i]).Create((L_SYNC_TABLE)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_AVATAR_SKILL

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_AVATAR_SKILL</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_AVATAR_SKILL item)
	{
        // Text form of one avatar skill row, or the JSON token null for a null row.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_AVATAR_SKILL</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_AVATAR_SKILL item)
	{
        // Requires a non-null row whose ToString output parses as JSON.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_AVATAR_SKILL></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_AVATAR_SKILL> list)
	{
        // Each element is converted through the single-row ToJsonData and gathered by the generic
        // helper.
        return list.ToJsonData<L_TEMP_AVATAR_SKILL>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_AVATAR_SKILL</returns>
    public static L_TEMP_AVATAR_SKILL Create(this JsonData jsonData, L_TEMP_AVATAR_SKILL dummy)
	{
		// Returns null for null or non-object input; the second parameter is only a type marker
		// for overload selection.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_AVATAR_SKILL result = new L_TEMP_AVATAR_SKILL();
        JsonData item = null;

		if (jsonData.TryGetValue("ID", out item))
		{
			result.ID = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_ID", out item))
		{
			result.SKILLID = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_LV", out item))
		{
			result.SKILLLV = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_TYPE", out item))
		{
			result.SKILLTYPE = (int)item;
        }

		if (jsonData.TryGetValue("TARGET_SET_ID", out item))
		{
			result.TARGETSETID = (int)item;
        }

		// The key is matched exactly as it is spelled here, so the server must send BASE_PARAMATER
		// in exactly this form for the field to be filled.
		if (jsonData.TryGetValue("BASE_PARAMATER", out item))
		{
			result.BASEPARAMATER = (int)item;
        }

		if (jsonData.TryGetValue("VALUE", out item))
		{
            // VALUE is the one floating field in this row. A double node is cast directly, and the
            // null check lets a JSON null value fall through without throwing.
            if (item != null && item.IsDouble)
			{
            result.VALUE = (double)item;
			}
			else if (item != null && item.IsInt)
			{
            // An integer node is turned into a double through its text: 5 becomes "5" and then
            // 5.0. Any other node type, such as a string "1.5", matches neither branch and leaves
            // VALUE unchanged without an error, unlike the int fields, which throw.
            result.VALUE = double.Parse(((int)item).ToString());
			}
		}

		if (jsonData.TryGetValue("SCENE", out item))
		{
			// SCENE is read after VALUE but independently of it; a failed cast here still aborts
			// the whole row.
			result.SCENE = (int)item;
        }

		// Returns the skill row with every found key copied.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_AVATAR_SKILL></returns>
    public static List<L_TEMP_AVATAR_SKILL> Create(this JsonData jsonData, List<L_TEMP_AVATAR_SKILL> dummy)
	{
		// Array or object in, list out; null for any other node kind.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_AVATAR_SKILL> result = new List<L_TEMP_AVATAR_SKILL>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// The typed null argument selects the avatar skill Create overload for each entry.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_AVATAR_SKILL)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_BATTLE_SKILL

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_BATTLE_SKILL</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_BATTLE_SKILL item)
	{
        // Text form of one battle skill row, or null as a JSON token.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_BATTLE_SKILL</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_BATTLE_SKILL item)
	{
        // Round-trips the row through its ToString text; a null row cannot be converted here.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_BATTLE_SKILL></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_BATTLE_SKILL> list)
	{
        // Per-row conversion plugged into the shared list builder.
        return list.ToJsonData<L_TEMP_BATTLE_SKILL>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_BATTLE_SKILL</returns>
    public static L_TEMP_BATTLE_SKILL Create(this JsonData jsonData, L_TEMP_BATTLE_SKILL dummy)
	{
		// Non-object input gives null; the dummy argument is ignored.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_BATTLE_SKILL result = new L_TEMP_BATTLE_SKILL();
        JsonData item = null;

		if (jsonData.TryGetValue("ID", out item))
		{
			result.ID = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_ID", out item))
		{
			result.SKILLID = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_LV", out item))
		{
			result.SKILLLV = (int)item;
        }

		// COUNT and COUNT_TOTAL are read as two separate ints; no relation between them is checked
		// here, so COUNT may exceed COUNT_TOTAL if the payload says so.
		if (jsonData.TryGetValue("COUNT", out item))
		{
			result.COUNT = (int)item;
        }

		if (jsonData.TryGetValue("COUNT_TOTAL", out item))
		{
			result.COUNTTOTAL = (int)item;
        }

		// Returns the battle skill row with whichever of its five keys were present.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_BATTLE_SKILL></returns>
    public static List<L_TEMP_BATTLE_SKILL> Create(this JsonData jsonData, List<L_TEMP_BATTLE_SKILL> dummy)
	{
		// Same container check as the other list Create methods.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_BATTLE_SKILL> result = new List<L_TEMP_BATTLE_SKILL>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Entries that are not objects become null list elements rather than being dropped.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_BATTLE_SKILL)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_BONUS_CHARACTER

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_CHARACTER</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_BONUS_CHARACTER item)
	{
        // Text form of one bonus character row, or the JSON token null.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_CHARACTER</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_BONUS_CHARACTER item)
	{
        // Parses the row's ToString text; needs a non-null row.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_BONUS_CHARACTER></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_BONUS_CHARACTER> list)
	{
        // List form built from the single-row converter above.
        return list.ToJsonData<L_TEMP_BONUS_CHARACTER>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_BONUS_CHARACTER</returns>
    public static L_TEMP_BONUS_CHARACTER Create(this JsonData jsonData, L_TEMP_BONUS_CHARACTER dummy)
	{
		// Returns null unless the node is a JSON object.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_BONUS_CHARACTER result = new L_TEMP_BONUS_CHARACTER();
        JsonData item = null;

		// AREA_ID, CHARACTER_ID and WEIGHT are all plain ints; a fractional or quoted value throws
		// at the cast.
		if (jsonData.TryGetValue("AREA_ID", out item))
		{
			result.AREAID = (int)item;
        }

		if (jsonData.TryGetValue("CHARACTER_ID", out item))
		{
			result.CHARACTERID = (int)item;
        }

		if (jsonData.TryGetValue("WEIGHT", out item))
		{
			result.WEIGHT = (int)item;
        }

		// Returns the row even if only some of the three keys were present.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_BONUS_CHARACTER></returns>
    public static List<L_TEMP_BONUS_CHARACTER> Create(this JsonData jsonData, List<L_TEMP_BONUS_CHARACTER> dummy)
	{
		// Null unless the node is an array or object.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_BONUS_CHARACTER> result = new List<L_TEMP_BONUS_CHARACTER>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// One element per entry, null for non-object entries.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_BONUS_CHARACTER)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_BONUS_SYMBOL

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_SYMBOL</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_BONUS_SYMBOL item)
	{
        // Text form of one bonus symbol row, or null as a JSON token.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_SYMBOL</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_BONUS_SYMBOL item)
	{
        // Round trip through ToString and the LitJson parser; a null row is not handled.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_BONUS_SYMBOL></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_BONUS_SYMBOL> list)
	{
        // Delegates the whole list to the generic helper with the per-row converter.
        return list.ToJsonData<L_TEMP_BONUS_SYMBOL>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_BONUS_SYMBOL</returns>
    public static L_TEMP_BONUS_SYMBOL Create(this JsonData jsonData, L_TEMP_BONUS_SYMBOL dummy)
	{
		// Non-object input returns null before any field is read.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_BONUS_SYMBOL result = new L_TEMP_BONUS_SYMBOL();
        JsonData item = null;

		if (jsonData.TryGetValue("AREA_ID", out item))
		{
			result.AREAID = (int)item;
        }

		// The symbol arrives as an int, not a name, so a string value here throws.
		if (jsonData.TryGetValue("BONUS_SYMBOL", out item))
		{
			result.BONUSSYMBOL = (int)item;
        }

		if (jsonData.TryGetValue("WEIGHT", out item))
		{
			result.WEIGHT = (int)item;
        }

		// Returns the symbol row with every found key copied.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_BONUS_SYMBOL></returns>
    public static List<L_TEMP_BONUS_SYMBOL> Create(this JsonData jsonData, List<L_TEMP_BONUS_SYMBOL> dummy)
	{
		// Accepts only an array or object container.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_BONUS_SYMBOL> result = new List<L_TEMP_BONUS_SYMBOL>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// The typed null selects the bonus symbol overload for each entry.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_BONUS_SYMBOL)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_BONUS_VOLUME

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_VOLUME</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_BONUS_VOLUME item)
	{
        // Text form of one bonus volume row, or the JSON token null.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_BONUS_VOLUME</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_BONUS_VOLUME item)
	{
        // Parses the row's text form into a JsonData tree; needs a non-null row with parsable
        // text.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_BONUS_VOLUME></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_BONUS_VOLUME> list)
	{
        // Per-row converter handed to the generic list builder.
        return list.ToJsonData<L_TEMP_BONUS_VOLUME>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_BONUS_VOLUME</returns>
    public static L_TEMP_BONUS_VOLUME Create(this JsonData jsonData, L_TEMP_BONUS_VOLUME dummy)
	{
		// Null or non-object input returns null.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_BONUS_VOLUME result = new L_TEMP_BONUS_VOLUME();
        JsonData item = null;

		if (jsonData.TryGetValue("AREA_ID", out item))
		{
			result.AREAID = (int)item;
        }

		if (jsonData.TryGetValue("BONUS_VOLUME", out item))
		{
			// BONUS_VOLUME is stored as an int, so fractional amounts cannot be carried by this
			// field and fail the cast.
			result.BONUSVOLUME = (int)item;
        }

		if (jsonData.TryGetValue("WEIGHT", out item))
		{
			result.WEIGHT = (int)item;
        }

		// Returns the volume row.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_BONUS_VOLUME></returns>
    public static List<L_TEMP_BONUS_VOLUME> Create(this JsonData jsonData, List<L_TEMP_BONUS_VOLUME> dummy)
	{
		// Null for anything other than an array or object node.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_BONUS_VOLUME> result = new List<L_TEMP_BONUS_VOLUME>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Entries are parsed in index order, keeping null placeholders for non-object entries.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_BONUS_VOLUME)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_COIN

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_COIN</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_COIN item)
	{
        // Text form of one coin row, or null as a JSON token.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_COIN</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_COIN item)
	{
        // Round-trips through ToString; the row must be non-null.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_COIN></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_COIN> list)
	{
        // Builds the JsonData list through the shared helper.
        return list.ToJsonData<L_TEMP_COIN>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_COIN</returns>
    public static L_TEMP_COIN Create(this JsonData jsonData, L_TEMP_COIN dummy)
	{
		// Returns null unless given a JSON object.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_COIN result = new L_TEMP_COIN();
        JsonData item = null;

		if (jsonData.TryGetValue("ID", out item))
		{
			result.ID = (int)item;
        }

		if (jsonData.TryGetValue("TYPE", out item))
		{
			result.TYPE = (int)item;
        }

		if (jsonData.TryGetValue("GP", out item))
		{
			result.GP = (int)item;
        }

		// IS_GET is an int flag like ENABLE above, so a JSON boolean here fails the cast.
		if (jsonData.TryGetValue("IS_GET", out item))
		{
			result.ISGET = (int)item;
        }

		// Returns the coin row with every found key copied.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_COIN></returns>
    public static List<L_TEMP_COIN> Create(this JsonData jsonData, List<L_TEMP_COIN> dummy)
	{
		// Same container rule as the other list Create methods.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_COIN> result = new List<L_TEMP_COIN>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Non-object entries turn into null coins in the list.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_COIN)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_DECK

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_DECK</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_DECK item)
	{
        // Text form of one deck row, or the JSON token null.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_DECK</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_DECK item)
	{
        // Converts through the row's ToString text; a null row cannot be passed.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_DECK></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_DECK> list)
	{
        // List form via the per-row converter above.
        return list.ToJsonData<L_TEMP_DECK>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_DECK</returns>
    public static L_TEMP_DECK Create(this JsonData jsonData, L_TEMP_DECK dummy)
	{
		// Null or non-object input returns null before any field is touched.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_DECK result = new L_TEMP_DECK();
        JsonData item = null;

		// DECK_ORDER is copied as given; this method neither sorts the rows nor checks for
		// duplicate positions.
		if (jsonData.TryGetValue("DECK_ORDER", out item))
		{
			result.DECKORDER = (int)item;
        }

		if (jsonData.TryGetValue("CARD_ID", out item))
		{
			result.CARDID = (int)item;
        }

		if (jsonData.TryGetValue("CARD_NAME", out item))
		{
			result.CARDNAME = (string)item;
        }

		if (jsonData.TryGetValue("TYPE", out item))
		{
			result.TYPE = (int)item;
        }

		if (jsonData.TryGetValue("RARE", out item))
		{
			result.RARE = (int)item;
        }

		if (jsonData.TryGetValue("HP", out item))
		{
			result.HP = (int)item;
        }

		if (jsonData.TryGetValue("ATT", out item))
		{
			result.ATT = (int)item;
        }

		if (jsonData.TryGetValue("DEF", out item))
		{
			result.DEF = (int)item;
        }

		// CRITICAL_RATE uses the same double-or-int handling as VALUE in the avatar skill row, so
		// an integer rate is still accepted.
		if (jsonData.TryGetValue("CRITICAL_RATE", out item))
		{
            if (item != null && item.IsDouble)
			{
            result.CRITICALRATE = (double)item;
			}
			else if (item != null && item.IsInt)
			{
            // An integer rate is widened through its text, for example 0 becomes "0" and then 0.0.
            // A string or boolean rate matches neither branch and leaves the field unchanged.
            result.CRITICALRATE = double.Parse(((int)item).ToString());
			}
		}

		if (jsonData.TryGetValue("COOL_TIME", out item))
		{
			result.COOLTIME = (int)item;
        }

		// TEMP_COOL_TIME is read separately from COOL_TIME; neither value is derived from the
		// other here.
		if (jsonData.TryGetValue("TEMP_COOL_TIME", out item))
		{
			result.TEMPCOOLTIME = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_ID", out item))
		{
			result.SKILLID = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_LV", out item))
		{
			result.SKILLLV = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_TRIGGER", out item))
		{
			result.SKILLTRIGGER = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_SE", out item))
		{
			result.SKILLSE = (string)item;
        }

		// IS_LEADER and IS_FRIEND are int flags, so the server must send numbers rather than
		// booleans.
		if (jsonData.TryGetValue("IS_LEADER", out item))
		{
			result.ISLEADER = (int)item;
        }

		if (jsonData.TryGetValue("IS_FRIEND", out item))
		{
			result.ISFRIEND = (int)item;
        }

		// Returns the deck card row with every found key copied.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_DECK></returns>
    public static List<L_TEMP_DECK> Create(this JsonData jsonData, List<L_TEMP_DECK> dummy)
	{
		// Null unless the node is an array or object.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_DECK> result = new List<L_TEMP_DECK>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// Each deck entry is parsed on its own; non-object entries give null elements at the
			// same index.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_DECK)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_ENEMY

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_ENEMY</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_ENEMY item)
	{
        // Text form of one enemy row, or null as a JSON token.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_ENEMY</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_ENEMY item)
	{
        // Parses the row's ToString output; the row must be non-null.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_ENEMY></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_ENEMY> list)
	{
        // Generic list builder fed with the single-row converter.
        return list.ToJsonData<L_TEMP_ENEMY>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_ENEMY</returns>
    public static L_TEMP_ENEMY Create(this JsonData jsonData, L_TEMP_ENEMY dummy)
	{
		// Returns null for null or non-object input.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_ENEMY result = new L_TEMP_ENEMY();
        JsonData item = null;

		// ENEMY_GROUP_ID is also read by the enemy detail Create below, so both row types carry
		// the same key name for this value.
		if (jsonData.TryGetValue("ENEMY_GROUP_ID", out item))
		{
			result.ENEMYGROUPID = (int)item;
        }

		if (jsonData.TryGetValue("VIEW_ENEMY_ID", out item))
		{
			result.VIEWENEMYID = (int)item;
        }

		if (jsonData.TryGetValue("BATTLE_TYPE", out item))
		{
			result.BATTLETYPE = (int)item;
        }

		if (jsonData.TryGetValue("IS_BATTLE", out item))
		{
			result.ISBATTLE = (int)item;
        }

		if (jsonData.TryGetValue("IS_DEFEAT", out item))
		{
			result.ISDEFEAT = (int)item;
        }

		if (jsonData.TryGetValue("MOVE_PATTERN", out item))
		{
			result.MOVEPATTERN = (int)item;
        }

		if (jsonData.TryGetValue("MOVE_PATTERN_INDEX", out item))
		{
			result.MOVEPATTERNINDEX = (int)item;
        }

		// Both coordinates must be JSON integers; a fractional position such as 1.5 is a double
		// node and fails the int cast.
		if (jsonData.TryGetValue("POINT_X", out item))
		{
			result.POINTX = (int)item;
        }

		if (jsonData.TryGetValue("POINT_Y", out item))
		{
			result.POINTY = (int)item;
        }

		if (jsonData.TryGetValue("ASSET_NAME", out item))
		{
			result.ASSETNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_PATH", out item))
		{
			result.ASSETPATH = (string)item;
        }

		// Returns the enemy row with every found key copied.
		return result;
    }

	/// <summary>
	/// Json形式のパラメータをListに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>List<L_TEMP_ENEMY></returns>
    public static List<L_TEMP_ENEMY> Create(this JsonData jsonData, List<L_TEMP_ENEMY> dummy)
	{
		// Accepts an array or object only; any other node gives null.
		if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
		{
			return null;
		}

		List<L_TEMP_ENEMY> result = new List<L_TEMP_ENEMY>();
		for (var i = 0; i < jsonData.Count; i++)
		{
			// The typed null picks the enemy overload; non-object entries give null elements.
			result.Add(((JsonData)jsonData[i]).Create((L_TEMP_ENEMY)null));
        }

		return result;
    }

	#endregion
	#region L_TEMP_ENEMY_DETAIL

	/// <summary>
	/// Json形式の文字列を作成
	/// </summary>
    /// <param name="item">L_TEMP_ENEMY_DETAIL</param>
	/// <returns>Json形式の文字列</returns>
    public static string ToJson(this L_TEMP_ENEMY_DETAIL item)
	{
        // Text form of one enemy detail row, or the JSON token null.
        return item != null ? item.ToString() : "null";
    }

	/// <summary>
	/// JsonDataを作成
	/// </summary>
    /// <param name="item">L_TEMP_ENEMY_DETAIL</param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this L_TEMP_ENEMY_DETAIL item)
	{
        // Round trip through the row's ToString text; needs a non-null row.
        return JsonMapper.ToObject(item.ToString());
	}

	/// <summary>
	/// JsonDataのリストを作成
	/// </summary>
    /// <param name="list">IEnumerable<L_TEMP_ENEMY_DETAIL></param>
	/// <returns>JsonData</returns>
	public static JsonData ToJsonData(this IEnumerable<L_TEMP_ENEMY_DETAIL> list)
	{
        // Per-row conversion handed to the shared list helper.
        return list.ToJsonData<L_TEMP_ENEMY_DETAIL>(x => x.ToJsonData());
	}

	/// <summary>
	/// Json形式のパラメータをオブジェクトに変換
	/// </summary>
	/// <param name="jsonData">JsonData形式のパラメータ</param>
    /// <returns>L_TEMP_ENEMY_DETAIL</returns>
    public static L_TEMP_ENEMY_DETAIL Create(this JsonData jsonData, L_TEMP_ENEMY_DETAIL dummy)
	{
		// Returns null unless the node is a JSON object.
		if (jsonData == null || !jsonData.IsObject)
        {
            return null;
        }

        L_TEMP_ENEMY_DETAIL result = new L_TEMP_ENEMY_DETAIL();
        JsonData item = null;

		if (jsonData.TryGetValue("ENEMY_GROUP_ID", out item))
		{
			result.ENEMYGROUPID = (int)item;
        }

		if (jsonData.TryGetValue("APPEAR_POSITION", out item))
		{
			result.APPEARPOSITION = (int)item;
        }

		if (jsonData.TryGetValue("ENEMY_ID", out item))
		{
			result.ENEMYID = (int)item;
        }

		if (jsonData.TryGetValue("ENEMY_NAME", out item))
		{
			result.ENEMYNAME = (string)item;
        }

		if (jsonData.TryGetValue("SIZE", out item))
		{
			result.SIZE = (int)item;
        }

		if (jsonData.TryGetValue("EXP", out item))
		{
			result.EXP = (int)item;
        }

		if (jsonData.TryGetValue("GP", out item))
		{
			result.GP = (int)item;
        }

		if (jsonData.TryGetValue("HP", out item))
		{
			result.HP = (int)item;
        }

		// HP and HP_MAX are copied independently, so a payload with HP above HP_MAX is kept
		// exactly as sent.
		if (jsonData.TryGetValue("HP_MAX", out item))
		{
			result.HPMAX = (int)item;
        }

		if (jsonData.TryGetValue("ATT", out item))
		{
			result.ATT = (int)item;
        }

		if (jsonData.TryGetValue("DEF", out item))
		{
			result.DEF = (int)item;
        }

		if (jsonData.TryGetValue("SKILL_ID", out item))
		{
			result.SKILLID = (int)item;
        }

		if (jsonData.TryGetValue("COOL_TIME", out item))
		{
			result.COOLTIME = (int)item;
        }

		// ATTACK_SE and SKILL_SE are string fields and throw on non-string values, like the other
		// string casts in this file.
		if (jsonData.TryGetValue("ATTACK_SE", out item))
		{
			result.ATTACKSE = (string)item;
        }

		if (jsonData.TryGetValue("SKILL_SE", out item))
		{
			result.SKILLSE = (string)item;
        }

		if (jsonData.TryGetValue("DROP_ID", out item))
		{
			result.DROPID = (int)item;
        }

		if (jsonData.TryGetValue("ASSET_NAME", out item))
		{
			result.ASSETNAME = (string)item;
        }

		if (jsonData.TryGetValue("ASSET_PATH", out item))
		{
			result.ASSETPATH = (string)item;
        }

		// Returns the detail row with whichever of its keys were present.
		return result;
    }
	#endregion
}
}
