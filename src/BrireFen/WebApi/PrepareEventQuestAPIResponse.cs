using System;

using LitJson;

namespace BrireFen.WebApi
{
	/// <summary>Response part of data from API.</summary>
	public class PrepareEventQuestAPIResponse 
	{
		/// <summary>Gets or sets L_TEMP_STATUS.</summary>
		/// <value>The value of L_TEMP_STATUS.</value>
		public L_TEMP_STATUS LTEMPSTATUS { get; set; }

		/// <summary>Gets or sets L_TEMP_STAGE.</summary>
		/// <value>The value of L_TEMP_STAGE.</value>
		public L_TEMP_STAGE LTEMPSTAGE { get; set; }

		/// <summary>Gets or sets L_TEMP_FRIEND.</summary>
		/// <value>The value of L_TEMP_FRIEND.</value>
		public L_TEMP_FRIEND[] LTEMPFRIEND { get; set; }

		/// <summary>Gets or sets L_TEMP_DECK.</summary>
		/// <value>The value of L_TEMP_DECK.</value>
		public L_TEMP_DECK[] LTEMPDECK { get; set; }

		/// <summary>Gets or sets L_TEMP_AVATAR_SKILL.</summary>
		/// <value>The value of L_TEMP_AVATAR_SKILL.</value>
		public L_TEMP_AVATAR_SKILL[] LTEMPAVATARSKILL { get; set; }

		/// <summary>Gets or sets L_TEMP_BATTLE_SKILL.</summary>
		/// <value>The value of L_TEMP_BATTLE_SKILL.</value>
		public L_TEMP_BATTLE_SKILL[] LTEMPBATTLESKILL { get; set; }

		/// <summary>Gets or sets L_TEMP_SKILL_UPPER.</summary>
		/// <value>The value of L_TEMP_SKILL_UPPER.</value>
		public L_TEMP_SKILL_UPPER[] LTEMPSKILLUPPER { get; set; }

		/// <summary>Gets or sets L_TEMP_SKILL.</summary>
		/// <value>The value of L_TEMP_SKILL.</value>
		public L_TEMP_SKILL[] LTEMPSKILL { get; set; }

		/// <summary>Gets or sets L_TEMP_ENEMY.</summary>
		/// <value>The value of L_TEMP_ENEMY.</value>
		public L_TEMP_ENEMY[] LTEMPENEMY { get; set; }

		/// <summary>Gets or sets L_TEMP_ENEMY_DETAIL.</summary>
		/// <value>The value of L_TEMP_ENEMY_DETAIL.</value>
		public L_TEMP_ENEMY_DETAIL[] LTEMPENEMYDETAIL { get; set; }

		/// <summary>Gets or sets L_TEMP_ENEMY_DROP.</summary>
		/// <value>The value of L_TEMP_ENEMY_DROP.</value>
		public L_TEMP_ENEMY_DROP[] LTEMPENEMYDROP { get; set; }

		/// <summary>Gets or sets L_TEMP_COIN.</summary>
		/// <value>The value of L_TEMP_COIN.</value>
		public L_TEMP_COIN[] LTEMPCOIN { get; set; }

		/// <summary>Gets or sets L_TEMP_TREASURE.</summary>
		/// <value>The value of L_TEMP_TREASURE.</value>
		public L_TEMP_TREASURE[] LTEMPTREASURE { get; set; }

		/// <summary>Gets or sets L_TEMP_NOTE.</summary>
		/// <value>The value of L_TEMP_NOTE.</value>
		public L_TEMP_NOTE[] LTEMPNOTE { get; set; }

		/// <summary>Gets or sets L_TEMP_BONUS_CHARACTER.</summary>
		/// <value>The value of L_TEMP_BONUS_CHARACTER.</value>
		public L_TEMP_BONUS_CHARACTER[] LTEMPBONUSCHARACTER { get; set; }

		/// <summary>Gets or sets L_TEMP_BONUS_SYMBOL.</summary>
		/// <value>The value of L_TEMP_BONUS_SYMBOL.</value>
		public L_TEMP_BONUS_SYMBOL[] LTEMPBONUSSYMBOL { get; set; }

		/// <summary>Gets or sets L_TEMP_BONUS_VOLUME.</summary>
		/// <value>The value of L_TEMP_BONUS_VOLUME.</value>
		public L_TEMP_BONUS_VOLUME[] LTEMPBONUSVOLUME { get; set; }

		/// <summary>Gets or sets M_EVENT.</summary>
		/// <value>The value of M_EVENT.</value>
		public M_EVENT[] MEVENT { get; set; }

		/// <summary>Gets or sets M_EVENT_QUEST.</summary>
		/// <value>The value of M_EVENT_QUEST.</value>
		public M_EVENT_QUEST[] MEVENTQUEST { get; set; }

		/// <summary>Gets or sets U_EVENT.</summary>
		/// <value>The value of U_EVENT.</value>
		public U_EVENT[] UEVENT { get; set; }

		/// <summary>Gets or sets U_EVENT_DETAIL.</summary>
		/// <value>The value of U_EVENT_DETAIL.</value>
		public U_EVENT_DETAIL[] UEVENTDETAIL { get; set; }

		/// <summary>Gets or sets STATUS.</summary>
		/// <value>The value of STATUS.</value>
		public Int32 STATUS { get; set; }

		/// <summary>Gets or sets the result of API call.</summary>
		/// <value>The result of API call.</value>
		public RESULT RESULT { get; set; }

		/// <summary>
		/// Writes the reply back as one JSON object, using the underscored wire names
		/// (L_TEMP_STATUS for LTEMPSTATUS) rather than the property names, so the text keeps the
		/// same keys a reply is read from. Keys come out in the order the array lists them, from
		/// L_TEMP_STATUS through to RESULT.
		/// </summary>
		public override string ToString()
		{
			// Each entry is one finished "key":value fragment. The join below adds only the
			// commas, so a new property needs its own fragment here, or it is silently left out of
			// the output.
			string[] output = 
			{
				"\"L_TEMP_STATUS\":" + JsonExtensions.ToJson(this.LTEMPSTATUS),
				"\"L_TEMP_STAGE\":" + JsonExtensions.ToJson(this.LTEMPSTAGE),
				"\"L_TEMP_FRIEND\":" + JsonExtensions.ToJson<L_TEMP_FRIEND>(this.LTEMPFRIEND),
				"\"L_TEMP_DECK\":" + JsonExtensions.ToJson<L_TEMP_DECK>(this.LTEMPDECK),
				"\"L_TEMP_AVATAR_SKILL\":" + JsonExtensions.ToJson<L_TEMP_AVATAR_SKILL>(this.LTEMPAVATARSKILL),
				"\"L_TEMP_BATTLE_SKILL\":" + JsonExtensions.ToJson<L_TEMP_BATTLE_SKILL>(this.LTEMPBATTLESKILL),
				"\"L_TEMP_SKILL_UPPER\":" + JsonExtensions.ToJson<L_TEMP_SKILL_UPPER>(this.LTEMPSKILLUPPER),
				"\"L_TEMP_SKILL\":" + JsonExtensions.ToJson<L_TEMP_SKILL>(this.LTEMPSKILL),
				"\"L_TEMP_ENEMY\":" + JsonExtensions.ToJson<L_TEMP_ENEMY>(this.LTEMPENEMY),
				"\"L_TEMP_ENEMY_DETAIL\":" + JsonExtensions.ToJson<L_TEMP_ENEMY_DETAIL>(this.LTEMPENEMYDETAIL),
				"\"L_TEMP_ENEMY_DROP\":" + JsonExtensions.ToJson<L_TEMP_ENEMY_DROP>(this.LTEMPENEMYDROP),
				"\"L_TEMP_COIN\":" + JsonExtensions.ToJson<L_TEMP_COIN>(this.LTEMPCOIN),
				"\"L_TEMP_TREASURE\":" + JsonExtensions.ToJson<L_TEMP_TREASURE>(this.LTEMPTREASURE),
				"\"L_TEMP_NOTE\":" + JsonExtensions.ToJson<L_TEMP_NOTE>(this.LTEMPNOTE),
				"\"L_TEMP_BONUS_CHARACTER\":" + JsonExtensions.ToJson<L_TEMP_BONUS_CHARACTER>(this.LTEMPBONUSCHARACTER),
				"\"L_TEMP_BONUS_SYMBOL\":" + JsonExtensions.ToJson<L_TEMP_BONUS_SYMBOL>(this.LTEMPBONUSSYMBOL),
				"\"L_TEMP_BONUS_VOLUME\":" + JsonExtensions.ToJson<L_TEMP_BONUS_VOLUME>(this.LTEMPBONUSVOLUME),
				"\"M_EVENT\":" + JsonExtensions.ToJson<M_EVENT>(this.MEVENT),
				"\"M_EVENT_QUEST\":" + JsonExtensions.ToJson<M_EVENT_QUEST>(this.MEVENTQUEST),
				"\"U_EVENT\":" + JsonExtensions.ToJson<U_EVENT>(this.UEVENT),
				"\"U_EVENT_DETAIL\":" + JsonExtensions.ToJson<U_EVENT_DETAIL>(this.UEVENTDETAIL),
				"\"STATUS\":" + JsonExtensions.ToJson(this.STATUS),
				"\"RESULT\":" + JsonExtensions.ToJson(this.RESULT)
			};
			// With two fragments the result looks like {"A":1,"B":2}. No whitespace and no
			// trailing comma are added.
			return "{" + string.Join(",", output) + "}";
		}
		
		/// <summary>
		/// Reads raw JSON text through LitJson's JsonMapper.ToObject, then hands the resulting tree
		/// to the JsonData overload. Malformed text makes LitJson throw before any object is built.
		/// </summary>
		public static PrepareEventQuestAPIResponse Parse(string json)
		{
			return PrepareEventQuestAPIResponse.Parse(JsonMapper.ToObject(json));
		}
		
		/// <summary>
		/// The null cast carries no data. It only fixes the type JsonExtensions.Create is called
		/// for, so that this reply type is the one produced.
		/// </summary>
		public static PrepareEventQuestAPIResponse Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (PrepareEventQuestAPIResponse)null);
		}

		/// <summary>
		/// Copies from objectData[0] only; any further elements are ignored. An empty array throws
		/// IndexOutOfRangeException, a wrong element type throws InvalidCastException, and a null
		/// element throws NullReferenceException. Arrays are assigned by reference, not duplicated,
		/// so the copy and the source share the same L_TEMP_ and event arrays.
		/// </summary>
		public static PrepareEventQuestAPIResponse Parse(object[] objectData)
		{
			return new PrepareEventQuestAPIResponse()
			{
                LTEMPSTATUS = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPSTATUS,
				LTEMPSTAGE = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPSTAGE,
				LTEMPFRIEND = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPFRIEND,
				LTEMPDECK = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPDECK,
				LTEMPAVATARSKILL = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPAVATARSKILL,
				LTEMPBATTLESKILL = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPBATTLESKILL,
				LTEMPSKILLUPPER = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPSKILLUPPER,
				LTEMPSKILL = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPSKILL,
				LTEMPENEMY = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPENEMY,
				LTEMPENEMYDETAIL = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPENEMYDETAIL,
				LTEMPENEMYDROP = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPENEMYDROP,
				LTEMPCOIN = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPCOIN,
				LTEMPTREASURE = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPTREASURE,
				LTEMPNOTE = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPNOTE,
				LTEMPBONUSCHARACTER = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPBONUSCHARACTER,
				LTEMPBONUSSYMBOL = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPBONUSSYMBOL,
				LTEMPBONUSVOLUME = ((PrepareEventQuestAPIResponse)objectData[0]).LTEMPBONUSVOLUME,
				MEVENT = ((PrepareEventQuestAPIResponse)objectData[0]).MEVENT,
				MEVENTQUEST = ((PrepareEventQuestAPIResponse)objectData[0]).MEVENTQUEST,
				UEVENT = ((PrepareEventQuestAPIResponse)objectData[0]).UEVENT,
				UEVENTDETAIL = ((PrepareEventQuestAPIResponse)objectData[0]).UEVENTDETAIL,
				STATUS = ((PrepareEventQuestAPIResponse)objectData[0]).STATUS,
				RESULT = ((PrepareEventQuestAPIResponse)objectData[0]).RESULT
			};
		}
		

	} // end class PrepareEventQuestAPIResponse
} // namespace BrireFen.WebApi
