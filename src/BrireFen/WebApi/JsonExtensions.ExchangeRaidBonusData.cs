/*
 * Turns LitJson JsonData replies into the WebApi model types. Each model has two Create extension
 * overloads: one reads a single object and one reads a list. Callers always pass a typed null as
 * the second argument, so that argument only chooses the overload and is never read. Single
 * readers copy each key that is present into the matching property and skip absent keys, so those
 * properties keep whatever the model's constructor set. The response readers at the end build one
 * reply object each: they call the list readers and turn the lists into arrays, cast scalar fields
 * directly, and read RESULT through its own overload.
 */
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// A null item becomes the JSON literal null. Any other item returns its own ToString, so
		/// this gives valid JSON only if L_DIALOG.ToString writes JSON, as the DELETE_* classes'
		/// ToString does.
		/// </summary>
		public static string ToJson(this L_DIALOG item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Anything that is not a JSON object returns null instead of an item: an array, a number,
		/// a string or a null reference. Callers and the list readers must expect null.
		/// </summary>
		public static DELETE_CARD_ID_LIST Create(this JsonData jsonData, DELETE_CARD_ID_LIST dummy)
		{
			// An empty object {} still gives an item; its ID stays at the constructor's -1.
			if(jsonData == null || !jsonData.IsObject)
				return null;
			DELETE_CARD_ID_LIST item = new DELETE_CARD_ID_LIST();
			JsonData data;
			// The (int) cast uses LitJson's explicit conversion, which throws InvalidCastException
			// unless the value is stored as an int; both "5" and 5.0 throw rather than convert.
			if(jsonData.TryGetValue("ID", out data))
			{ item.ID = (int)data; }
			return item;
		}
		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the test reads as null || (neither object nor
		/// array). Arrays and objects pass, and every other kind returns null.
		/// </summary>
		public static List<DELETE_CARD_ID_LIST> Create(this JsonData jsonData, List<DELETE_CARD_ID_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<DELETE_CARD_ID_LIST> list = new List<DELETE_CARD_ID_LIST>();
			// Elements are read by position up to Count, each through the single reader. For [1,
			// {"ID":5}] the result is [null, item with ID 5]. A non-object element leaves a null
			// entry and keeps the list length.
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((DELETE_CARD_ID_LIST)null)); }
			return list;
		}
		/// <summary>
		/// Same mapping as the DELETE_CARD_ID_LIST reader. A missing ID also leaves -1.
		/// </summary>
		public static DELETE_AVATAR_ITEM_ID_LIST Create(this JsonData jsonData, DELETE_AVATAR_ITEM_ID_LIST dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			DELETE_AVATAR_ITEM_ID_LIST item = new DELETE_AVATAR_ITEM_ID_LIST();
			JsonData data;
			if(jsonData.TryGetValue("ID", out data))
			{ item.ID = (int)data; }
			return item;
		}
		/// <summary>
		/// Fills ExecExchangeAPIResponse.DELETEAVATARITEMIDLIST. Null entries come through
		/// unchanged, as in the other list readers.
		/// </summary>
		public static List<DELETE_AVATAR_ITEM_ID_LIST> Create(this JsonData jsonData, List<DELETE_AVATAR_ITEM_ID_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<DELETE_AVATAR_ITEM_ID_LIST> list = new List<DELETE_AVATAR_ITEM_ID_LIST>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((DELETE_AVATAR_ITEM_ID_LIST)null)); }
			return list;
		}
		/// <summary>
		/// Keys keep their underscores and properties drop them (DECK_ID goes to DECKID). Only
		/// DECK_ID and DECK_ORDER are read; other keys in the object are ignored.
		/// </summary>
		public static L_DECK_SPECIAL_CARD Create(this JsonData jsonData, L_DECK_SPECIAL_CARD dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_DECK_SPECIAL_CARD item = new L_DECK_SPECIAL_CARD();
			JsonData data;
			if(jsonData.TryGetValue("DECK_ID", out data))
			{ item.DECKID = (int)data; }
			if(jsonData.TryGetValue("DECK_ORDER", out data))
			{ item.DECKORDER = (int)data; }
			return item;
		}
		/// <summary>
		/// Same shape as every list reader: it returns null for null or scalar input and gives one
		/// entry per element.
		/// </summary>
		public static List<L_DECK_SPECIAL_CARD> Create(this JsonData jsonData, List<L_DECK_SPECIAL_CARD> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_DECK_SPECIAL_CARD> list = new List<L_DECK_SPECIAL_CARD>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_DECK_SPECIAL_CARD)null)); }
			return list;
		}
		/// <summary>
		/// Each of the eight int keys is checked on its own. A reply holding only DECK_ID and
		/// HP_TOTAL gives an item whose other six totals and bonuses keep the constructor's values.
		/// </summary>
		public static L_DECK_STATUS Create(this JsonData jsonData, L_DECK_STATUS dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_DECK_STATUS item = new L_DECK_STATUS();
			JsonData data;
			if(jsonData.TryGetValue("DECK_ID", out data))
			{ item.DECKID = (int)data; }
			if(jsonData.TryGetValue("ATT_TOTAL", out data))
			{ item.ATTTOTAL = (int)data; }
			if(jsonData.TryGetValue("DEF_TOTAL", out data))
			{ item.DEFTOTAL = (int)data; }
			if(jsonData.TryGetValue("HP_TOTAL", out data))
			{ item.HPTOTAL = (int)data; }
			if(jsonData.TryGetValue("COST_TOTAL", out data))
			{ item.COSTTOTAL = (int)data; }
			if(jsonData.TryGetValue("ATT_BONUS", out data))
			{ item.ATTBONUS = (int)data; }
			if(jsonData.TryGetValue("DEF_BONUS", out data))
			{ item.DEFBONUS = (int)data; }
			if(jsonData.TryGetValue("HP_BONUS", out data))
			{ item.HPBONUS = (int)data; }
			return item;
		}
		/// <summary>
		/// Wraps the L_DECK_STATUS reader for arrays, or for objects read by position.
		/// </summary>
		public static List<L_DECK_STATUS> Create(this JsonData jsonData, List<L_DECK_STATUS> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_DECK_STATUS> list = new List<L_DECK_STATUS>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_DECK_STATUS)null)); }
			return list;
		}
		/// <summary>
		/// All four fields are strings. The (string) conversion throws InvalidCastException when
		/// the value is held as another JSON type, for example a number.
		/// </summary>
		public static L_DIALOG Create(this JsonData jsonData, L_DIALOG dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_DIALOG item = new L_DIALOG();
			JsonData data;
			if(jsonData.TryGetValue("TITLE", out data))
			{ item.TITLE = (string)data; }
			if(jsonData.TryGetValue("DESCRIPTION", out data))
			{ item.DESCRIPTION = (string)data; }
			if(jsonData.TryGetValue("ASSET_PATH", out data))
			{ item.ASSETPATH = (string)data; }
			if(jsonData.TryGetValue("ASSET_NAME", out data))
			{ item.ASSETNAME = (string)data; }
			return item;
		}
		/// <summary>
		/// Reads a list of dialogs. The raid responses below use the single-object reader for
		/// L_DIALOG instead.
		/// </summary>
		public static List<L_DIALOG> Create(this JsonData jsonData, List<L_DIALOG> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_DIALOG> list = new List<L_DIALOG>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_DIALOG)null)); }
			return list;
		}
		/// <summary>
		/// Dates and times stay in four separate raw strings (START_DATE, START_TIME, END_DATE,
		/// END_TIME). Nothing here parses or checks their format, so any parsing happens where they
		/// are read.
		/// </summary>
		public static L_EXCHANGE Create(this JsonData jsonData, L_EXCHANGE dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_EXCHANGE item = new L_EXCHANGE();
			JsonData data;
			if(jsonData.TryGetValue("EXCHANGE_ID", out data))
			{ item.EXCHANGEID = (int)data; }
			if(jsonData.TryGetValue("EVENT_TYPE", out data))
			{ item.EVENTTYPE = (int)data; }
			if(jsonData.TryGetValue("START_DATE", out data))
			{ item.STARTDATE = (string)data; }
			if(jsonData.TryGetValue("START_TIME", out data))
			{ item.STARTTIME = (string)data; }
			if(jsonData.TryGetValue("END_DATE", out data))
			{ item.ENDDATE = (string)data; }
			if(jsonData.TryGetValue("END_TIME", out data))
			{ item.ENDTIME = (string)data; }
			if(jsonData.TryGetValue("EXCHANGE_COUNT", out data))
			{ item.EXCHANGECOUNT = (int)data; }
			return item;
		}
		/// <summary>
		/// Fills GetEventExchangeListAPIResponse.LEXCHANGE, which serves both exchange list
		/// replies.
		/// </summary>
		public static List<L_EXCHANGE> Create(this JsonData jsonData, List<L_EXCHANGE> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_EXCHANGE> list = new List<L_EXCHANGE>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_EXCHANGE)null)); }
			return list;
		}
		/// <summary>
		/// Mixes int and string fields. ITEM_COUNT must arrive as an int and ITEM_UNIT as a string,
		/// or the matching cast throws.
		/// </summary>
		public static L_EXCHANGE_ITEM Create(this JsonData jsonData, L_EXCHANGE_ITEM dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_EXCHANGE_ITEM item = new L_EXCHANGE_ITEM();
			JsonData data;
			if(jsonData.TryGetValue("EXCHANGE_ID", out data))
			{ item.EXCHANGEID = (int)data; }
			if(jsonData.TryGetValue("EXCHANGE_ITEM_TYPE", out data))
			{ item.EXCHANGEITEMTYPE = (int)data; }
			if(jsonData.TryGetValue("ITEM_NAME", out data))
			{ item.ITEMNAME = (string)data; }
			if(jsonData.TryGetValue("ITEM_COUNT", out data))
			{ item.ITEMCOUNT = (int)data; }
			if(jsonData.TryGetValue("ITEM_UNIT", out data))
			{ item.ITEMUNIT = (string)data; }
			if(jsonData.TryGetValue("ASSET_PATH", out data))
			{ item.ASSETPATH = (string)data; }
			if(jsonData.TryGetValue("ASSET_NAME", out data))
			{ item.ASSETNAME = (string)data; }
			return item;
		}
		/// <summary>
		/// Fills GetEventExchangeListAPIResponse.LEXCHANGEITEM.
		/// </summary>
		public static List<L_EXCHANGE_ITEM> Create(this JsonData jsonData, List<L_EXCHANGE_ITEM> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_EXCHANGE_ITEM> list = new List<L_EXCHANGE_ITEM>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_EXCHANGE_ITEM)null)); }
			return list;
		}
		/// <summary>
		/// Reads eighteen keys, in order. If one cast throws partway through, for example on
		/// LIMIT_CNT sent as text, the exception leaves the method and no partly filled item is
		/// returned.
		/// </summary>
		public static L_GACHA_LIST Create(this JsonData jsonData, L_GACHA_LIST dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_GACHA_LIST item = new L_GACHA_LIST();
			JsonData data;
			if(jsonData.TryGetValue("GACHA_ID", out data))
			{ item.GACHAID = (int)data; }
			if(jsonData.TryGetValue("GACHA_TYPE", out data))
			{ item.GACHATYPE = (int)data; }
			if(jsonData.TryGetValue("LIMIT_TYPE", out data))
			{ item.LIMITTYPE = (int)data; }
			if(jsonData.TryGetValue("LIMIT_CNT", out data))
			{ item.LIMITCNT = (int)data; }
			if(jsonData.TryGetValue("EXEC_CNT", out data))
			{ item.EXECCNT = (int)data; }
			if(jsonData.TryGetValue("GACHA_NAME", out data))
			{ item.GACHANAME = (string)data; }
			if(jsonData.TryGetValue("VIEW_ORDER", out data))
			{ item.VIEWORDER = (int)data; }
			if(jsonData.TryGetValue("START_DATE", out data))
			{ item.STARTDATE = (string)data; }
			if(jsonData.TryGetValue("END_DATE", out data))
			{ item.ENDDATE = (string)data; }
			if(jsonData.TryGetValue("TITLE", out data))
			{ item.TITLE = (string)data; }
			if(jsonData.TryGetValue("SINGLE_PAY_VALUE", out data))
			{ item.SINGLEPAYVALUE = (int)data; }
			// N_TIMES_PAY_VALUE maps to NTIMESPAYVALUE: removing the underscores also joins the N
			// to the rest of the name.
			if(jsonData.TryGetValue("N_TIMES_PAY_VALUE", out data))
			{ item.NTIMESPAYVALUE = (int)data; }
			if(jsonData.TryGetValue("SINGLE_DESCRIPTION", out data))
			{ item.SINGLEDESCRIPTION = (string)data; }
			if(jsonData.TryGetValue("N_TIMES_DESCRIPTION", out data))
			{ item.NTIMESDESCRIPTION = (string)data; }
			if(jsonData.TryGetValue("BANNER_CNT", out data))
			{ item.BANNERCNT = (int)data; }
			if(jsonData.TryGetValue("ASSET_NAME", out data))
			{ item.ASSETNAME = (string)data; }
			if(jsonData.TryGetValue("ASSET_PATH", out data))
			{ item.ASSETPATH = (string)data; }
			if(jsonData.TryGetValue("SPECIAL_GACHA_ID", out data))
			{ item.SPECIALGACHAID = (int)data; }
			return item;
		}
		/// <summary>
		/// Reads a list of gacha entries with the same null and element rules as the other list
		/// readers.
		/// </summary>
		public static List<L_GACHA_LIST> Create(this JsonData jsonData, List<L_GACHA_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_GACHA_LIST> list = new List<L_GACHA_LIST>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_GACHA_LIST)null)); }
			return list;
		}
		/// <summary>
		/// Reads only ITEM_NAME and ITEM_COUNT. Both bonus responses below use this reader for
		/// their L_ITEM_INFO arrays.
		/// </summary>
		public static L_ITEM_INFO Create(this JsonData jsonData, L_ITEM_INFO dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_ITEM_INFO item = new L_ITEM_INFO();
			JsonData data;
			if(jsonData.TryGetValue("ITEM_NAME", out data))
			{ item.ITEMNAME = (string)data; }
			if(jsonData.TryGetValue("ITEM_COUNT", out data))
			{ item.ITEMCOUNT = (int)data; }
			return item;
		}
		/// <summary>
		/// Feeds LITEMINFO in CheckLoginBonusAPIResponse and in CheckRookieBonusAPIResponse.
		/// </summary>
		public static List<L_ITEM_INFO> Create(this JsonData jsonData, List<L_ITEM_INFO> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_ITEM_INFO> list = new List<L_ITEM_INFO>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_ITEM_INFO)null)); }
			return list;
		}
		/// <summary>
		/// LOGIN_COUNT here is the count for each entry. The response reader also reads a top-level
		/// LOGIN_COUNT into a separate property.
		/// </summary>
		public static L_LOGIN_BONUS Create(this JsonData jsonData, L_LOGIN_BONUS dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_LOGIN_BONUS item = new L_LOGIN_BONUS();
			JsonData data;
			if(jsonData.TryGetValue("LOGIN_COUNT", out data))
			{ item.LOGINCOUNT = (int)data; }
			if(jsonData.TryGetValue("GET_STATUS", out data))
			{ item.GETSTATUS = (int)data; }
			if(jsonData.TryGetValue("REWARD_ICON_PATH", out data))
			{ item.REWARDICONPATH = (string)data; }
			if(jsonData.TryGetValue("REWARD_ICON_NAME", out data))
			{ item.REWARDICONNAME = (string)data; }
			return item;
		}
		/// <summary>
		/// Fills CheckLoginBonusAPIResponse.LLOGINBONUS.
		/// </summary>
		public static List<L_LOGIN_BONUS> Create(this JsonData jsonData, List<L_LOGIN_BONUS> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_LOGIN_BONUS> list = new List<L_LOGIN_BONUS>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_LOGIN_BONUS)null)); }
			return list;
		}
		/// <summary>
		/// Reads nine keys. USER_ID maps to USERID, while LV, HP, ATT and DEF keep their names
		/// because they have no underscore.
		/// </summary>
		public static L_RAID_FRIEND Create(this JsonData jsonData, L_RAID_FRIEND dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_RAID_FRIEND item = new L_RAID_FRIEND();
			JsonData data;
			if(jsonData.TryGetValue("USER_ID", out data))
			{ item.USERID = (int)data; }
			if(jsonData.TryGetValue("FRIEND_NAME", out data))
			{ item.FRIENDNAME = (string)data; }
			if(jsonData.TryGetValue("COMMENT", out data))
			{ item.COMMENT = (string)data; }
			if(jsonData.TryGetValue("LV", out data))
			{ item.LV = (int)data; }
			if(jsonData.TryGetValue("LEADER_CARD_ID", out data))
			{ item.LEADERCARDID = (int)data; }
			if(jsonData.TryGetValue("CARD_LV", out data))
			{ item.CARDLV = (int)data; }
			if(jsonData.TryGetValue("HP", out data))
			{ item.HP = (int)data; }
			if(jsonData.TryGetValue("ATT", out data))
			{ item.ATT = (int)data; }
			if(jsonData.TryGetValue("DEF", out data))
			{ item.DEF = (int)data; }
			return item;
		}
		/// <summary>
		/// Shared by the three raid responses that carry L_RAID_FRIEND.
		/// </summary>
		public static List<L_RAID_FRIEND> Create(this JsonData jsonData, List<L_RAID_FRIEND> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_RAID_FRIEND> list = new List<L_RAID_FRIEND>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_RAID_FRIEND)null)); }
			return list;
		}
		/// <summary>
		/// Same keys as L_LOGIN_BONUS except BONUS_ID and BONUS_COUNT, which take the place of
		/// LOGIN_COUNT.
		/// </summary>
		public static L_ROOKIE_BONUS Create(this JsonData jsonData, L_ROOKIE_BONUS dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_ROOKIE_BONUS item = new L_ROOKIE_BONUS();
			JsonData data;
			if(jsonData.TryGetValue("BONUS_ID", out data))
			{ item.BONUSID = (int)data; }
			if(jsonData.TryGetValue("BONUS_COUNT", out data))
			{ item.BONUSCOUNT = (int)data; }
			if(jsonData.TryGetValue("GET_STATUS", out data))
			{ item.GETSTATUS = (int)data; }
			if(jsonData.TryGetValue("REWARD_ICON_PATH", out data))
			{ item.REWARDICONPATH = (string)data; }
			if(jsonData.TryGetValue("REWARD_ICON_NAME", out data))
			{ item.REWARDICONNAME = (string)data; }
			return item;
		}
		/// <summary>
		/// Fills CheckRookieBonusAPIResponse.LROOKIEBONUS.
		/// </summary>
		public static List<L_ROOKIE_BONUS> Create(this JsonData jsonData, List<L_ROOKIE_BONUS> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_ROOKIE_BONUS> list = new List<L_ROOKIE_BONUS>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_ROOKIE_BONUS)null)); }
			return list;
		}
		/// <summary>
		/// TRY_MOVE_TYPE is read as an int, and SETTING_KEY and DESCRIPTION as strings.
		/// </summary>
		public static L_SHORT_NEWS Create(this JsonData jsonData, L_SHORT_NEWS dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_SHORT_NEWS item = new L_SHORT_NEWS();
			JsonData data;
			if(jsonData.TryGetValue("DESCRIPTION", out data))
			{ item.DESCRIPTION = (string)data; }
			if(jsonData.TryGetValue("TRY_MOVE_TYPE", out data))
			{ item.TRYMOVETYPE = (int)data; }
			if(jsonData.TryGetValue("SETTING_KEY", out data))
			{ item.SETTINGKEY = (string)data; }
			return item;
		}
		/// <summary>
		/// Reads a list of news entries with the shared list rules.
		/// </summary>
		public static List<L_SHORT_NEWS> Create(this JsonData jsonData, List<L_SHORT_NEWS> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_SHORT_NEWS> list = new List<L_SHORT_NEWS>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_SHORT_NEWS)null)); }
			return list;
		}
		/// <summary>
		/// The JSON key ID maps straight to ID. The other three keys match the bonus readers'
		/// GET_STATUS and reward icon fields.
		/// </summary>
		public static L_SPECIAL_GACHA Create(this JsonData jsonData, L_SPECIAL_GACHA dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			L_SPECIAL_GACHA item = new L_SPECIAL_GACHA();
			JsonData data;
			if(jsonData.TryGetValue("ID", out data))
			{ item.ID = (int)data; }
			if(jsonData.TryGetValue("GET_STATUS", out data))
			{ item.GETSTATUS = (int)data; }
			if(jsonData.TryGetValue("REWARD_ICON_PATH", out data))
			{ item.REWARDICONPATH = (string)data; }
			if(jsonData.TryGetValue("REWARD_ICON_NAME", out data))
			{ item.REWARDICONNAME = (string)data; }
			return item;
		}
		/// <summary>
		/// Reads a list of special gacha entries with the shared list rules.
		/// </summary>
		public static List<L_SPECIAL_GACHA> Create(this JsonData jsonData, List<L_SPECIAL_GACHA> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<L_SPECIAL_GACHA> list = new List<L_SPECIAL_GACHA>();
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((L_SPECIAL_GACHA)null)); }
			return list;
		}
		/// <summary>
		/// A non-object reply returns null before any field is read. Each list is copied into an
		/// array with ToArray, and RESULT goes through its own Create overload.
		/// </summary>
		public static GetEventExchangeListAPIResponse Create(this JsonData jsonData, GetEventExchangeListAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new GetEventExchangeListAPIResponse()
			{
				LEXCHANGE = Create(jsonData.GetValueOrDefault("L_EXCHANGE"), (List<L_EXCHANGE>)null).ToArray(),
				LEXCHANGEITEM = Create(jsonData.GetValueOrDefault("L_EXCHANGE_ITEM"), (List<L_EXCHANGE_ITEM>)null).ToArray(),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Builds the largest reply here. It reads seven lists, through their list readers, into
		/// arrays, one U_STATUS object and three direct scalar casts. A wrong JSON type in any
		/// field throws out of the whole initializer, so no partly built response is returned.
		/// </summary>
		public static ExecExchangeAPIResponse Create(this JsonData jsonData, ExecExchangeAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new ExecExchangeAPIResponse()
			{
				USTATUS = Create(jsonData.GetValueOrDefault("U_STATUS"), (U_STATUS)null),
				LBOOK = Create(jsonData.GetValueOrDefault("L_BOOK"), (List<L_BOOK>)null).ToArray(),
				LCARD = Create(jsonData.GetValueOrDefault("L_CARD"), (List<L_CARD>)null).ToArray(),
				LUSERAVATARBOOK = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), (List<L_USER_AVATAR_BOOK>)null).ToArray(),
				LUSERAVATARITEM = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), (List<L_USER_AVATAR_ITEM>)null).ToArray(),
				LUSERAVATARMATERIAL = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), (List<L_USER_AVATAR_MATERIAL>)null).ToArray(),
				DELETECARDIDLIST = Create(jsonData.GetValueOrDefault("DELETE_CARD_ID_LIST"), (List<DELETE_CARD_ID_LIST>)null).ToArray(),
				DELETEAVATARITEMIDLIST = Create(jsonData.GetValueOrDefault("DELETE_AVATAR_ITEM_ID_LIST"), (List<DELETE_AVATAR_ITEM_ID_LIST>)null).ToArray(),
				ISGIVEPRESENT = (int)jsonData.GetValueOrDefault("IS_GIVE_PRESENT"),
				ERRCODE = (int)jsonData.GetValueOrDefault("ERR_CODE"),
				ERRMSG = (string)jsonData.GetValueOrDefault("ERR_MSG"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// IS_RAID is cast to bool, so the reply must hold a JSON boolean there and not 0 or 1.
		/// </summary>
		public static GetRaidStartAPIResponse Create(this JsonData jsonData, GetRaidStartAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new GetRaidStartAPIResponse()
			{
				ISRAID = (bool)jsonData.GetValueOrDefault("IS_RAID"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Reads just an int STATUS next to RESULT.
		/// </summary>
		public static GetRaidStatusAPIResponse Create(this JsonData jsonData, GetRaidStatusAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new GetRaidStatusAPIResponse()
			{
				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// L_DIALOG is read as a single object here, unlike the L_RAID_FRIEND list. A non-object
		/// value leaves LDIALOG null.
		/// </summary>
		public static RaidAttackAPIResponse Create(this JsonData jsonData, RaidAttackAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new RaidAttackAPIResponse()
			{
				LRAIDFRIEND = Create(jsonData.GetValueOrDefault("L_RAID_FRIEND"), (List<L_RAID_FRIEND>)null).ToArray(),
				LDIALOG = Create(jsonData.GetValueOrDefault("L_DIALOG"), (L_DIALOG)null),
				RAIDRESULT = (int)jsonData.GetValueOrDefault("RAID_RESULT"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Same fields as the raid attack reply, except STATUS takes the place of RAID_RESULT.
		/// </summary>
		public static GetRaidFriendListAPIResponse Create(this JsonData jsonData, GetRaidFriendListAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new GetRaidFriendListAPIResponse()
			{
				LRAIDFRIEND = Create(jsonData.GetValueOrDefault("L_RAID_FRIEND"), (List<L_RAID_FRIEND>)null).ToArray(),
				LDIALOG = Create(jsonData.GetValueOrDefault("L_DIALOG"), (L_DIALOG)null),
				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Same shape and readers as the raid friend list reply.
		/// </summary>
		public static RequestFriendForRaidAPIResponse Create(this JsonData jsonData, RequestFriendForRaidAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new RequestFriendForRaidAPIResponse()
			{
				LRAIDFRIEND = Create(jsonData.GetValueOrDefault("L_RAID_FRIEND"), (List<L_RAID_FRIEND>)null).ToArray(),
				LDIALOG = Create(jsonData.GetValueOrDefault("L_DIALOG"), (L_DIALOG)null),
				STATUS = (int)jsonData.GetValueOrDefault("STATUS"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Reads two arrays, the month and count as ints, and BACKGROUND as a string.
		/// </summary>
		public static CheckLoginBonusAPIResponse Create(this JsonData jsonData, CheckLoginBonusAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new CheckLoginBonusAPIResponse()
			{
				LLOGINBONUS = Create(jsonData.GetValueOrDefault("L_LOGIN_BONUS"), (List<L_LOGIN_BONUS>)null).ToArray(),
				LITEMINFO = Create(jsonData.GetValueOrDefault("L_ITEM_INFO"), (List<L_ITEM_INFO>)null).ToArray(),
				LOGINMONTH = (int)jsonData.GetValueOrDefault("LOGIN_MONTH"),
				LOGINCOUNT = (int)jsonData.GetValueOrDefault("LOGIN_COUNT"),
				BACKGROUND = (string)jsonData.GetValueOrDefault("BACKGROUND"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
		/// <summary>
		/// Matches the login bonus reader without LOGIN_MONTH, and uses the rookie entry list.
		/// </summary>
		public static CheckRookieBonusAPIResponse Create(this JsonData jsonData, CheckRookieBonusAPIResponse dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			return new CheckRookieBonusAPIResponse()
			{
				LROOKIEBONUS = Create(jsonData.GetValueOrDefault("L_ROOKIE_BONUS"), (List<L_ROOKIE_BONUS>)null).ToArray(),
				LITEMINFO = Create(jsonData.GetValueOrDefault("L_ITEM_INFO"), (List<L_ITEM_INFO>)null).ToArray(),
				LOGINCOUNT = (int)jsonData.GetValueOrDefault("LOGIN_COUNT"),
				BACKGROUND = (string)jsonData.GetValueOrDefault("BACKGROUND"),
				RESULT = Create(jsonData.GetValueOrDefault("RESULT"), (RESULT)null),
			};
		}
	}
}
