/*
 * Converts LitJson JsonData trees into row objects for user avatar, card, deck, event and
 * gacha-log records, and converts most of those records back to JSON. Each record type has a
 * single-object Create that copies known keys into a fresh instance. Most types also have a list
 * Create that walks an array or object by index and calls the single Create for each element. The
 * second argument of every Create is never read; it only picks the overload, which is why callers
 * pass a typed null. Outgoing conversion goes through each record's ToString text, which
 * ToJsonData reparses with JsonMapper.ToObject.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public static partial class JsonExtensions
	{
	
	    #region "U_AVATAR"

	    /// <summary>
	    /// Builds one U_AVATAR from a JSON object. The dummy argument is never read: the compiler
	    /// picks this overload from the argument's static type, so callers write
	    /// jsonData.Create((U_AVATAR)null).
	    /// </summary>
	    public static U_AVATAR Create(this LitJson.JsonData jsonData, U_AVATAR dummy)
	    {

	        // A missing node yields null rather than an empty record, so callers must check the
	        // result before using it.
	        if (jsonData == null) return null;
	        // Arrays, strings and numbers are also rejected without throwing; for example, a bare
	        // 5 or [1,2] returns null.
	        if (!jsonData.IsObject) return null;

			// The record starts as a fresh instance, so any key absent from the JSON leaves its
			// property at whatever a new U_AVATAR holds. For example, {"ID":7} sets ID to 7 and
			// leaves every other field untouched.
			var item = new U_AVATAR();

			LitJson.JsonData v;
			

			// Each key is looked up on its own, so key order in the JSON does not matter. The
			// explicit cast uses LitJson's conversion, so a value of another JSON type, such as
			// "7" sent as a string, throws and the exception leaves this method with no record.
			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			// JSON keys keep their underscores while the properties drop them, so USER_ID lands in
			// USERID. If a server column is renamed, the string literal must change; changing only
			// the property is not enough.
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("AVATAR_ID", out v)) item.AVATARID = (int)v;
			if (jsonData.TryGetValue("HAIR_ID", out v)) item.HAIRID = (int)v;
			if (jsonData.TryGetValue("CLOTHE_ID", out v)) item.CLOTHEID = (int)v;
			if (jsonData.TryGetValue("LEFT_ID", out v)) item.LEFTID = (int)v;
			if (jsonData.TryGetValue("RIGHT_ID", out v)) item.RIGHTID = (int)v;
			if (jsonData.TryGetValue("IS_ACTIVE", out v)) item.ISACTIVE = (int)v;
			if (jsonData.TryGetValue("AVATAR_COSTS", out v)) item.AVATARCOSTS = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			// Timestamps are copied as raw strings with no parsing or format check, so their
			// layout is whatever the server sent.
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }

		/// <summary>
		/// Builds a list of U_AVATAR from either a JSON array or a JSON object. As in the single
		/// form, the dummy argument only selects the overload.
		/// </summary>
		public static List<U_AVATAR> Create(this LitJson.JsonData jsonData, List<U_AVATAR> dummy)
	    {
	        if (jsonData == null) return null;
	        // Objects are accepted because LitJson's integer indexer also works on objects,
	        // returning the i-th property value in insertion order. So {"a":{...},"b":{...}}
	        // yields two records, and the keys a and b are dropped.
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_AVATAR>();

	        // Count is the element count for arrays and the property count for objects. An empty
	        // array or empty object gives an empty list, not null.
	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            // Elements are converted in index order and added even when conversion returns
	            // null. So [{"ID":1}, 5] gives a two-entry list whose second entry is null, and
	            // list positions stay aligned with JSON positions.
	            list.Add(jsonData[i].Create((U_AVATAR)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_AVATAR_BOOK"

        /// <summary>
        /// Serialises one U_AVATAR_BOOK through its ToString. A null reference gives the JSON
        /// literal null, so callers can embed the result in larger JSON text without a null check.
        /// </summary>
        public static string ToJson(this U_AVATAR_BOOK item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// Turns the record into a JsonData tree by reparsing its ToString text. Unlike ToJson,
        /// there is no null guard, so a null item throws at the ToString call. Text that is not
        /// valid JSON makes JsonMapper.ToObject throw.
        /// </summary>
        public static LitJson.JsonData ToJsonData(this U_AVATAR_BOOK item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Converts a sequence by passing the single-item ToJsonData as the per-element selector to
        /// the selector-taking ToJsonData overload. Each element is therefore stringified and
        /// reparsed on its own.
        /// </summary>
        public static LitJson.JsonData ToJsonData(this IEnumerable<U_AVATAR_BOOK> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads the avatar book record under the same rules as the other single Create methods:
		/// null for a missing or non-object node, and absent keys left as on a new instance.
		/// </summary>
		public static U_AVATAR_BOOK Create(this LitJson.JsonData jsonData, U_AVATAR_BOOK dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_AVATAR_BOOK();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("AVATAR_ITEM_ID", out v)) item.AVATARITEMID = (int)v;
			// IS_MAX_RANK is cast to int like the other flags rather than read as a bool, so a
			// JSON true here fails the cast.
			if (jsonData.TryGetValue("IS_MAX_RANK", out v)) item.ISMAXRANK = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }

		/// <summary>
		/// Same list behaviour as the U_AVATAR form: arrays and objects are both walked by index,
		/// and non-object elements become null entries.
		/// </summary>
		public static List<U_AVATAR_BOOK> Create(this LitJson.JsonData jsonData, List<U_AVATAR_BOOK> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_AVATAR_BOOK>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_AVATAR_BOOK)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_AVATAR_ITEM"

        /// <summary>
        /// A null item gives the text null; otherwise the result is whatever U_AVATAR_ITEM's
        /// ToString produces.
        /// </summary>
        public static string ToJson(this U_AVATAR_ITEM item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_AVATAR_ITEM item)
        {
            // No null guard here, so a null item throws; a ToString result that LitJson cannot
            // parse also throws.
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_AVATAR_ITEM> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads eleven keys into a new U_AVATAR_ITEM. Keys the record does not know are ignored,
		/// so extra server fields never cause a failure.
		/// </summary>
		public static U_AVATAR_ITEM Create(this LitJson.JsonData jsonData, U_AVATAR_ITEM dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_AVATAR_ITEM();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("AVATAR_ITEM_ID", out v)) item.AVATARITEMID = (int)v;
			if (jsonData.TryGetValue("TARGET_SET_ID", out v)) item.TARGETSETID = (int)v;
			if (jsonData.TryGetValue("STATUS", out v)) item.STATUS = (int)v;
			if (jsonData.TryGetValue("RANK", out v)) item.RANK = (int)v;
			// FAVORITE is kept as a raw int; nothing here limits it to 0 or 1.
			if (jsonData.TryGetValue("FAVORITE", out v)) item.FAVORITE = (int)v;
			if (jsonData.TryGetValue("ITEM_COST", out v)) item.ITEMCOST = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }

		/// <summary>
		/// Returns null only for a null node or a scalar node; otherwise it returns a list,
		/// possibly with null entries for non-object elements.
		/// </summary>
		public static List<U_AVATAR_ITEM> Create(this LitJson.JsonData jsonData, List<U_AVATAR_ITEM> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_AVATAR_ITEM>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_AVATAR_ITEM)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_AVATAR_MATERIAL"

        public static string ToJson(this U_AVATAR_MATERIAL item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// Round-trips through text: ToString builds JSON, and JsonMapper.ToObject parses it back
        /// into a tree.
        /// </summary>
        public static LitJson.JsonData ToJsonData(this U_AVATAR_MATERIAL item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_AVATAR_MATERIAL> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads a material record from seven keys. A non-object node gives null rather than a
		/// partly filled instance.
		/// </summary>
		public static U_AVATAR_MATERIAL Create(this LitJson.JsonData jsonData, U_AVATAR_MATERIAL dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_AVATAR_MATERIAL();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("MATERIAL_ID", out v)) item.MATERIALID = (int)v;
			// MATERIAL_CNT is copied as sent; a count of 0 is an ordinary value, and nothing
			// filters out empty materials.
			if (jsonData.TryGetValue("MATERIAL_CNT", out v)) item.MATERIALCNT = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }

		/// <summary>
		/// The list keeps JSON order; duplicates with the same MATERIAL_ID are kept as separate
		/// entries.
		/// </summary>
		public static List<U_AVATAR_MATERIAL> Create(this LitJson.JsonData jsonData, List<U_AVATAR_MATERIAL> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_AVATAR_MATERIAL>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_AVATAR_MATERIAL)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_AVATAR_ZUKAN"

        public static string ToJson(this U_AVATAR_ZUKAN item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_AVATAR_ZUKAN item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_AVATAR_ZUKAN> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads a U_AVATAR_ZUKAN record from eight keys, with the usual null results for a missing
		/// or non-object node.
		/// </summary>
		public static U_AVATAR_ZUKAN Create(this LitJson.JsonData jsonData, U_AVATAR_ZUKAN dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_AVATAR_ZUKAN();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("CHARACTER_ID", out v)) item.CHARACTERID = (int)v;
			if (jsonData.TryGetValue("AVATAR_ID", out v)) item.AVATARID = (int)v;
			// AVATAR_TYPE stays a plain int, with no mapping to named values and no range check.
			if (jsonData.TryGetValue("AVATAR_TYPE", out v)) item.AVATARTYPE = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }

		/// <summary>
		/// An array such as [{"AVATAR_ID":3},{"AVATAR_ID":4}] gives two records in that order.
		/// </summary>
		public static List<U_AVATAR_ZUKAN> Create(this LitJson.JsonData jsonData, List<U_AVATAR_ZUKAN> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_AVATAR_ZUKAN>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_AVATAR_ZUKAN)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_BOOK"

        /// <summary>
        /// A null U_BOOK gives the literal null; otherwise the result is the record's own ToString.
        /// </summary>
        public static string ToJson(this U_BOOK item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_BOOK item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_BOOK> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// U_BOOK reads only three keys and has no ID or timestamp fields, so {} yields a record
		/// with all three at their initial values.
		/// </summary>
		public static U_BOOK Create(this LitJson.JsonData jsonData, U_BOOK dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_BOOK();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("CARD_ID", out v)) item.CARDID = (int)v;
			if (jsonData.TryGetValue("OWN_TYPE", out v)) item.OWNTYPE = (int)v;
			if (jsonData.TryGetValue("IS_NEW", out v)) item.ISNEW = (int)v;

	        return item;
	    }

		/// <summary>
		/// Elements that are arrays or scalars become null entries rather than being skipped.
		/// </summary>
		public static List<U_BOOK> Create(this LitJson.JsonData jsonData, List<U_BOOK> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_BOOK>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_BOOK)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_CARD"

        public static string ToJson(this U_CARD item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        /// <summary>
        /// No null check: a null U_CARD throws when ToString is called.
        /// </summary>
        public static LitJson.JsonData ToJsonData(this U_CARD item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_CARD> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// U_CARD reads twenty-seven keys, mixing owned-card state with values such as COST and
		/// RARE, all copied exactly as the server sent them.
		/// </summary>
		public static U_CARD Create(this LitJson.JsonData jsonData, U_CARD dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_CARD();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("CARD_ID", out v)) item.CARDID = (int)v;
			// LV and LV_MAX are read on their own; nothing checks that LV stays at or below
			// LV_MAX.
			if (jsonData.TryGetValue("LV", out v)) item.LV = (int)v;
			if (jsonData.TryGetValue("LV_MAX", out v)) item.LVMAX = (int)v;
			if (jsonData.TryGetValue("SKILL_LV", out v)) item.SKILLLV = (int)v;
			// EXP is not checked against the LV_BEGIN_EXP and LV_END_EXP values read below; any
			// such relation must be kept by the server.
			if (jsonData.TryGetValue("EXP", out v)) item.EXP = (int)v;
			if (jsonData.TryGetValue("MIX_GET_EXP", out v)) item.MIXGETEXP = (int)v;
			if (jsonData.TryGetValue("MIX_GET_GOLD", out v)) item.MIXGETGOLD = (int)v;
			if (jsonData.TryGetValue("HP", out v)) item.HP = (int)v;
			if (jsonData.TryGetValue("ATT", out v)) item.ATT = (int)v;
			if (jsonData.TryGetValue("DEF", out v)) item.DEF = (int)v;
			if (jsonData.TryGetValue("LIMIT_BREAK_COUNT", out v)) item.LIMITBREAKCOUNT = (int)v;
			// The REASON_ADD and REASON_DEL fields are strings, unlike the surrounding numeric
			// fields, so a numeric JSON value here fails the cast.
			if (jsonData.TryGetValue("REASON_ADD", out v)) item.REASONADD = (string)v;
			if (jsonData.TryGetValue("REASON_DEL", out v)) item.REASONDEL = (string)v;
			if (jsonData.TryGetValue("FAVORITE", out v)) item.FAVORITE = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;
			if (jsonData.TryGetValue("TYPE", out v)) item.TYPE = (int)v;
			if (jsonData.TryGetValue("CARD_CATEGORY", out v)) item.CARDCATEGORY = (int)v;
			if (jsonData.TryGetValue("SKILL_ID", out v)) item.SKILLID = (int)v;
			if (jsonData.TryGetValue("LV_BEGIN_EXP", out v)) item.LVBEGINEXP = (int)v;
			if (jsonData.TryGetValue("LV_END_EXP", out v)) item.LVENDEXP = (int)v;
			if (jsonData.TryGetValue("COST", out v)) item.COST = (int)v;
			if (jsonData.TryGetValue("RARE", out v)) item.RARE = (int)v;
			if (jsonData.TryGetValue("IS_NEW", out v)) item.ISNEW = (int)v;

	        return item;
	    }

		/// <summary>
		/// Converts each card in JSON order; a malformed number in any element throws and abandons
		/// the whole list.
		/// </summary>
		public static List<U_CARD> Create(this LitJson.JsonData jsonData, List<U_CARD> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_CARD>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_CARD)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_DECK"

        public static string ToJson(this U_DECK item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_DECK item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_DECK> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// U_DECK reads four keys; a deck made of several rows arrives through the list form, one
		/// object per element.
		/// </summary>
		public static U_DECK Create(this LitJson.JsonData jsonData, U_DECK dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_DECK();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("DECK_ID", out v)) item.DECKID = (int)v;
			// DECK_ORDER is only stored. The list Create keeps JSON order and never sorts by it,
			// so callers that need slot order must sort.
			if (jsonData.TryGetValue("DECK_ORDER", out v)) item.DECKORDER = (int)v;
			if (jsonData.TryGetValue("IS_LEADER", out v)) item.ISLEADER = (int)v;
			if (jsonData.TryGetValue("ID_CARD_ID", out v)) item.IDCARDID = (int)v;

	        return item;
	    }

		/// <summary>
		/// Like the other list readers, it accepts an object keyed by arbitrary names and keeps
		/// only its values.
		/// </summary>
		public static List<U_DECK> Create(this LitJson.JsonData jsonData, List<U_DECK> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_DECK>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_DECK)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_DECK_STATUS"

        public static string ToJson(this U_DECK_STATUS item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_DECK_STATUS item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_DECK_STATUS> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads a deck status record; totals and bonuses are stored as sent.
		/// </summary>
		public static U_DECK_STATUS Create(this LitJson.JsonData jsonData, U_DECK_STATUS dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_DECK_STATUS();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("DECK_ID", out v)) item.DECKID = (int)v;
			// ATT_TOTAL and ATT_BONUS go into separate fields, and nothing here adds a bonus to
			// its total; the same holds for DEF and HP.
			if (jsonData.TryGetValue("ATT_TOTAL", out v)) item.ATTTOTAL = (int)v;
			if (jsonData.TryGetValue("DEF_TOTAL", out v)) item.DEFTOTAL = (int)v;
			if (jsonData.TryGetValue("HP_TOTAL", out v)) item.HPTOTAL = (int)v;
			if (jsonData.TryGetValue("COST_TOTAL", out v)) item.COSTTOTAL = (int)v;
			if (jsonData.TryGetValue("ATT_BONUS", out v)) item.ATTBONUS = (int)v;
			if (jsonData.TryGetValue("DEF_BONUS", out v)) item.DEFBONUS = (int)v;
			if (jsonData.TryGetValue("HP_BONUS", out v)) item.HPBONUS = (int)v;

	        return item;
	    }

		public static List<U_DECK_STATUS> Create(this LitJson.JsonData jsonData, List<U_DECK_STATUS> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_DECK_STATUS>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_DECK_STATUS)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_EVENT"

        public static string ToJson(this U_EVENT item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_EVENT item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_EVENT> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// U_EVENT reads three ID keys. Other keys in the same object are ignored.
		/// </summary>
		public static U_EVENT Create(this LitJson.JsonData jsonData, U_EVENT dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_EVENT();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("EVENT_ID", out v)) item.EVENTID = (int)v;
			if (jsonData.TryGetValue("EVENT_QUEST_ID", out v)) item.EVENTQUESTID = (int)v;
			if (jsonData.TryGetValue("EVENT_QUEST_SUB_ID", out v)) item.EVENTQUESTSUBID = (int)v;

	        return item;
	    }

		public static List<U_EVENT> Create(this LitJson.JsonData jsonData, List<U_EVENT> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_EVENT>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_EVENT)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_EVENT_DETAIL"

        public static string ToJson(this U_EVENT_DETAIL item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_EVENT_DETAIL item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_EVENT_DETAIL> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		public static U_EVENT_DETAIL Create(this LitJson.JsonData jsonData, U_EVENT_DETAIL dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_EVENT_DETAIL();

			LitJson.JsonData v;
			

			// These three keys match U_EVENT, so the same JSON object can be read as either type,
			// and U_EVENT_DETAIL also picks up the four counters below.
			if (jsonData.TryGetValue("EVENT_ID", out v)) item.EVENTID = (int)v;
			if (jsonData.TryGetValue("EVENT_QUEST_ID", out v)) item.EVENTQUESTID = (int)v;
			if (jsonData.TryGetValue("EVENT_QUEST_SUB_ID", out v)) item.EVENTQUESTSUBID = (int)v;
			// The counters are independent ints; nothing checks that CLEAR_COUNT stays at or below
			// CHALLENGE_COUNT.
			if (jsonData.TryGetValue("CHALLENGE_COUNT", out v)) item.CHALLENGECOUNT = (int)v;
			if (jsonData.TryGetValue("CLEAR_COUNT", out v)) item.CLEARCOUNT = (int)v;
			if (jsonData.TryGetValue("NOTE_COUNT", out v)) item.NOTECOUNT = (int)v;
			if (jsonData.TryGetValue("TREASURE_COUNT", out v)) item.TREASURECOUNT = (int)v;

	        return item;
	    }

		public static List<U_EVENT_DETAIL> Create(this LitJson.JsonData jsonData, List<U_EVENT_DETAIL> dummy)
	    {
	        if (jsonData == null) return null;
	        if (!(jsonData.IsObject || jsonData.IsArray)) return null;

	        var list = new List<U_EVENT_DETAIL>();

	        for (int i = 0; i < jsonData.Count; i++)
	        {
	            list.Add(jsonData[i].Create((U_EVENT_DETAIL)null));
	        }

	        return list;
	    }
		#endregion

	    #region "U_GACHA_CARD_LOG"

        public static string ToJson(this U_GACHA_CARD_LOG item)
        {
            return (item != null) ? item.ToString() : "null";
        }

        public static LitJson.JsonData ToJsonData(this U_GACHA_CARD_LOG item)
        {
            return LitJson.JsonMapper.ToObject(item.ToString());
        }

        public static LitJson.JsonData ToJsonData(this IEnumerable<U_GACHA_CARD_LOG> list)
        {

            return list.ToJsonData(x => x.ToJsonData());
        }

		/// <summary>
		/// Reads one gacha card log entry. The class offers only the single-object reader for this
		/// type, so lists of log entries must be converted element by element.
		/// </summary>
		public static U_GACHA_CARD_LOG Create(this LitJson.JsonData jsonData, U_GACHA_CARD_LOG dummy)
	    {

	        if (jsonData == null) return null;
	        if (!jsonData.IsObject) return null;

			var item = new U_GACHA_CARD_LOG();

			LitJson.JsonData v;
			

			if (jsonData.TryGetValue("ID", out v)) item.ID = (int)v;
			if (jsonData.TryGetValue("GACHA_ID", out v)) item.GACHAID = (int)v;
			// PAYMENT_ID is read as a string while the other IDs are ints, so a numeric JSON value
			// here makes the cast throw.
			if (jsonData.TryGetValue("PAYMENT_ID", out v)) item.PAYMENTID = (string)v;
			if (jsonData.TryGetValue("USER_ID", out v)) item.USERID = (int)v;
			if (jsonData.TryGetValue("GUILD_ID", out v)) item.GUILDID = (int)v;
			if (jsonData.TryGetValue("CARD_ID", out v)) item.CARDID = (int)v;
			if (jsonData.TryGetValue("RARE", out v)) item.RARE = (int)v;
			// IS_NEW is kept as an int, the same convention as in U_BOOK and U_CARD.
			if (jsonData.TryGetValue("IS_NEW", out v)) item.ISNEW = (int)v;
			if (jsonData.TryGetValue("ENABLE", out v)) item.ENABLE = (int)v;
			if (jsonData.TryGetValue("INS_DATE", out v)) item.INSDATE = (string)v;
			if (jsonData.TryGetValue("UPD_DATE", out v)) item.UPDDATE = (string)v;

	        return item;
	    }
		#endregion
	}

}
