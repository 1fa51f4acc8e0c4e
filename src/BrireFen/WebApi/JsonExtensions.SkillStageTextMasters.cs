/*
 * Converts between LitJson JsonData trees and plain record objects for skills, sounds, stages,
 * system limits, targets, texts, tutorial navigation, user management, results and avatars.
 * Reading goes through the Create overloads: the second argument is only a typed null that picks
 * the target type, and a single-record Create copies each known key of a JSON object into a new
 * instance, while each list Create runs the single-record one for every element by position.
 * Writing goes the other way through each record's own ToString text, which ToJsonData reparses
 * with JsonMapper.ToObject. All methods are static and keep no shared state, so they can be called
 * in any order.
 */
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Builds a list of M_SKILL from a JSON array. The dummy argument is never read; it exists
		/// only so that a call such as jsonData.Create((List&lt;M_SKILL&gt;)null) resolves to this
		/// overload.
		/// </summary>
		public static List<M_SKILL> Create(this JsonData jsonData, List<M_SKILL> dummy)
		{
			// Null input or a scalar gives null rather than an empty list, so callers must tell
			// "no data" from "empty array": [] passes this check and returns an empty list.
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SKILL> list = new List<M_SKILL>();
			// The loop walks by position up to Count, so an object input is walked as well, one
			// entry per property value.
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Whatever the single-record overload returns is added as is, nulls included, so
				// list positions stay aligned with the source elements.
				list.Add(jsonData[i].Create((M_SKILL)null));
			}
			return list;
		}

		/// <summary>
		/// A null item becomes the four-letter text null, which is still valid JSON; otherwise the
		/// result is exactly the record's ToString text.
		/// </summary>
		public static string ToJson(this M_SKILL_DETAIL item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		/// <summary>
		/// The tree is built by reparsing the record's ToString text, so that text must be valid
		/// JSON. There is no null check here, unlike ToJson, so a null item fails at the ToString
		/// call instead of yielding a JSON null.
		/// </summary>
		public static JsonData ToJsonData(this M_SKILL_DETAIL item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Each element is passed to the per-item ToJsonData above through the converter-taking
		/// overload, so every element is subject to the same ToString and reparse rules.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<M_SKILL_DETAIL> list)
		{
			return list.ToJsonData((M_SKILL_DETAIL x) => x.ToJsonData());
		}

		/// <summary>
		/// Only a JSON object yields a record; an array, scalar or null gives null. Every key is
		/// optional: a missing key is skipped and leaves that property at the value the new
		/// instance starts with, so an absent key and one carrying that same value look identical
		/// afterwards.
		/// </summary>
		public static M_SKILL_DETAIL Create(this JsonData jsonData, M_SKILL_DETAIL dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_DETAIL m_SKILL_DETAIL = new M_SKILL_DETAIL();
			JsonData SKILLDETAILID;
			if (jsonData.TryGetValue("SKILL_DETAIL_ID", out SKILLDETAILID))
			{
				// The (int) cast is LitJson's explicit conversion and needs the value to hold an
				// int, so 3 is copied but 3.0 or "3" throws here instead of being coerced.
				m_SKILL_DETAIL.SKILLDETAILID = (int)SKILLDETAILID;
			}
			JsonData SKILLTYPE;
			if (jsonData.TryGetValue("SKILL_TYPE", out SKILLTYPE))
			{
				m_SKILL_DETAIL.SKILLTYPE = (int)SKILLTYPE;
			}
			JsonData TARGETSETID;
			if (jsonData.TryGetValue("TARGET_SET_ID", out TARGETSETID))
			{
				m_SKILL_DETAIL.TARGETSETID = (int)TARGETSETID;
			}
			JsonData TARGETAMOUNTTYPE;
			if (jsonData.TryGetValue("TARGET_AMOUNT_TYPE", out TARGETAMOUNTTYPE))
			{
				m_SKILL_DETAIL.TARGETAMOUNTTYPE = (int)TARGETAMOUNTTYPE;
			}
			JsonData TARGETPARAMATER;
			// The key and the property both use the PARAMATER spelling; the lookup is by this
			// exact text, so renaming only the key string stops the value from being copied.
			if (jsonData.TryGetValue("TARGET_PARAMATER", out TARGETPARAMATER))
			{
				m_SKILL_DETAIL.TARGETPARAMATER = (int)TARGETPARAMATER;
			}
			JsonData ISCONTINUOUS;
			if (jsonData.TryGetValue("IS_CONTINUOUS", out ISCONTINUOUS))
			{
				// This flag and the other IS_ keys below are read as int, not bool, so a JSON true
				// or false in these fields fails the cast.
				m_SKILL_DETAIL.ISCONTINUOUS = (int)ISCONTINUOUS;
			}
			JsonData BASEPARAMATER;
			if (jsonData.TryGetValue("BASE_PARAMATER", out BASEPARAMATER))
			{
				m_SKILL_DETAIL.BASEPARAMATER = (int)BASEPARAMATER;
			}
			JsonData ISIGNOREDEFENCE;
			if (jsonData.TryGetValue("IS_IGNORE_DEFENCE", out ISIGNOREDEFENCE))
			{
				m_SKILL_DETAIL.ISIGNOREDEFENCE = (int)ISIGNOREDEFENCE;
			}
			JsonData ISFIXEDVALUE;
			if (jsonData.TryGetValue("IS_FIXED_VALUE", out ISFIXEDVALUE))
			{
				m_SKILL_DETAIL.ISFIXEDVALUE = (int)ISFIXEDVALUE;
			}
			JsonData ISPERCENTAGE;
			if (jsonData.TryGetValue("IS_PERCENTAGE", out ISPERCENTAGE))
			{
				m_SKILL_DETAIL.ISPERCENTAGE = (int)ISPERCENTAGE;
			}
			JsonData SKILLORDER;
			if (jsonData.TryGetValue("SKILL_ORDER", out SKILLORDER))
			{
				m_SKILL_DETAIL.SKILLORDER = (int)SKILLORDER;
			}
			JsonData SKILLGROWTHID;
			if (jsonData.TryGetValue("SKILL_GROWTH_ID", out SKILLGROWTHID))
			{
				m_SKILL_DETAIL.SKILLGROWTHID = (int)SKILLGROWTHID;
			}
			return m_SKILL_DETAIL;
		}

		/// <summary>
		/// Because the single-record Create returns null for any non-object element, an input like
		/// [{...}, 5] yields a two-entry list whose second entry is null rather than an error.
		/// </summary>
		public static List<M_SKILL_DETAIL> Create(this JsonData jsonData, List<M_SKILL_DETAIL> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SKILL_DETAIL> list = new List<M_SKILL_DETAIL>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_SKILL_DETAIL)null));
			}
			return list;
		}

		public static string ToJson(this M_SKILL_GROWTH item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_SKILL_GROWTH item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_SKILL_GROWTH> list)
		{
			return list.ToJsonData((M_SKILL_GROWTH x) => x.ToJsonData());
		}

		/// <summary>
		/// Same optional-key scheme as the other readers, but this record mixes strict int fields
		/// with two range fields that accept either numeric kind.
		/// </summary>
		public static M_SKILL_GROWTH Create(this JsonData jsonData, M_SKILL_GROWTH dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_GROWTH m_SKILL_GROWTH = new M_SKILL_GROWTH();
			JsonData SKILLGROWTHID;
			if (jsonData.TryGetValue("SKILL_GROWTH_ID", out SKILLGROWTHID))
			{
				m_SKILL_GROWTH.SKILLGROWTHID = (int)SKILLGROWTHID;
			}
			JsonData SKILLLV;
			if (jsonData.TryGetValue("SKILL_LV", out SKILLLV))
			{
				m_SKILL_GROWTH.SKILLLV = (int)SKILLLV;
			}
			JsonData VALUERANGEMIN;
			if (jsonData.TryGetValue("VALUE_RANGE_MIN", out VALUERANGEMIN))
			{
				// Two kinds of number are accepted. A double such as 2.5 is copied as is, and an
				// int such as 2 is converted to 2.0. A value held as a long, string or bool
				// matches neither branch and leaves the property untouched without any error,
				// unlike the strict int fields around it. The null test also skips a key whose
				// stored value is null.
				if (VALUERANGEMIN != null && VALUERANGEMIN.IsDouble)
				{
					m_SKILL_GROWTH.VALUERANGEMIN = (double)VALUERANGEMIN;
				}
				else if (VALUERANGEMIN != null && VALUERANGEMIN.IsInt)
				{
					// The int reaches double through its decimal text and double.Parse, which
					// gives the same number as plain widening: -7 becomes "-7" and then -7.0.
					m_SKILL_GROWTH.VALUERANGEMIN = double.Parse(((int)VALUERANGEMIN).ToString());
				}
			}
			JsonData VALUERANGEMAX;
			if (jsonData.TryGetValue("VALUE_RANGE_MAX", out VALUERANGEMAX))
			{
				// The maximum follows the same two-branch rule as the minimum. Nothing here
				// compares the two, so a row with MIN greater than MAX is copied unchanged.
				if (VALUERANGEMAX != null && VALUERANGEMAX.IsDouble)
				{
					m_SKILL_GROWTH.VALUERANGEMAX = (double)VALUERANGEMAX;
				}
				else if (VALUERANGEMAX != null && VALUERANGEMAX.IsInt)
				{
					m_SKILL_GROWTH.VALUERANGEMAX = double.Parse(((int)VALUERANGEMAX).ToString());
				}
			}
			JsonData DURATION;
			if (jsonData.TryGetValue("DURATION", out DURATION))
			{
				// Unlike the range fields, DURATION and FREQUENCY use the strict int cast, so a
				// fractional value such as 1.5 throws here.
				m_SKILL_GROWTH.DURATION = (int)DURATION;
			}
			JsonData FREQUENCY;
			if (jsonData.TryGetValue("FREQUENCY", out FREQUENCY))
			{
				m_SKILL_GROWTH.FREQUENCY = (int)FREQUENCY;
			}
			JsonData NORMALIZEPROBABILITY;
			if (jsonData.TryGetValue("NORMALIZE_PROBABILITY", out NORMALIZEPROBABILITY))
			{
				// NORMALIZE_PROBABILITY is read as int too, so a fractional probability such as
				// 0.5 in the data fails the cast instead of being rounded.
				m_SKILL_GROWTH.NORMALIZEPROBABILITY = (int)NORMALIZEPROBABILITY;
			}
			return m_SKILL_GROWTH;
		}

		/// <summary>
		/// List wrapper for growth rows: an empty array yields an empty list, and a non-object
		/// element yields a null entry at its position.
		/// </summary>
		public static List<M_SKILL_GROWTH> Create(this JsonData jsonData, List<M_SKILL_GROWTH> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SKILL_GROWTH> list = new List<M_SKILL_GROWTH>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_SKILL_GROWTH)null));
			}
			return list;
		}

		public static string ToJson(this M_SKILL_TARGET item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_SKILL_TARGET item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_SKILL_TARGET> list)
		{
			return list.ToJsonData((M_SKILL_TARGET x) => x.ToJsonData());
		}

		/// <summary>
		/// Reads a two-field row. Keys the reader does not know are ignored, so a wider row
		/// carrying extra columns still fills these two.
		/// </summary>
		public static M_SKILL_TARGET Create(this JsonData jsonData, M_SKILL_TARGET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_TARGET m_SKILL_TARGET = new M_SKILL_TARGET();
			JsonData SKILLTARGETID;
			if (jsonData.TryGetValue("SKILL_TARGET_ID", out SKILLTARGETID))
			{
				m_SKILL_TARGET.SKILLTARGETID = (int)SKILLTARGETID;
			}
			JsonData TARGET;
			if (jsonData.TryGetValue("TARGET", out TARGET))
			{
				m_SKILL_TARGET.TARGET = (int)TARGET;
			}
			return m_SKILL_TARGET;
		}

		/// <summary>
		/// Null or scalar input gives null; otherwise there is one entry per element, with null for
		/// every element that is not an object.
		/// </summary>
		public static List<M_SKILL_TARGET> Create(this JsonData jsonData, List<M_SKILL_TARGET> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SKILL_TARGET> list = new List<M_SKILL_TARGET>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_SKILL_TARGET)null));
			}
			return list;
		}

		/// <summary>
		/// Null maps to the JSON text null, so the output can be embedded where a JSON value is
		/// expected.
		/// </summary>
		public static string ToJson(this M_SOUND item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_SOUND item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_SOUND> list)
		{
			return list.ToJsonData((M_SOUND x) => x.ToJsonData());
		}

		/// <summary>
		/// This record carries strings as well as an int. LitJson's (string) cast needs a string
		/// value, so a number under ASSET_NAME or ASSET_PATH throws rather than being turned into
		/// text.
		/// </summary>
		public static M_SOUND Create(this JsonData jsonData, M_SOUND dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SOUND m_SOUND = new M_SOUND();
			JsonData ASSETNAME;
			if (jsonData.TryGetValue("ASSET_NAME", out ASSETNAME))
			{
				m_SOUND.ASSETNAME = (string)ASSETNAME;
			}
			JsonData ASSETPATH;
			if (jsonData.TryGetValue("ASSET_PATH", out ASSETPATH))
			{
				m_SOUND.ASSETPATH = (string)ASSETPATH;
			}
			JsonData SOUNDTYPE;
			if (jsonData.TryGetValue("SOUND_TYPE", out SOUNDTYPE))
			{
				// SOUND_TYPE uses the strict int cast, so the data must send it as a whole number,
				// not as a quoted string.
				m_SOUND.SOUNDTYPE = (int)SOUNDTYPE;
			}
			return m_SOUND;
		}

		/// <summary>
		/// Each element is converted independently; one malformed element that is not an object
		/// gives a null entry and does not stop the rest of the list.
		/// </summary>
		public static List<M_SOUND> Create(this JsonData jsonData, List<M_SOUND> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SOUND> list = new List<M_SOUND>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_SOUND)null));
			}
			return list;
		}

		public static string ToJson(this M_STAGE item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_STAGE item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_STAGE> list)
		{
			return list.ToJsonData((M_STAGE x) => x.ToJsonData());
		}

		/// <summary>
		/// Stage rows carry two separate integer keys, AREA_ID and STAGE_ID, plus display and
		/// resource strings. Each is copied on its own, and no pairing or uniqueness between the
		/// two ids is checked here.
		/// </summary>
		public static M_STAGE Create(this JsonData jsonData, M_STAGE dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_STAGE m_STAGE = new M_STAGE();
			JsonData AREAID;
			if (jsonData.TryGetValue("AREA_ID", out AREAID))
			{
				m_STAGE.AREAID = (int)AREAID;
			}
			JsonData STAGEID;
			if (jsonData.TryGetValue("STAGE_ID", out STAGEID))
			{
				m_STAGE.STAGEID = (int)STAGEID;
			}
			JsonData NAME;
			if (jsonData.TryGetValue("NAME", out NAME))
			{
				m_STAGE.NAME = (string)NAME;
			}
			JsonData COMMENT;
			if (jsonData.TryGetValue("COMMENT", out COMMENT))
			{
				m_STAGE.COMMENT = (string)COMMENT;
			}
			JsonData RESOURCESIMGPATH;
			if (jsonData.TryGetValue("RESOURCES_IMG_PATH", out RESOURCESIMGPATH))
			{
				// The image path and the file name are kept as two separate strings; nothing here
				// joins them or checks either for a separator.
				m_STAGE.RESOURCESIMGPATH = (string)RESOURCESIMGPATH;
			}
			JsonData RESOURCESIMGFILENAME;
			if (jsonData.TryGetValue("RESOURCES_IMG_FILE_NAME", out RESOURCESIMGFILENAME))
			{
				m_STAGE.RESOURCESIMGFILENAME = (string)RESOURCESIMGFILENAME;
			}
			return m_STAGE;
		}

		/// <summary>
		/// Source order is kept as is; the list is neither sorted by AREA_ID or STAGE_ID nor
		/// filtered of duplicates.
		/// </summary>
		public static List<M_STAGE> Create(this JsonData jsonData, List<M_STAGE> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_STAGE> list = new List<M_STAGE>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_STAGE)null));
			}
			return list;
		}

		public static string ToJson(this M_SYSTEM_LIMIT item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_SYSTEM_LIMIT item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_SYSTEM_LIMIT> list)
		{
			return list.ToJsonData((M_SYSTEM_LIMIT x) => x.ToJsonData());
		}

		/// <summary>
		/// LIMIT_VALUE goes through the strict int cast, so a limit larger than int range or
		/// written with a fraction throws here.
		/// </summary>
		public static M_SYSTEM_LIMIT Create(this JsonData jsonData, M_SYSTEM_LIMIT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SYSTEM_LIMIT m_SYSTEM_LIMIT = new M_SYSTEM_LIMIT();
			JsonData LIMITID;
			if (jsonData.TryGetValue("LIMIT_ID", out LIMITID))
			{
				m_SYSTEM_LIMIT.LIMITID = (int)LIMITID;
			}
			JsonData LIMITVALUE;
			if (jsonData.TryGetValue("LIMIT_VALUE", out LIMITVALUE))
			{
				m_SYSTEM_LIMIT.LIMITVALUE = (int)LIMITVALUE;
			}
			JsonData COMMENT;
			if (jsonData.TryGetValue("COMMENT", out COMMENT))
			{
				m_SYSTEM_LIMIT.COMMENT = (string)COMMENT;
			}
			return m_SYSTEM_LIMIT;
		}

		/// <summary>
		/// Same list rules as the other wrappers: null for null or scalar input, an empty list for
		/// [], and null entries for non-object elements.
		/// </summary>
		public static List<M_SYSTEM_LIMIT> Create(this JsonData jsonData, List<M_SYSTEM_LIMIT> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SYSTEM_LIMIT> list = new List<M_SYSTEM_LIMIT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_SYSTEM_LIMIT)null));
			}
			return list;
		}

		public static string ToJson(this M_TARGET item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_TARGET item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_TARGET> list)
		{
			return list.ToJsonData((M_TARGET x) => x.ToJsonData());
		}

		/// <summary>
		/// TARGET_ID is the same key that the target-set and target-character readers use, so a
		/// single row shape can fill any of the three, each taking only the keys it reads.
		/// </summary>
		public static M_TARGET Create(this JsonData jsonData, M_TARGET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET m_TARGET = new M_TARGET();
			JsonData TARGETID;
			if (jsonData.TryGetValue("TARGET_ID", out TARGETID))
			{
				m_TARGET.TARGETID = (int)TARGETID;
			}
			JsonData ATTRIBUTEID;
			if (jsonData.TryGetValue("ATTRIBUTE_ID", out ATTRIBUTEID))
			{
				m_TARGET.ATTRIBUTEID = (int)ATTRIBUTEID;
			}
			return m_TARGET;
		}

		public static List<M_TARGET> Create(this JsonData jsonData, List<M_TARGET> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_TARGET> list = new List<M_TARGET>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_TARGET)null));
			}
			return list;
		}

		public static string ToJson(this M_TARGET_CHARACTER item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_TARGET_CHARACTER item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_TARGET_CHARACTER> list)
		{
			return list.ToJsonData((M_TARGET_CHARACTER x) => x.ToJsonData());
		}

		/// <summary>
		/// This is the widest reader in the file, mixing integer ids with display strings. Each key
		/// is copied independently, so a row holding only TARGET_SET_ID gives a record with that
		/// one field set and all others at their starting values.
		/// </summary>
		public static M_TARGET_CHARACTER Create(this JsonData jsonData, M_TARGET_CHARACTER dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET_CHARACTER m_TARGET_CHARACTER = new M_TARGET_CHARACTER();
			JsonData TARGETSETID;
			if (jsonData.TryGetValue("TARGET_SET_ID", out TARGETSETID))
			{
				m_TARGET_CHARACTER.TARGETSETID = (int)TARGETSETID;
			}
			JsonData TARGETID;
			if (jsonData.TryGetValue("TARGET_ID", out TARGETID))
			{
				m_TARGET_CHARACTER.TARGETID = (int)TARGETID;
			}
			JsonData TARGETSETDESCRIPTION;
			if (jsonData.TryGetValue("TARGET_SET_DESCRIPTION", out TARGETSETDESCRIPTION))
			{
				m_TARGET_CHARACTER.TARGETSETDESCRIPTION = (string)TARGETSETDESCRIPTION;
			}
			JsonData ATTRIBUTEID;
			if (jsonData.TryGetValue("ATTRIBUTE_ID", out ATTRIBUTEID))
			{
				m_TARGET_CHARACTER.ATTRIBUTEID = (int)ATTRIBUTEID;
			}
			JsonData ATTRIBUTENAME;
			if (jsonData.TryGetValue("ATTRIBUTE_NAME", out ATTRIBUTENAME))
			{
				m_TARGET_CHARACTER.ATTRIBUTENAME = (string)ATTRIBUTENAME;
			}
			JsonData CHARACTERID;
			if (jsonData.TryGetValue("CHARACTER_ID", out CHARACTERID))
			{
				m_TARGET_CHARACTER.CHARACTERID = (int)CHARACTERID;
			}
			JsonData CHARACTERNAME;
			if (jsonData.TryGetValue("CHARACTER_NAME", out CHARACTERNAME))
			{
				m_TARGET_CHARACTER.CHARACTERNAME = (string)CHARACTERNAME;
			}
			JsonData FULLNAMEJP;
			if (jsonData.TryGetValue("FULL_NAME_JP", out FULLNAMEJP))
			{
				// The Japanese and English full names are separate keys with no fallback between
				// them; when one is missing, its property stays at the starting value even if the
				// other is present.
				m_TARGET_CHARACTER.FULLNAMEJP = (string)FULLNAMEJP;
			}
			JsonData FULLNAMEEN;
			if (jsonData.TryGetValue("FULL_NAME_EN", out FULLNAMEEN))
			{
				m_TARGET_CHARACTER.FULLNAMEEN = (string)FULLNAMEEN;
			}
			JsonData GENDER;
			if (jsonData.TryGetValue("GENDER", out GENDER))
			{
				// GENDER is read as int, so the data must carry it as a number; a text value fails
				// the cast.
				m_TARGET_CHARACTER.GENDER = (int)GENDER;
			}
			JsonData DESCRIPTION;
			if (jsonData.TryGetValue("DESCRIPTION", out DESCRIPTION))
			{
				m_TARGET_CHARACTER.DESCRIPTION = (string)DESCRIPTION;
			}
			return m_TARGET_CHARACTER;
		}

		public static List<M_TARGET_CHARACTER> Create(this JsonData jsonData, List<M_TARGET_CHARACTER> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_TARGET_CHARACTER> list = new List<M_TARGET_CHARACTER>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_TARGET_CHARACTER)null));
			}
			return list;
		}

		public static string ToJson(this M_TARGET_SET item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_TARGET_SET item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_TARGET_SET> list)
		{
			return list.ToJsonData((M_TARGET_SET x) => x.ToJsonData());
		}

		/// <summary>
		/// Reads only the three set-level keys. The same keys in a target-character row are read
		/// identically, which is why either reader can take the same row.
		/// </summary>
		public static M_TARGET_SET Create(this JsonData jsonData, M_TARGET_SET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET_SET m_TARGET_SET = new M_TARGET_SET();
			JsonData TARGETSETID;
			if (jsonData.TryGetValue("TARGET_SET_ID", out TARGETSETID))
			{
				m_TARGET_SET.TARGETSETID = (int)TARGETSETID;
			}
			JsonData TARGETID;
			if (jsonData.TryGetValue("TARGET_ID", out TARGETID))
			{
				m_TARGET_SET.TARGETID = (int)TARGETID;
			}
			JsonData TARGETSETDESCRIPTION;
			if (jsonData.TryGetValue("TARGET_SET_DESCRIPTION", out TARGETSETDESCRIPTION))
			{
				m_TARGET_SET.TARGETSETDESCRIPTION = (string)TARGETSETDESCRIPTION;
			}
			return m_TARGET_SET;
		}

		public static List<M_TARGET_SET> Create(this JsonData jsonData, List<M_TARGET_SET> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_TARGET_SET> list = new List<M_TARGET_SET>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_TARGET_SET)null));
			}
			return list;
		}

		public static string ToJson(this M_TEXT item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_TEXT item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_TEXT> list)
		{
			return list.ToJsonData((M_TEXT x) => x.ToJsonData());
		}

		/// <summary>
		/// TEXT_ID is read as a string, unlike the integer ids elsewhere in this file, so a purely
		/// numeric id must still arrive quoted or the string cast throws.
		/// </summary>
		public static M_TEXT Create(this JsonData jsonData, M_TEXT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TEXT m_TEXT = new M_TEXT();
			JsonData TEXTID;
			if (jsonData.TryGetValue("TEXT_ID", out TEXTID))
			{
				m_TEXT.TEXTID = (string)TEXTID;
			}
			JsonData MESSAGE;
			if (jsonData.TryGetValue("MESSAGE", out MESSAGE))
			{
				m_TEXT.MESSAGE = (string)MESSAGE;
			}
			return m_TEXT;
		}

		/// <summary>
		/// An object input is walked by position like an array, so each property value is read as
		/// one text row.
		/// </summary>
		public static List<M_TEXT> Create(this JsonData jsonData, List<M_TEXT> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_TEXT> list = new List<M_TEXT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_TEXT)null));
			}
			return list;
		}

		public static string ToJson(this M_TUTORIAL_NAVI_LIST item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_TUTORIAL_NAVI_LIST item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_TUTORIAL_NAVI_LIST> list)
		{
			return list.ToJsonData((M_TUTORIAL_NAVI_LIST x) => x.ToJsonData());
		}

		/// <summary>
		/// Tutorial rows mix integer ids and order values with string fields. TUTORIAL_SCENE and
		/// TRIGGER_TYPE are strings, so they are matched as text and not as numeric codes.
		/// </summary>
		public static M_TUTORIAL_NAVI_LIST Create(this JsonData jsonData, M_TUTORIAL_NAVI_LIST dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TUTORIAL_NAVI_LIST m_TUTORIAL_NAVI_LIST = new M_TUTORIAL_NAVI_LIST();
			JsonData TUTORIALID;
			if (jsonData.TryGetValue("TUTORIAL_ID", out TUTORIALID))
			{
				m_TUTORIAL_NAVI_LIST.TUTORIALID = (int)TUTORIALID;
			}
			JsonData TUTORIALSCENE;
			if (jsonData.TryGetValue("TUTORIAL_SCENE", out TUTORIALSCENE))
			{
				m_TUTORIAL_NAVI_LIST.TUTORIALSCENE = (string)TUTORIALSCENE;
			}
			JsonData TRIGGERTYPE;
			if (jsonData.TryGetValue("TRIGGER_TYPE", out TRIGGERTYPE))
			{
				m_TUTORIAL_NAVI_LIST.TRIGGERTYPE = (string)TRIGGERTYPE;
			}
			JsonData NAVIGROUPID;
			if (jsonData.TryGetValue("NAVI_GROUP_ID", out NAVIGROUPID))
			{
				m_TUTORIAL_NAVI_LIST.NAVIGROUPID = (int)NAVIGROUPID;
			}
			JsonData RELATIONID;
			if (jsonData.TryGetValue("RELATION_ID", out RELATIONID))
			{
				m_TUTORIAL_NAVI_LIST.RELATIONID = (int)RELATIONID;
			}
			JsonData NAVIID;
			if (jsonData.TryGetValue("NAVI_ID", out NAVIID))
			{
				m_TUTORIAL_NAVI_LIST.NAVIID = (int)NAVIID;
			}
			JsonData NAVIORDER;
			if (jsonData.TryGetValue("NAVI_ORDER", out NAVIORDER))
			{
				// NAVI_ORDER is only copied. The list builder keeps source order and does not sort
				// by it, so any ordering by this field must happen after reading.
				m_TUTORIAL_NAVI_LIST.NAVIORDER = (int)NAVIORDER;
			}
			JsonData VIEWPOSITION;
			if (jsonData.TryGetValue("VIEW_POSITION", out VIEWPOSITION))
			{
				m_TUTORIAL_NAVI_LIST.VIEWPOSITION = (int)VIEWPOSITION;
			}
			JsonData NAVITYPE;
			if (jsonData.TryGetValue("NAVI_TYPE", out NAVITYPE))
			{
				m_TUTORIAL_NAVI_LIST.NAVITYPE = (int)NAVITYPE;
			}
			JsonData NAVITITLE;
			if (jsonData.TryGetValue("NAVI_TITLE", out NAVITITLE))
			{
				m_TUTORIAL_NAVI_LIST.NAVITITLE = (string)NAVITITLE;
			}
			JsonData NAVINAMEPLATE;
			if (jsonData.TryGetValue("NAVI_NAME_PLATE", out NAVINAMEPLATE))
			{
				m_TUTORIAL_NAVI_LIST.NAVINAMEPLATE = (string)NAVINAMEPLATE;
			}
			JsonData NAVIMESSAGE;
			if (jsonData.TryGetValue("NAVI_MESSAGE", out NAVIMESSAGE))
			{
				m_TUTORIAL_NAVI_LIST.NAVIMESSAGE = (string)NAVIMESSAGE;
			}
			JsonData ASSETNAME;
			if (jsonData.TryGetValue("ASSET_NAME", out ASSETNAME))
			{
				m_TUTORIAL_NAVI_LIST.ASSETNAME = (string)ASSETNAME;
			}
			JsonData ASSETPATH;
			if (jsonData.TryGetValue("ASSET_PATH", out ASSETPATH))
			{
				m_TUTORIAL_NAVI_LIST.ASSETPATH = (string)ASSETPATH;
			}
			return m_TUTORIAL_NAVI_LIST;
		}

		/// <summary>
		/// A null entry appears for every element that is not an object, so code walking the result
		/// must allow for nulls between valid rows.
		/// </summary>
		public static List<M_TUTORIAL_NAVI_LIST> Create(this JsonData jsonData, List<M_TUTORIAL_NAVI_LIST> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_TUTORIAL_NAVI_LIST> list = new List<M_TUTORIAL_NAVI_LIST>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_TUTORIAL_NAVI_LIST)null));
			}
			return list;
		}

		public static string ToJson(this M_USER_MANAGEMENT item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this M_USER_MANAGEMENT item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<M_USER_MANAGEMENT> list)
		{
			return list.ToJsonData((M_USER_MANAGEMENT x) => x.ToJsonData());
		}

		/// <summary>
		/// TABLE_ID is read as a string and ID as an int, so the two keys need different JSON types
		/// in the data for the casts to succeed.
		/// </summary>
		public static M_USER_MANAGEMENT Create(this JsonData jsonData, M_USER_MANAGEMENT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_USER_MANAGEMENT m_USER_MANAGEMENT = new M_USER_MANAGEMENT();
			JsonData TABLEID;
			if (jsonData.TryGetValue("TABLE_ID", out TABLEID))
			{
				m_USER_MANAGEMENT.TABLEID = (string)TABLEID;
			}
			JsonData ID;
			if (jsonData.TryGetValue("ID", out ID))
			{
				m_USER_MANAGEMENT.ID = (int)ID;
			}
			return m_USER_MANAGEMENT;
		}

		public static List<M_USER_MANAGEMENT> Create(this JsonData jsonData, List<M_USER_MANAGEMENT> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_USER_MANAGEMENT> list = new List<M_USER_MANAGEMENT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((M_USER_MANAGEMENT)null));
			}
			return list;
		}

		/// <summary>
		/// A null result becomes the JSON text null, and anything else becomes its ToString text
		/// unchanged.
		/// </summary>
		public static string ToJson(this RESULT item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this RESULT item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<RESULT> list)
		{
			return list.ToJsonData((RESULT x) => x.ToJsonData());
		}

		/// <summary>
		/// A missing CODE is not reported; the property simply keeps its starting value. MESSAGE
		/// and APP_VERSION are read as strings, so a version sent as a bare number such as 2 fails
		/// the cast, while "2.0" is accepted.
		/// </summary>
		public static RESULT Create(this JsonData jsonData, RESULT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			RESULT rESULT = new RESULT();
			JsonData CODE;
			if (jsonData.TryGetValue("CODE", out CODE))
			{
				rESULT.CODE = (int)CODE;
			}
			JsonData MESSAGE;
			if (jsonData.TryGetValue("MESSAGE", out MESSAGE))
			{
				rESULT.MESSAGE = (string)MESSAGE;
			}
			JsonData APPVERSION;
			if (jsonData.TryGetValue("APP_VERSION", out APPVERSION))
			{
				rESULT.APPVERSION = (string)APPVERSION;
			}
			return rESULT;
		}

		/// <summary>
		/// An empty array gives an empty list and null input gives null, so a caller checking only
		/// for null cannot tell [] from a list with entries.
		/// </summary>
		public static List<RESULT> Create(this JsonData jsonData, List<RESULT> dummy)
		{
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<RESULT> list = new List<RESULT>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((RESULT)null));
			}
			return list;
		}

		/// <summary>
		/// Same pattern as the other record types: null becomes the JSON text null, and anything
		/// else is the record's own ToString text.
		/// </summary>
		public static string ToJson(this U_AVATAR item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		/// <summary>
		/// This reparses the avatar's ToString text, so that text must be valid JSON, and a null
		/// avatar fails at the ToString call.
		/// </summary>
		public static JsonData ToJsonData(this U_AVATAR item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Each avatar is converted through the single-item ToJsonData just above, so every element
		/// must meet that method's rules.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<U_AVATAR> list)
		{
			return list.ToJsonData((U_AVATAR x) => x.ToJsonData());
		}
	}
}
