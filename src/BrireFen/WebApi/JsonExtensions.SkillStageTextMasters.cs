using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// The List parameter only selects this overload; its value is never read, so callers pass
		/// null. Returns null when the node is neither an array nor an object, and an empty list
		/// for an empty array.
		/// </summary>
		public static List<M_SKILL> Create(this JsonData jsonData, List<M_SKILL> dummy)
		{
			// An object node passes this check too, so its values are walked by index and each one
			// becomes a list element; keys are dropped.
			if (jsonData == null || (!jsonData.IsObject && !jsonData.IsArray))
			{
				return null;
			}
			List<M_SKILL> list = new List<M_SKILL>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				// Any element that is not an object comes back as null from the single-record
				// Create and is still added, so the list can hold null entries and its length
				// always matches the JSON count.
				list.Add(jsonData[i].Create((M_SKILL)null));
			}
			return list;
		}

		/// <summary>
		/// Returns the literal text "null" for a missing record so that the result can be dropped
		/// into a larger JSON document as a valid value.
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
		/// Round-trips through the record's ToString, so the tree holds exactly what that text
		/// encodes. A null item throws here, unlike ToJson, and text that is not valid JSON makes
		/// JsonMapper throw.
		/// </summary>
		public static JsonData ToJsonData(this M_SKILL_DETAIL item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Converts every element through the single-record ToJsonData, so a null element throws in
		/// the same way.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<M_SKILL_DETAIL> list)
		{
			return list.ToJsonData((M_SKILL_DETAIL x) => x.ToJsonData());
		}

		/// <summary>
		/// Builds a record from a JSON object. Keys that are absent keep the field defaults, so a
		/// partial reply yields a partly filled record rather than an error. A present key whose
		/// value is of the wrong kind makes the explicit LitJson cast throw.
		/// </summary>
		public static M_SKILL_DETAIL Create(this JsonData jsonData, M_SKILL_DETAIL dummy)
		{
			// Arrays, strings and numbers return null here rather than throwing, so callers must
			// null-check the result.
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_DETAIL m_SKILL_DETAIL = new M_SKILL_DETAIL();
			JsonData value;
			if (jsonData.TryGetValue("SKILL_DETAIL_ID", out value))
			{
				// Key names are matched exactly and case-sensitively, and each differs from its
				// field name by its underscores; a field whose key is not listed here is never
				// filled.
				m_SKILL_DETAIL.SKILLDETAILID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("SKILL_TYPE", out value2))
			{
				m_SKILL_DETAIL.SKILLTYPE = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("TARGET_SET_ID", out value3))
			{
				m_SKILL_DETAIL.TARGETSETID = (int)value3;
			}
			JsonData value4;
			if (jsonData.TryGetValue("TARGET_AMOUNT_TYPE", out value4))
			{
				m_SKILL_DETAIL.TARGETAMOUNTTYPE = (int)value4;
			}
			JsonData value5;
			if (jsonData.TryGetValue("TARGET_PARAMATER", out value5))
			{
				m_SKILL_DETAIL.TARGETPARAMATER = (int)value5;
			}
			JsonData value6;
			if (jsonData.TryGetValue("IS_CONTINUOUS", out value6))
			{
				m_SKILL_DETAIL.ISCONTINUOUS = (int)value6;
			}
			JsonData value7;
			if (jsonData.TryGetValue("BASE_PARAMATER", out value7))
			{
				m_SKILL_DETAIL.BASEPARAMATER = (int)value7;
			}
			JsonData value8;
			if (jsonData.TryGetValue("IS_IGNORE_DEFENCE", out value8))
			{
				m_SKILL_DETAIL.ISIGNOREDEFENCE = (int)value8;
			}
			JsonData value9;
			if (jsonData.TryGetValue("IS_FIXED_VALUE", out value9))
			{
				m_SKILL_DETAIL.ISFIXEDVALUE = (int)value9;
			}
			JsonData value10;
			if (jsonData.TryGetValue("IS_PERCENTAGE", out value10))
			{
				m_SKILL_DETAIL.ISPERCENTAGE = (int)value10;
			}
			JsonData value11;
			if (jsonData.TryGetValue("SKILL_ORDER", out value11))
			{
				m_SKILL_DETAIL.SKILLORDER = (int)value11;
			}
			JsonData value12;
			if (jsonData.TryGetValue("SKILL_GROWTH_ID", out value12))
			{
				m_SKILL_DETAIL.SKILLGROWTHID = (int)value12;
			}
			return m_SKILL_DETAIL;
		}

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
		/// Keys that are absent keep the field defaults; the two range values are the only fields
		/// read as doubles.
		/// </summary>
		public static M_SKILL_GROWTH Create(this JsonData jsonData, M_SKILL_GROWTH dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_GROWTH m_SKILL_GROWTH = new M_SKILL_GROWTH();
			JsonData value;
			if (jsonData.TryGetValue("SKILL_GROWTH_ID", out value))
			{
				m_SKILL_GROWTH.SKILLGROWTHID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("SKILL_LV", out value2))
			{
				m_SKILL_GROWTH.SKILLLV = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("VALUE_RANGE_MIN", out value3))
			{
				// The null test covers a key that is present with a JSON null value, which
				// TryGetValue can hand back as a null JsonData.
				if (value3 != null && value3.IsDouble)
				{
					m_SKILL_GROWTH.VALUERANGEMIN = (double)value3;
				}
				else if (value3 != null && value3.IsInt)
				{
					// LitJson keeps whole-number JSON as int and only fractional numbers as
					// double, so both cases are read; a value such as 3 becomes 3.0. Any other
					// kind, such as a string, long or JSON null, leaves the field at its default
					// without throwing.
					m_SKILL_GROWTH.VALUERANGEMIN = double.Parse(((int)value3).ToString());
				}
			}
			JsonData value4;
			if (jsonData.TryGetValue("VALUE_RANGE_MAX", out value4))
			{
				if (value4 != null && value4.IsDouble)
				{
					m_SKILL_GROWTH.VALUERANGEMAX = (double)value4;
				}
				else if (value4 != null && value4.IsInt)
				{
					// Same int-to-double widening as VALUE_RANGE_MIN: an integer 12 from the
					// server is stored as 12.0, and any other value kind leaves the field
					// untouched.
					m_SKILL_GROWTH.VALUERANGEMAX = double.Parse(((int)value4).ToString());
				}
			}
			JsonData value5;
			if (jsonData.TryGetValue("DURATION", out value5))
			{
				m_SKILL_GROWTH.DURATION = (int)value5;
			}
			JsonData value6;
			if (jsonData.TryGetValue("FREQUENCY", out value6))
			{
				m_SKILL_GROWTH.FREQUENCY = (int)value6;
			}
			JsonData value7;
			if (jsonData.TryGetValue("NORMALIZE_PROBABILITY", out value7))
			{
				m_SKILL_GROWTH.NORMALIZEPROBABILITY = (int)value7;
			}
			return m_SKILL_GROWTH;
		}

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

		public static M_SKILL_TARGET Create(this JsonData jsonData, M_SKILL_TARGET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SKILL_TARGET m_SKILL_TARGET = new M_SKILL_TARGET();
			JsonData value;
			if (jsonData.TryGetValue("SKILL_TARGET_ID", out value))
			{
				m_SKILL_TARGET.SKILLTARGETID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("TARGET", out value2))
			{
				m_SKILL_TARGET.TARGET = (int)value2;
			}
			return m_SKILL_TARGET;
		}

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
		/// Keys that are absent keep the field defaults. A string key whose value is JSON null may
		/// come through as a null JsonData, and the string cast then throws.
		/// </summary>
		public static M_SOUND Create(this JsonData jsonData, M_SOUND dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SOUND m_SOUND = new M_SOUND();
			JsonData value;
			if (jsonData.TryGetValue("ASSET_NAME", out value))
			{
				m_SOUND.ASSETNAME = (string)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("ASSET_PATH", out value2))
			{
				m_SOUND.ASSETPATH = (string)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("SOUND_TYPE", out value3))
			{
				m_SOUND.SOUNDTYPE = (int)value3;
			}
			return m_SOUND;
		}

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
		/// Keys that are absent keep the field defaults. The four string fields are read with plain
		/// casts, so a number sent for one of them throws.
		/// </summary>
		public static M_STAGE Create(this JsonData jsonData, M_STAGE dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_STAGE m_STAGE = new M_STAGE();
			JsonData value;
			if (jsonData.TryGetValue("AREA_ID", out value))
			{
				m_STAGE.AREAID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("STAGE_ID", out value2))
			{
				m_STAGE.STAGEID = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("NAME", out value3))
			{
				m_STAGE.NAME = (string)value3;
			}
			JsonData value4;
			if (jsonData.TryGetValue("COMMENT", out value4))
			{
				m_STAGE.COMMENT = (string)value4;
			}
			JsonData value5;
			if (jsonData.TryGetValue("RESOURCES_IMG_PATH", out value5))
			{
				m_STAGE.RESOURCESIMGPATH = (string)value5;
			}
			JsonData value6;
			if (jsonData.TryGetValue("RESOURCES_IMG_FILE_NAME", out value6))
			{
				m_STAGE.RESOURCESIMGFILENAME = (string)value6;
			}
			return m_STAGE;
		}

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
		/// LIMIT_VALUE is read as an int, so a fractional or long value from the server throws
		/// rather than being rounded.
		/// </summary>
		public static M_SYSTEM_LIMIT Create(this JsonData jsonData, M_SYSTEM_LIMIT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_SYSTEM_LIMIT m_SYSTEM_LIMIT = new M_SYSTEM_LIMIT();
			JsonData value;
			if (jsonData.TryGetValue("LIMIT_ID", out value))
			{
				m_SYSTEM_LIMIT.LIMITID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("LIMIT_VALUE", out value2))
			{
				m_SYSTEM_LIMIT.LIMITVALUE = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("COMMENT", out value3))
			{
				m_SYSTEM_LIMIT.COMMENT = (string)value3;
			}
			return m_SYSTEM_LIMIT;
		}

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

		public static M_TARGET Create(this JsonData jsonData, M_TARGET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET m_TARGET = new M_TARGET();
			JsonData value;
			if (jsonData.TryGetValue("TARGET_ID", out value))
			{
				m_TARGET.TARGETID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("ATTRIBUTE_ID", out value2))
			{
				m_TARGET.ATTRIBUTEID = (int)value2;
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
		/// Copies the set, target, attribute and character fields into one flat record; the keys it
		/// shares with M_TARGET_SET and M_TARGET are read the same way.
		/// </summary>
		public static M_TARGET_CHARACTER Create(this JsonData jsonData, M_TARGET_CHARACTER dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET_CHARACTER m_TARGET_CHARACTER = new M_TARGET_CHARACTER();
			JsonData value;
			if (jsonData.TryGetValue("TARGET_SET_ID", out value))
			{
				m_TARGET_CHARACTER.TARGETSETID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("TARGET_ID", out value2))
			{
				m_TARGET_CHARACTER.TARGETID = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("TARGET_SET_DESCRIPTION", out value3))
			{
				m_TARGET_CHARACTER.TARGETSETDESCRIPTION = (string)value3;
			}
			JsonData value4;
			if (jsonData.TryGetValue("ATTRIBUTE_ID", out value4))
			{
				m_TARGET_CHARACTER.ATTRIBUTEID = (int)value4;
			}
			JsonData value5;
			if (jsonData.TryGetValue("ATTRIBUTE_NAME", out value5))
			{
				m_TARGET_CHARACTER.ATTRIBUTENAME = (string)value5;
			}
			JsonData value6;
			if (jsonData.TryGetValue("CHARACTER_ID", out value6))
			{
				m_TARGET_CHARACTER.CHARACTERID = (int)value6;
			}
			JsonData value7;
			if (jsonData.TryGetValue("CHARACTER_NAME", out value7))
			{
				m_TARGET_CHARACTER.CHARACTERNAME = (string)value7;
			}
			JsonData value8;
			if (jsonData.TryGetValue("FULL_NAME_JP", out value8))
			{
				m_TARGET_CHARACTER.FULLNAMEJP = (string)value8;
			}
			JsonData value9;
			if (jsonData.TryGetValue("FULL_NAME_EN", out value9))
			{
				m_TARGET_CHARACTER.FULLNAMEEN = (string)value9;
			}
			JsonData value10;
			if (jsonData.TryGetValue("GENDER", out value10))
			{
				m_TARGET_CHARACTER.GENDER = (int)value10;
			}
			JsonData value11;
			if (jsonData.TryGetValue("DESCRIPTION", out value11))
			{
				m_TARGET_CHARACTER.DESCRIPTION = (string)value11;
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

		public static M_TARGET_SET Create(this JsonData jsonData, M_TARGET_SET dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TARGET_SET m_TARGET_SET = new M_TARGET_SET();
			JsonData value;
			if (jsonData.TryGetValue("TARGET_SET_ID", out value))
			{
				m_TARGET_SET.TARGETSETID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("TARGET_ID", out value2))
			{
				m_TARGET_SET.TARGETID = (int)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("TARGET_SET_DESCRIPTION", out value3))
			{
				m_TARGET_SET.TARGETSETDESCRIPTION = (string)value3;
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
		/// TEXT_ID is read as a string, not an int, so a numeric id in the reply throws on the
		/// cast.
		/// </summary>
		public static M_TEXT Create(this JsonData jsonData, M_TEXT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TEXT m_TEXT = new M_TEXT();
			JsonData value;
			if (jsonData.TryGetValue("TEXT_ID", out value))
			{
				m_TEXT.TEXTID = (string)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("MESSAGE", out value2))
			{
				m_TEXT.MESSAGE = (string)value2;
			}
			return m_TEXT;
		}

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
		/// TUTORIAL_SCENE and TRIGGER_TYPE are read as strings while the group, relation, navi,
		/// order, position and type fields are read as ints; a change of kind on the server side
		/// throws here.
		/// </summary>
		public static M_TUTORIAL_NAVI_LIST Create(this JsonData jsonData, M_TUTORIAL_NAVI_LIST dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_TUTORIAL_NAVI_LIST m_TUTORIAL_NAVI_LIST = new M_TUTORIAL_NAVI_LIST();
			JsonData value;
			if (jsonData.TryGetValue("TUTORIAL_ID", out value))
			{
				m_TUTORIAL_NAVI_LIST.TUTORIALID = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("TUTORIAL_SCENE", out value2))
			{
				m_TUTORIAL_NAVI_LIST.TUTORIALSCENE = (string)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("TRIGGER_TYPE", out value3))
			{
				m_TUTORIAL_NAVI_LIST.TRIGGERTYPE = (string)value3;
			}
			JsonData value4;
			if (jsonData.TryGetValue("NAVI_GROUP_ID", out value4))
			{
				m_TUTORIAL_NAVI_LIST.NAVIGROUPID = (int)value4;
			}
			JsonData value5;
			if (jsonData.TryGetValue("RELATION_ID", out value5))
			{
				m_TUTORIAL_NAVI_LIST.RELATIONID = (int)value5;
			}
			JsonData value6;
			if (jsonData.TryGetValue("NAVI_ID", out value6))
			{
				m_TUTORIAL_NAVI_LIST.NAVIID = (int)value6;
			}
			JsonData value7;
			if (jsonData.TryGetValue("NAVI_ORDER", out value7))
			{
				m_TUTORIAL_NAVI_LIST.NAVIORDER = (int)value7;
			}
			JsonData value8;
			if (jsonData.TryGetValue("VIEW_POSITION", out value8))
			{
				m_TUTORIAL_NAVI_LIST.VIEWPOSITION = (int)value8;
			}
			JsonData value9;
			if (jsonData.TryGetValue("NAVI_TYPE", out value9))
			{
				m_TUTORIAL_NAVI_LIST.NAVITYPE = (int)value9;
			}
			JsonData value10;
			if (jsonData.TryGetValue("NAVI_TITLE", out value10))
			{
				m_TUTORIAL_NAVI_LIST.NAVITITLE = (string)value10;
			}
			JsonData value11;
			if (jsonData.TryGetValue("NAVI_NAME_PLATE", out value11))
			{
				m_TUTORIAL_NAVI_LIST.NAVINAMEPLATE = (string)value11;
			}
			JsonData value12;
			if (jsonData.TryGetValue("NAVI_MESSAGE", out value12))
			{
				m_TUTORIAL_NAVI_LIST.NAVIMESSAGE = (string)value12;
			}
			JsonData value13;
			if (jsonData.TryGetValue("ASSET_NAME", out value13))
			{
				m_TUTORIAL_NAVI_LIST.ASSETNAME = (string)value13;
			}
			JsonData value14;
			if (jsonData.TryGetValue("ASSET_PATH", out value14))
			{
				m_TUTORIAL_NAVI_LIST.ASSETPATH = (string)value14;
			}
			return m_TUTORIAL_NAVI_LIST;
		}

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
		/// TABLE_ID is read as a string and ID as an int.
		/// </summary>
		public static M_USER_MANAGEMENT Create(this JsonData jsonData, M_USER_MANAGEMENT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			M_USER_MANAGEMENT m_USER_MANAGEMENT = new M_USER_MANAGEMENT();
			JsonData value;
			if (jsonData.TryGetValue("TABLE_ID", out value))
			{
				m_USER_MANAGEMENT.TABLEID = (string)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("ID", out value2))
			{
				m_USER_MANAGEMENT.ID = (int)value2;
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
		/// Same null-to-"null" rule as the other ToJson overloads.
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
		/// Reads the result code, message and app version. A reply that lacks CODE leaves it at its
		/// default, which cannot be told apart from a code sent as that same value.
		/// </summary>
		public static RESULT Create(this JsonData jsonData, RESULT dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			RESULT rESULT = new RESULT();
			JsonData value;
			if (jsonData.TryGetValue("CODE", out value))
			{
				rESULT.CODE = (int)value;
			}
			JsonData value2;
			if (jsonData.TryGetValue("MESSAGE", out value2))
			{
				rESULT.MESSAGE = (string)value2;
			}
			JsonData value3;
			if (jsonData.TryGetValue("APP_VERSION", out value3))
			{
				rESULT.APPVERSION = (string)value3;
			}
			return rESULT;
		}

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
		/// Only the writing side of U_AVATAR is in this file; it follows the same ToString
		/// round-trip as the other records.
		/// </summary>
		public static string ToJson(this U_AVATAR item)
		{
			if (item == null)
			{
				return "null";
			}
			return item.ToString();
		}

		public static JsonData ToJsonData(this U_AVATAR item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<U_AVATAR> list)
		{
			return list.ToJsonData((U_AVATAR x) => x.ToJsonData());
		}
	}
}
