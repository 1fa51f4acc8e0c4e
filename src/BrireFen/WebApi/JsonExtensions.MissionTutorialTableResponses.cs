/*
 * Converts LitJson JsonData trees into API response objects and a few small record types, and
 * turns those records back into JSON text or JsonData. Each response Create first answers null for
 * a null or non-object node, then fills every property from a fixed key through GetValueOrDefault,
 * passing nested values to sibling Create overloads. The overload is chosen by the static type of
 * a typed null second argument. List overloads walk a JSON array or object by index and build each
 * element with the single-item overload, and response array properties are those lists copied by
 * ToArray. The ToJson and ToJsonData helpers work the other way, starting from the item's ToString
 * output.
 */
namespace BrireFen.WebApi
{
	using System.IO;
	using System.Collections.Generic;

	using LitJson;

	public static partial class JsonExtensions
	{
		
		/// <summary>
		/// Builds an EditProfileAPIResponse from a JSON object. The dummy argument is never read
		/// and only steers overload resolution, so callers pass a typed null such as
		/// (EditProfileAPIResponse)null.
		/// </summary>
		public static EditProfileAPIResponse Create(this LitJson.JsonData jsonData, EditProfileAPIResponse dummy)
		{
				
			// A null node, or an array, string or number, gives null rather than an empty
			// response, so the caller has to check the result before using it.
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// U_STATUS and RESULT are nested objects parsed by their own overloads, while STATUS
			// is converted directly from the JsonData by an explicit int cast.
			return new EditProfileAPIResponse ()
			{
								USTATUS	= Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,STATUS = (int)					jsonData.GetValueOrDefault("STATUS")
				,RESULT	= Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
				
		/// <summary>
		/// The JSON text comes entirely from the response's ToString. A null item becomes the
		/// literal text null, so the output is still a JSON value.
		/// </summary>
		public static string ToJson(this GetMissionListAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the mission list response. Its two list keys are built element by element, and
		/// RESULT is built as one nested object.
		/// </summary>
		public static GetMissionListAPIResponse Create(this LitJson.JsonData jsonData, GetMissionListAPIResponse dummy)
		{
				
			// Same guard as the other response builders: null or non-object input gives null.
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// L_MISSION and L_REWARD go through the List overloads and are then copied into
			// arrays, so the response stores arrays rather than the lists the overloads build.
			return new GetMissionListAPIResponse ()
			{
								LMISSION	    = Create(jsonData.GetValueOrDefault("L_MISSION"), 	(List<L_MISSION>)	null).ToArray()
				,LREWARD	    = Create(jsonData.GetValueOrDefault("L_REWARD"), 	(List<L_REWARD>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this ReceiveMissionRewardAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the reward-receipt response, which mixes scalar flags, a nested status object and
		/// five lists of granted items.
		/// </summary>
		public static ReceiveMissionRewardAPIResponse Create(this LitJson.JsonData jsonData, ReceiveMissionRewardAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// IS_SUCCESS is cast to bool, and STATUS and MISSION_ID are cast to int. Each of the
			// five L_ keys goes through its List overload and then through ToArray.
			return new ReceiveMissionRewardAPIResponse ()
			{
				ISSUCCESS	    = (bool)						jsonData.GetValueOrDefault("IS_SUCCESS")
				,STATUS = (int)					jsonData.GetValueOrDefault("STATUS")
				,MISSIONID	= (int)						jsonData.GetValueOrDefault("MISSION_ID")
								,USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,LBOOK	= Create(jsonData.GetValueOrDefault("L_BOOK"), 	(List<L_BOOK>)	null).ToArray()
				,LCARD	= Create(jsonData.GetValueOrDefault("L_CARD"), 	(List<L_CARD>)	null).ToArray()
				,LUSERAVATARITEM	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), 	(List<L_USER_AVATAR_ITEM>)	null).ToArray()
				,LUSERAVATARBOOK	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), 	(List<L_USER_AVATAR_BOOK>)	null).ToArray()
				,LUSERAVATARMATERIAL	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), 	(List<L_USER_AVATAR_MATERIAL>)	null).ToArray()
				,RESULT	= Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this ClearMissionAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the mission-clear response. It has no lists, only scalars and RESULT.
		/// </summary>
		public static ClearMissionAPIResponse Create(this LitJson.JsonData jsonData, ClearMissionAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// MOVE_URL is read with a string cast. IS_CLEAR stays an int and is not turned into a
			// bool, unlike the IS_SUCCESS flags elsewhere.
			return new ClearMissionAPIResponse ()
			{
				MISSIONID	= (int)						jsonData.GetValueOrDefault("MISSION_ID")
				,ISCLEAR	        = (int)						jsonData.GetValueOrDefault("IS_CLEAR")
				,MOVEURL	        = (string)						jsonData.GetValueOrDefault("MOVE_URL")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
				
		public static string ToJson(this AcceptInvitationAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads IS_SUCCESS, MESSAGE, U_STATUS, L_REWARD and RESULT with the same conversions that
		/// ReceiveCampaignRewardAPIResponse uses.
		/// </summary>
		public static AcceptInvitationAPIResponse Create(this LitJson.JsonData jsonData, AcceptInvitationAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// MESSAGE is a string cast. L_REWARD becomes an array through the List overload.
			return new AcceptInvitationAPIResponse ()
			{
				ISSUCCESS	    = (bool)						jsonData.GetValueOrDefault("IS_SUCCESS")
				,MESSAGE	        = (string)						jsonData.GetValueOrDefault("MESSAGE")
								,USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,LREWARD	    = Create(jsonData.GetValueOrDefault("L_REWARD"), 	(List<L_REWARD>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this ReceiveCampaignRewardAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Same five keys and conversions as AcceptInvitationAPIResponse. Only the target type
		/// differs.
		/// </summary>
		public static ReceiveCampaignRewardAPIResponse Create(this LitJson.JsonData jsonData, ReceiveCampaignRewardAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new ReceiveCampaignRewardAPIResponse ()
			{
				ISSUCCESS	    = (bool)						jsonData.GetValueOrDefault("IS_SUCCESS")
				,MESSAGE	        = (string)						jsonData.GetValueOrDefault("MESSAGE")
								,USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,LREWARD	    = Create(jsonData.GetValueOrDefault("L_REWARD"), 	(List<L_REWARD>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this ChangeUserTutorialAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// ChangeUserTutorialAPIResponse, SetUserTutorialAPIResponse and GetUserTutorialAPIResponse
		/// read the identical keys USER_ID, U_TUTORIAL and RESULT.
		/// </summary>
		public static ChangeUserTutorialAPIResponse Create(this LitJson.JsonData jsonData, ChangeUserTutorialAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// USER_ID is an int cast. U_TUTORIAL is a list of tutorial records stored as an array.
			return new ChangeUserTutorialAPIResponse ()
			{
				USERID	= (int)						jsonData.GetValueOrDefault("USER_ID")
								,UTUTORIAL	    = Create(jsonData.GetValueOrDefault("U_TUTORIAL"), 	(List<U_TUTORIAL>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this SetUserTutorialAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Same key layout as ChangeUserTutorialAPIResponse, built into a different response type.
		/// </summary>
		public static SetUserTutorialAPIResponse Create(this LitJson.JsonData jsonData, SetUserTutorialAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new SetUserTutorialAPIResponse ()
			{
				USERID	= (int)						jsonData.GetValueOrDefault("USER_ID")
								,UTUTORIAL	    = Create(jsonData.GetValueOrDefault("U_TUTORIAL"), 	(List<U_TUTORIAL>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this GetUserTutorialAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Same key layout as the other two tutorial responses.
		/// </summary>
		public static GetUserTutorialAPIResponse Create(this LitJson.JsonData jsonData, GetUserTutorialAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new GetUserTutorialAPIResponse ()
			{
				USERID	= (int)						jsonData.GetValueOrDefault("USER_ID")
								,UTUTORIAL	    = Create(jsonData.GetValueOrDefault("U_TUTORIAL"), 	(List<U_TUTORIAL>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this SetUserNameAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the rename result. ERR_CODE is an int cast kept next to the nested U_STATUS and
		/// RESULT objects.
		/// </summary>
		public static SetUserNameAPIResponse Create(this LitJson.JsonData jsonData, SetUserNameAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new SetUserNameAPIResponse ()
			{
				USERID	= (int)						jsonData.GetValueOrDefault("USER_ID")
								,USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,ERRCODE		= (int)						jsonData.GetValueOrDefault("ERR_CODE")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this RecoveryUserStaminaAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the stamina-recovery result: U_STATUS as an object, ERR_CODE as an int and RESULT.
		/// </summary>
		public static RecoveryUserStaminaAPIResponse Create(this LitJson.JsonData jsonData, RecoveryUserStaminaAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new RecoveryUserStaminaAPIResponse ()
			{
								USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,ERRCODE		= (int)						jsonData.GetValueOrDefault("ERR_CODE")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this StartAppAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the start-up response, which holds two boolean flags plus RESULT.
		/// </summary>
		public static StartAppAPIResponse Create(this LitJson.JsonData jsonData, StartAppAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// EXIST_NEW_VERSION and IS_INIT_DATA are explicit bool casts on the JsonData values.
			return new StartAppAPIResponse ()
			{
				EXISTNEWVERSION	= (bool)						jsonData.GetValueOrDefault("EXIST_NEW_VERSION")
				,ISINITDATA		= (bool)						jsonData.GetValueOrDefault("IS_INIT_DATA")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this GetUserTableAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the user table response, which carries many user-owned lists, a TABLEID string and
		/// RESULT.
		/// </summary>
		public static GetUserTableAPIResponse Create(this LitJson.JsonData jsonData, GetUserTableAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// Here U_STATUS is parsed as a list and stored as a U_STATUS array, while the other
			// responses read it as one object. Changing the key's shape affects this builder
			// differently from the rest.
			return new GetUserTableAPIResponse ()
			{
								LUSERAVATAR	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), 	(List<L_USER_AVATAR>)	null).ToArray()
				,LUSERAVATARBOOK	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), 	(List<L_USER_AVATAR_BOOK>)	null).ToArray()
				,LUSERAVATARITEM	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), 	(List<L_USER_AVATAR_ITEM>)	null).ToArray()
				,LUSERAVATARMATERIAL	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), 	(List<L_USER_AVATAR_MATERIAL>)	null).ToArray()
				,LBOOK		    = Create(jsonData.GetValueOrDefault("L_BOOK"), 	(List<L_BOOK>)	null).ToArray()
				,LCARD		= Create(jsonData.GetValueOrDefault("L_CARD"), 	(List<L_CARD>)	null).ToArray()
				,UDECK		= Create(jsonData.GetValueOrDefault("U_DECK"), 	(List<U_DECK>)	null).ToArray()
				,UDECKSTATUS		    = Create(jsonData.GetValueOrDefault("U_DECK_STATUS"), 	(List<U_DECK_STATUS>)	null).ToArray()
				,UMATERIAL		= Create(jsonData.GetValueOrDefault("U_MATERIAL"), 	(List<U_MATERIAL>)	null).ToArray()
				,UQUEST		    = Create(jsonData.GetValueOrDefault("U_QUEST"), 	(List<U_QUEST>)	null).ToArray()
				,UQUESTDETAIL	    = Create(jsonData.GetValueOrDefault("U_QUEST_DETAIL"), 	(List<U_QUEST_DETAIL>)	null).ToArray()
				,USTATUS		= Create(jsonData.GetValueOrDefault("U_STATUS"), 	(List<U_STATUS>)	null).ToArray()
				,UTUTORIAL		= Create(jsonData.GetValueOrDefault("U_TUTORIAL"), 	(List<U_TUTORIAL>)	null).ToArray()
				,LFRIEND		    = Create(jsonData.GetValueOrDefault("L_FRIEND"), 	(List<L_FRIEND>)	null).ToArray()
				,UEVENT	    = Create(jsonData.GetValueOrDefault("U_EVENT"), 	(List<U_EVENT>)	null).ToArray()
				,UEVENTDETAIL	    = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), 	(List<U_EVENT_DETAIL>)	null).ToArray()
				,TABLEID		    = (string)						jsonData.GetValueOrDefault("TABLEID")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this GetMasterTableAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the master table response. It has one nested U_QUEST object, many L_ and M_ lists,
		/// two download counters, TABLEID and RESULT.
		/// </summary>
		public static GetMasterTableAPIResponse Create(this LitJson.JsonData jsonData, GetMasterTableAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			// U_QUEST is read as a single object and U_QUEST_DETAIL as a list, the same pairing
			// DebugStageSelectAPIResponse uses. DOWNLOAD_CNT and DOWNLOAD_MAX_CNT are plain int
			// casts.
			return new GetMasterTableAPIResponse ()
			{
								UQUEST	    = Create(jsonData.GetValueOrDefault("U_QUEST"), 	(U_QUEST)	null)
				,UQUESTDETAIL	    = Create(jsonData.GetValueOrDefault("U_QUEST_DETAIL"), 	(List<U_QUEST_DETAIL>)	null).ToArray()
				,LBOOK	= Create(jsonData.GetValueOrDefault("L_BOOK"), 	(List<L_BOOK>)	null).ToArray()
				,LCARD	    = Create(jsonData.GetValueOrDefault("L_CARD"), 	(List<L_CARD>)	null).ToArray()
				,LGACHARATE	    = Create(jsonData.GetValueOrDefault("L_GACHA_RATE"), 	(List<L_GACHA_RATE>)	null).ToArray()
				,LMISSION		= Create(jsonData.GetValueOrDefault("L_MISSION"), 	(List<L_MISSION>)	null).ToArray()
				,LREWARD	    = Create(jsonData.GetValueOrDefault("L_REWARD"), 	(List<L_REWARD>)	null).ToArray()
				,LUSERAVATAR	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), 	(List<L_USER_AVATAR>)	null).ToArray()
				,LUSERAVATARBOOK		= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_BOOK"), 	(List<L_USER_AVATAR_BOOK>)	null).ToArray()
				,LUSERAVATARITEM	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), 	(List<L_USER_AVATAR_ITEM>)	null).ToArray()
				,LUSERAVATARMATERIAL	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR_MATERIAL"), 	(List<L_USER_AVATAR_MATERIAL>)	null).ToArray()
				,MAREA	= Create(jsonData.GetValueOrDefault("M_AREA"), 	(List<M_AREA>)	null).ToArray()
				,MATTRIBUTE    = Create(jsonData.GetValueOrDefault("M_ATTRIBUTE"), 	(List<M_ATTRIBUTE>)	null).ToArray()
				,MAVATARITEMRANKUPMATERIALITEM	    = Create(jsonData.GetValueOrDefault("M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM"), 	(List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>)	null).ToArray()
				,MBATTLESOUND		= Create(jsonData.GetValueOrDefault("M_BATTLE_SOUND"), 	(List<M_BATTLE_SOUND>)	null).ToArray()
				,MCARD	    = Create(jsonData.GetValueOrDefault("M_CARD"), 	(List<M_CARD>)	null).ToArray()
				,MCHARACTER		    = Create(jsonData.GetValueOrDefault("M_CHARACTER"), 	(List<M_CHARACTER>)	null).ToArray()
				,MEFFECT	    = Create(jsonData.GetValueOrDefault("M_EFFECT"), 	(List<M_EFFECT>)	null).ToArray()
				,MEVENT	    = Create(jsonData.GetValueOrDefault("M_EVENT"), 	(List<M_EVENT>)	null).ToArray()
				,MEVENTQUEST	    = Create(jsonData.GetValueOrDefault("M_EVENT_QUEST"), 	(List<M_EVENT_QUEST>)	null).ToArray()
				,MGACHALIST		= Create(jsonData.GetValueOrDefault("M_GACHA_LIST"), 	(List<M_GACHA_LIST>)	null).ToArray()
				,MHOMEBANNER	    = Create(jsonData.GetValueOrDefault("M_HOME_BANNER"), 	(List<M_HOME_BANNER>)	null).ToArray()
				,MINFORMATION		= Create(jsonData.GetValueOrDefault("M_INFORMATION"), 	(List<M_INFORMATION>)	null).ToArray()
				,MMUSIC		    = Create(jsonData.GetValueOrDefault("M_MUSIC"), 	(List<M_MUSIC>)	null).ToArray()
				,MQUEST		= Create(jsonData.GetValueOrDefault("M_QUEST"), 	(List<M_QUEST>)	null).ToArray()
				,MSETTING		= Create(jsonData.GetValueOrDefault("M_SETTING"), 	(List<M_SETTING>)	null).ToArray()
				,MSKILL		    = Create(jsonData.GetValueOrDefault("M_SKILL"), 	(List<M_SKILL>)	null).ToArray()
				,MSKILLDETAIL	    = Create(jsonData.GetValueOrDefault("M_SKILL_DETAIL"), 	(List<M_SKILL_DETAIL>)	null).ToArray()
				,MSKILLGROWTH	    = Create(jsonData.GetValueOrDefault("M_SKILL_GROWTH"), 	(List<M_SKILL_GROWTH>)	null).ToArray()
				,MSKILLTARGET	    = Create(jsonData.GetValueOrDefault("M_SKILL_TARGET"), 	(List<M_SKILL_TARGET>)	null).ToArray()
				,MSOUND	= Create(jsonData.GetValueOrDefault("M_SOUND"), 	(List<M_SOUND>)	null).ToArray()
				,MSTAGE	    = Create(jsonData.GetValueOrDefault("M_STAGE"), 	(List<M_STAGE>)	null).ToArray()
				,MTARGET	    = Create(jsonData.GetValueOrDefault("M_TARGET"), 	(List<M_TARGET>)	null).ToArray()
				,MTARGETCHARACTER		    = Create(jsonData.GetValueOrDefault("M_TARGET_CHARACTER"), 	(List<M_TARGET_CHARACTER>)	null).ToArray()
				,MTARGETSET		= Create(jsonData.GetValueOrDefault("M_TARGET_SET"), 	(List<M_TARGET_SET>)	null).ToArray()
				,MTEXT	    = Create(jsonData.GetValueOrDefault("M_TEXT"), 	(List<M_TEXT>)	null).ToArray()
				,MTUTORIALNAVILIST	    = Create(jsonData.GetValueOrDefault("M_TUTORIAL_NAVI_LIST"), 	(List<M_TUTORIAL_NAVI_LIST>)	null).ToArray()
				,DOWNLOADCNT		    = (int)						jsonData.GetValueOrDefault("DOWNLOAD_CNT")
				,DOWNLOADMAXCNT	    = (int)						jsonData.GetValueOrDefault("DOWNLOAD_MAX_CNT")
				,TABLEID		    = (string)						jsonData.GetValueOrDefault("TABLEID")
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this CheckMasterTableAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the master-table check response, which holds only the M_MASTER_MANAGEMENT list and
		/// RESULT.
		/// </summary>
		public static CheckMasterTableAPIResponse Create(this LitJson.JsonData jsonData, CheckMasterTableAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new CheckMasterTableAPIResponse ()
			{
				MMASTERMANAGEMENT	    = Create(jsonData.GetValueOrDefault("M_MASTER_MANAGEMENT"), 	(List<M_MASTER_MANAGEMENT>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this GetMainSceneDataAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the main scene data: USER_ID, one U_STATUS object, several L_, M_ and U_ lists as
		/// arrays, and RESULT.
		/// </summary>
		public static GetMainSceneDataAPIResponse Create(this LitJson.JsonData jsonData, GetMainSceneDataAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new GetMainSceneDataAPIResponse ()
			{
				USERID	= (int)						jsonData.GetValueOrDefault("USER_ID")
								,USTATUS	    = Create(jsonData.GetValueOrDefault("U_STATUS"), 	(U_STATUS)	null)
				,LUSERAVATAR	    = Create(jsonData.GetValueOrDefault("L_USER_AVATAR"), 	(List<L_USER_AVATAR>)	null).ToArray()
				,LUSERAVATARITEM	= Create(jsonData.GetValueOrDefault("L_USER_AVATAR_ITEM"), 	(List<L_USER_AVATAR_ITEM>)	null).ToArray()
				,LFRIEND		    = Create(jsonData.GetValueOrDefault("L_FRIEND"), 	(List<L_FRIEND>)	null).ToArray()
				,LMISSION	    = Create(jsonData.GetValueOrDefault("L_MISSION"), 	(List<L_MISSION>)	null).ToArray()
				,LREWARD	    = Create(jsonData.GetValueOrDefault("L_REWARD"), 	(List<L_REWARD>)	null).ToArray()
				,MEVENT		    = Create(jsonData.GetValueOrDefault("M_EVENT"), 	(List<M_EVENT>)	null).ToArray()
				,MEVENTQUEST	    = Create(jsonData.GetValueOrDefault("M_EVENT_QUEST"), 	(List<M_EVENT_QUEST>)	null).ToArray()
				,UEVENT		= Create(jsonData.GetValueOrDefault("U_EVENT"), 	(List<U_EVENT>)	null).ToArray()
				,UEVENTDETAIL	    = Create(jsonData.GetValueOrDefault("U_EVENT_DETAIL"), 	(List<U_EVENT_DETAIL>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		public static string ToJson(this DebugStageSelectAPIResponse item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Reads the debug stage response using the same single-U_QUEST and list-U_QUEST_DETAIL
		/// split as GetMasterTableAPIResponse.
		/// </summary>
		public static DebugStageSelectAPIResponse Create(this LitJson.JsonData jsonData, DebugStageSelectAPIResponse dummy)
		{
				
			if(jsonData == null || !jsonData.IsObject)
			{ return null; }
				
			return new DebugStageSelectAPIResponse ()
			{
								UQUEST	    = Create(jsonData.GetValueOrDefault("U_QUEST"), 	(U_QUEST)	null)
				,UQUESTDETAIL		    = Create(jsonData.GetValueOrDefault("U_QUEST_DETAIL"), 	(List<U_QUEST_DETAIL>)	null).ToArray()
				,LCARD	= Create(jsonData.GetValueOrDefault("L_CARD"), 	(List<L_CARD>)	null).ToArray()
				,UDECK	= Create(jsonData.GetValueOrDefault("U_DECK"), 	(List<U_DECK>)	null).ToArray()
				,RESULT	    = Create(jsonData.GetValueOrDefault("RESULT"), 	(RESULT)	null)
			};
			
		}
		/// <summary>
		/// A null transaction gives the text null. Any other value gives its ToString output.
		/// </summary>
		public static string ToJson(this APITRANSACTION item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Converts by round trip through text: the ToString output is parsed by
		/// JsonMapper.ToObject. That output must therefore be well-formed JSON.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this APITRANSACTION item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		/// <summary>
		/// Supplies each element's own ToJsonData as the converter to the generic
		/// ToJsonData&lt;T&gt;.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this IEnumerable<APITRANSACTION> list)
		{
			return ToJsonData<APITRANSACTION>(list, x => x.ToJsonData());
		}
		/// <summary>
		/// Unlike the response builders, this uses TryGetValue, so only keys present in the object
		/// are copied. Any absent key leaves that field as the APITRANSACTION constructor set it.
		/// </summary>
		public static APITRANSACTION Create(this LitJson.JsonData jsonData, APITRANSACTION dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			APITRANSACTION item = new APITRANSACTION();
			// One out variable is reused for every lookup. It is read only inside the branch whose
			// TryGetValue succeeded.
			LitJson.JsonData data;
			// Example: {"API":"x"} sets only API, and TRANSACTIONID and DODATE keep their initial
			// values. Each found value is converted with a string cast.
			if(jsonData.TryGetValue("TRANSACTIONID", out data))
			{ item.TRANSACTIONID = (string)data; }
			if(jsonData.TryGetValue("API", out data))
			{ item.API = (string)data; }
			if(jsonData.TryGetValue("DODATE", out data))
			{ item.DODATE = (string)data; }
			return item;
		}
		/// <summary>
		/// Accepts a JSON array or object. Null or any other kind of node gives null instead of an
		/// empty list.
		/// </summary>
		public static List<APITRANSACTION> Create(this LitJson.JsonData jsonData, List<APITRANSACTION> dummy)
		{
			// Because && binds tighter than ||, this means null, or neither an object nor an
			// array.
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<APITRANSACTION> list = new List<APITRANSACTION>();
			// Reads entries by position up to Count. A non-object entry such as a bare number adds
			// a null element and is not skipped. Example: [{"API":"a"}, 5] gives two elements, the
			// second null.
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((APITRANSACTION)null)); }
			return list;
		}
		/// <summary>
		/// Same null-to-text rule as the other ToJson helpers.
		/// </summary>
		public static string ToJson(this CNT_LIST item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Parses the ToString output back into a JsonData tree, so the two must agree on the JSON
		/// format.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this CNT_LIST item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		/// <summary>
		/// Delegates to the generic ToJsonData&lt;T&gt;, with the per-item ToJsonData as the
		/// element converter.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this IEnumerable<CNT_LIST> list)
		{
			return ToJsonData<CNT_LIST>(list, x => x.ToJsonData());
		}
		/// <summary>
		/// Copies ID and CNT only when present, each with an int cast.
		/// </summary>
		public static CNT_LIST Create(this LitJson.JsonData jsonData, CNT_LIST dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			CNT_LIST item = new CNT_LIST();
			LitJson.JsonData data;
			// Example: {"ID":3,"CNT":5} gives ID 3 and CNT 5. {"ID":3} sets ID 3 and leaves CNT at
			// its initial value.
			if(jsonData.TryGetValue("ID", out data))
			{ item.ID = (int)data; }
			if(jsonData.TryGetValue("CNT", out data))
			{ item.CNT = (int)data; }
			return item;
		}
		/// <summary>
		/// Same array-or-object rule as the APITRANSACTION list overload. Each entry is built with
		/// the CNT_LIST overload.
		/// </summary>
		public static List<CNT_LIST> Create(this LitJson.JsonData jsonData, List<CNT_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<CNT_LIST> list = new List<CNT_LIST>();
			// Entries that are not objects become null elements, so callers iterating the list
			// must allow for nulls.
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((CNT_LIST)null)); }
			return list;
		}
		public static string ToJson(this ID_LIST item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Text round trip through ToString and JsonMapper.ToObject, as for the other record types.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this ID_LIST item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		public static LitJson.JsonData ToJsonData(this IEnumerable<ID_LIST> list)
		{
			return ToJsonData<ID_LIST>(list, x => x.ToJsonData());
		}
		/// <summary>
		/// Copies the single ID key with an int cast when present. Otherwise the new item is
		/// returned with its initial ID.
		/// </summary>
		public static ID_LIST Create(this LitJson.JsonData jsonData, ID_LIST dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			ID_LIST item = new ID_LIST();
			LitJson.JsonData data;
			if(jsonData.TryGetValue("ID", out data))
			{ item.ID = (int)data; }
			return item;
		}
		/// <summary>
		/// Builds one ID_LIST per entry. An empty array gives an empty list, not null.
		/// </summary>
		public static List<ID_LIST> Create(this LitJson.JsonData jsonData, List<ID_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<ID_LIST> list = new List<ID_LIST>();
			// The count comes from the JsonData node itself, so an object's members are read in
			// the same indexed way as array elements.
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((ID_LIST)null)); }
			return list;
		}
		public static string ToJson(this INT_LIST item)
		{ return (item != null ? item.ToString() : "null"); }
		/// <summary>
		/// Converts by parsing the ToString output, like the other ToJsonData helpers.
		/// </summary>
		public static LitJson.JsonData ToJsonData(this INT_LIST item)
		{
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		public static LitJson.JsonData ToJsonData(this IEnumerable<INT_LIST> list)
		{
			return ToJsonData<INT_LIST>(list, x => x.ToJsonData());
		}
		/// <summary>
		/// Reads KEY, not ID, with an int cast. An object without KEY still produces an item.
		/// </summary>
		public static INT_LIST Create(this LitJson.JsonData jsonData, INT_LIST dummy)
		{
			if(jsonData == null || !jsonData.IsObject)
				return null;
			INT_LIST item = new INT_LIST();
			LitJson.JsonData data;
			if(jsonData.TryGetValue("KEY", out data))
			{ item.KEY = (int)data; }
			return item;
		}
		/// <summary>
		/// Same list rule as the other record types: null for null or a scalar node, and a possibly
		/// null-containing list otherwise.
		/// </summary>
		public static List<INT_LIST> Create(this LitJson.JsonData jsonData, List<INT_LIST> dummy)
		{
			if(jsonData == null || !jsonData.IsObject && !jsonData.IsArray)
				return null;
			List<INT_LIST> list = new List<INT_LIST>();
			// Each position is passed to the INT_LIST overload, which returns null for a
			// non-object entry.
			for(int i = 0; i < jsonData.Count; i++)
			{ list.Add(jsonData[i].Create((INT_LIST)null)); }
			return list;
		}
		/// <summary>
		/// Only serialization helpers appear for L_ASSET_BUNDLE_LIST. Null becomes the text null,
		/// and other values use ToString.
		/// </summary>
		public static string ToJson(this L_ASSET_BUNDLE_LIST item)
		{ return (item != null ? item.ToString() : "null"); }
		public static LitJson.JsonData ToJsonData(this L_ASSET_BUNDLE_LIST item)
		{
			// Depends on ToString producing JSON that JsonMapper.ToObject can parse.
			return LitJson.JsonMapper.ToObject(item.ToString());
		}
		public static LitJson.JsonData ToJsonData(this IEnumerable<L_ASSET_BUNDLE_LIST> list)
		{
			// Maps each bundle entry through its own ToJsonData using the generic ToJsonData<T>.
			return ToJsonData<L_ASSET_BUNDLE_LIST>(list, x => x.ToJsonData());
		}
	}
}
