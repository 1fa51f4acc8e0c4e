/*
 * Typed response models and request controllers for a set of web API calls covering event
 * exchange, raid and login or rookie bonuses, all built with LitJson. Each response class can be
 * read from a JSON string, a LitJson JsonData tree, or an object array whose first element is
 * already that response type; it can also be written back out as a JSON-style string through
 * ToString. Each controller hooks its success and error handlers, picks or creates a transaction
 * ID, builds its request parameters from WebApiController.Instance.uSTATUS, and records an
 * APITRANSACTION row locally. When a call succeeds, the controller copies the response into list
 * properties, and the exchange controller also writes the results into local storage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

namespace BrireFen.WebApi{
	/// <summary>
	/// Response of the event exchange list call, holding the exchange entries, their items and the
	/// shared RESULT block.
	/// </summary>
	public class GetEventExchangeListAPIResponse{
		public GetEventExchangeListAPIResponse(){
		}
		public L_EXCHANGE[] LEXCHANGE{get;set;}
		public L_EXCHANGE_ITEM[] LEXCHANGEITEM{get;set;}
		public RESULT RESULT{get;set;}
		/// <summary>
		/// Builds the JSON text by hand, pairing each underscored wire key with the property's own
		/// JSON; for example, two arrays and a result give
		/// {"L_EXCHANGE":…,"L_EXCHANGE_ITEM":…,"RESULT":…}, with the keys in a fixed order.
		/// </summary>
		public override string ToString() {
			string[] stringArray = new string[3];
			stringArray[0] = "\"L_EXCHANGE\":" + JsonExtensions.ToJson(LEXCHANGE);
			stringArray[1] = "\"L_EXCHANGE_ITEM\":" + JsonExtensions.ToJson(LEXCHANGEITEM);
			stringArray[2] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		/// <summary>
		/// Convenience entry point: parses raw JSON text into a JsonData tree with LitJson and
		/// hands it to the JsonData overload, so a malformed string fails inside JsonMapper before
		/// any mapping happens.
		/// </summary>
		public static GetEventExchangeListAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		/// <summary>
		/// The null argument is cast to this class only so the compiler knows which type
		/// JsonExtensions.Create should produce; no existing instance is passed in.
		/// </summary>
		public static GetEventExchangeListAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (GetEventExchangeListAPIResponse) null);
		}
		
		/// <summary>
		/// Builds a new instance from objectData[0], which must already be this response type; an
		/// empty array, a null element or another type throws before anything is returned. The
		/// arrays are copied as references, so the new object and the source share the same array
		/// instances.
		/// </summary>
		public static GetEventExchangeListAPIResponse Parse(object[] objectData){
			var objectVariable = new GetEventExchangeListAPIResponse();
			objectVariable.LEXCHANGE = ((GetEventExchangeListAPIResponse) objectData[0]).LEXCHANGE;
			objectVariable.LEXCHANGEITEM = ((GetEventExchangeListAPIResponse) objectData[0]).LEXCHANGEITEM;
			objectVariable.RESULT = ((GetEventExchangeListAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of the exchange execution call: the updated user status, the granted books, cards
	/// and avatar entries, the card and avatar item IDs to remove, and an error code with its
	/// message alongside RESULT.
	/// </summary>
	public class ExecExchangeAPIResponse{
		public ExecExchangeAPIResponse(){
		}
		public U_STATUS USTATUS{get;set;}
		public L_BOOK[] LBOOK{get;set;}
		public L_CARD[] LCARD{get;set;}
		public L_USER_AVATAR_BOOK[] LUSERAVATARBOOK{get;set;}
		public L_USER_AVATAR_ITEM[] LUSERAVATARITEM{get;set;}
		public L_USER_AVATAR_MATERIAL[] LUSERAVATARMATERIAL{get;set;}
		public DELETE_CARD_ID_LIST[] DELETECARDIDLIST{get;set;}
		public DELETE_AVATAR_ITEM_ID_LIST[] DELETEAVATARITEMIDLIST{get;set;}
		public int ISGIVEPRESENT{get;set;}
		public int ERRCODE{get;set;}
		public string ERRMSG{get;set;}
		public RESULT RESULT{get;set;}
		/// <summary>
		/// Writes all twelve properties in the order they are declared, and the key names must keep
		/// matching the server's underscored names such as IS_GIVE_PRESENT and ERR_CODE.
		/// </summary>
		public override string ToString() {
			string[] stringArray = new string[12];
			stringArray[0] = "\"U_STATUS\":" + JsonExtensions.ToJson(USTATUS);
			stringArray[1] = "\"L_BOOK\":" + JsonExtensions.ToJson(LBOOK);
			stringArray[2] = "\"L_CARD\":" + JsonExtensions.ToJson(LCARD);
			stringArray[3] = "\"L_USER_AVATAR_BOOK\":" + JsonExtensions.ToJson(LUSERAVATARBOOK);
			stringArray[4] = "\"L_USER_AVATAR_ITEM\":" + JsonExtensions.ToJson(LUSERAVATARITEM);
			stringArray[5] = "\"L_USER_AVATAR_MATERIAL\":" + JsonExtensions.ToJson(LUSERAVATARMATERIAL);
			stringArray[6] = "\"DELETE_CARD_ID_LIST\":" + JsonExtensions.ToJson(DELETECARDIDLIST);
			stringArray[7] = "\"DELETE_AVATAR_ITEM_ID_LIST\":" + JsonExtensions.ToJson(DELETEAVATARITEMIDLIST);
			stringArray[8] = "\"IS_GIVE_PRESENT\":" + JsonExtensions.ToJson(ISGIVEPRESENT);
			stringArray[9] = "\"ERR_CODE\":" + JsonExtensions.ToJson(ERRCODE);
			stringArray[10] = "\"ERR_MSG\":" + JsonExtensions.ToJson(ERRMSG);
			stringArray[11] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static ExecExchangeAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static ExecExchangeAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (ExecExchangeAPIResponse) null);
		}
		
		/// <summary>
		/// Same shallow copy as the other object-array overloads: each of the twelve properties is
		/// read from objectData[0] after the cast, and the arrays stay shared with the source.
		/// </summary>
		public static ExecExchangeAPIResponse Parse(object[] objectData){
			var objectVariable = new ExecExchangeAPIResponse();
			objectVariable.USTATUS = ((ExecExchangeAPIResponse) objectData[0]).USTATUS;
			objectVariable.LBOOK = ((ExecExchangeAPIResponse) objectData[0]).LBOOK;
			objectVariable.LCARD = ((ExecExchangeAPIResponse) objectData[0]).LCARD;
			objectVariable.LUSERAVATARBOOK = ((ExecExchangeAPIResponse) objectData[0]).LUSERAVATARBOOK;
			objectVariable.LUSERAVATARITEM = ((ExecExchangeAPIResponse) objectData[0]).LUSERAVATARITEM;
			objectVariable.LUSERAVATARMATERIAL = ((ExecExchangeAPIResponse) objectData[0]).LUSERAVATARMATERIAL;
			objectVariable.DELETECARDIDLIST = ((ExecExchangeAPIResponse) objectData[0]).DELETECARDIDLIST;
			objectVariable.DELETEAVATARITEMIDLIST = ((ExecExchangeAPIResponse) objectData[0]).DELETEAVATARITEMIDLIST;
			objectVariable.ISGIVEPRESENT = ((ExecExchangeAPIResponse) objectData[0]).ISGIVEPRESENT;
			objectVariable.ERRCODE = ((ExecExchangeAPIResponse) objectData[0]).ERRCODE;
			objectVariable.ERRMSG = ((ExecExchangeAPIResponse) objectData[0]).ERRMSG;
			objectVariable.RESULT = ((ExecExchangeAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of the raid start check: a single boolean flag plus RESULT, which ToString writes
	/// under the key IS_RAID.
	/// </summary>
	public class GetRaidStartAPIResponse{
		public GetRaidStartAPIResponse(){
		}
		public bool ISRAID{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[2];
			stringArray[0] = "\"IS_RAID\":" + JsonExtensions.ToJson(ISRAID);
			stringArray[1] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static GetRaidStartAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static GetRaidStartAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (GetRaidStartAPIResponse) null);
		}
		
		public static GetRaidStartAPIResponse Parse(object[] objectData){
			var objectVariable = new GetRaidStartAPIResponse();
			objectVariable.ISRAID = ((GetRaidStartAPIResponse) objectData[0]).ISRAID;
			objectVariable.RESULT = ((GetRaidStartAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of the raid status query: an integer STATUS plus RESULT.
	/// </summary>
	public class GetRaidStatusAPIResponse{
		public GetRaidStatusAPIResponse(){
		}
		public int STATUS{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[2];
			stringArray[0] = "\"STATUS\":" + JsonExtensions.ToJson(STATUS);
			stringArray[1] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static GetRaidStatusAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static GetRaidStatusAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (GetRaidStatusAPIResponse) null);
		}
		
		public static GetRaidStatusAPIResponse Parse(object[] objectData){
			var objectVariable = new GetRaidStatusAPIResponse();
			objectVariable.STATUS = ((GetRaidStatusAPIResponse) objectData[0]).STATUS;
			objectVariable.RESULT = ((GetRaidStatusAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of a raid attack: the raid friend list, one dialog object, the integer RAID_RESULT
	/// and RESULT.
	/// </summary>
	public class RaidAttackAPIResponse{
		public RaidAttackAPIResponse(){
		}
		public L_RAID_FRIEND[] LRAIDFRIEND{get;set;}
		public L_DIALOG LDIALOG{get;set;}
		public int RAIDRESULT{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[4];
			stringArray[0] = "\"L_RAID_FRIEND\":" + JsonExtensions.ToJson(LRAIDFRIEND);
			stringArray[1] = "\"L_DIALOG\":" + JsonExtensions.ToJson(LDIALOG);
			stringArray[2] = "\"RAID_RESULT\":" + JsonExtensions.ToJson(RAIDRESULT);
			stringArray[3] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static RaidAttackAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static RaidAttackAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (RaidAttackAPIResponse) null);
		}
		
		public static RaidAttackAPIResponse Parse(object[] objectData){
			var objectVariable = new RaidAttackAPIResponse();
			objectVariable.LRAIDFRIEND = ((RaidAttackAPIResponse) objectData[0]).LRAIDFRIEND;
			objectVariable.LDIALOG = ((RaidAttackAPIResponse) objectData[0]).LDIALOG;
			objectVariable.RAIDRESULT = ((RaidAttackAPIResponse) objectData[0]).RAIDRESULT;
			objectVariable.RESULT = ((RaidAttackAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of the raid friend list query; it has the same shape as the friend request response
	/// below, with a friend array, a dialog, a STATUS and RESULT.
	/// </summary>
	public class GetRaidFriendListAPIResponse{
		public GetRaidFriendListAPIResponse(){
		}
		public L_RAID_FRIEND[] LRAIDFRIEND{get;set;}
		public L_DIALOG LDIALOG{get;set;}
		public int STATUS{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[4];
			stringArray[0] = "\"L_RAID_FRIEND\":" + JsonExtensions.ToJson(LRAIDFRIEND);
			stringArray[1] = "\"L_DIALOG\":" + JsonExtensions.ToJson(LDIALOG);
			stringArray[2] = "\"STATUS\":" + JsonExtensions.ToJson(STATUS);
			stringArray[3] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static GetRaidFriendListAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static GetRaidFriendListAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (GetRaidFriendListAPIResponse) null);
		}
		
		public static GetRaidFriendListAPIResponse Parse(object[] objectData){
			var objectVariable = new GetRaidFriendListAPIResponse();
			objectVariable.LRAIDFRIEND = ((GetRaidFriendListAPIResponse) objectData[0]).LRAIDFRIEND;
			objectVariable.LDIALOG = ((GetRaidFriendListAPIResponse) objectData[0]).LDIALOG;
			objectVariable.STATUS = ((GetRaidFriendListAPIResponse) objectData[0]).STATUS;
			objectVariable.RESULT = ((GetRaidFriendListAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of a raid friend request, with the same four fields as the friend list response.
	/// </summary>
	public class RequestFriendForRaidAPIResponse{
		public RequestFriendForRaidAPIResponse(){
		}
		public L_RAID_FRIEND[] LRAIDFRIEND{get;set;}
		public L_DIALOG LDIALOG{get;set;}
		public int STATUS{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[4];
			stringArray[0] = "\"L_RAID_FRIEND\":" + JsonExtensions.ToJson(LRAIDFRIEND);
			stringArray[1] = "\"L_DIALOG\":" + JsonExtensions.ToJson(LDIALOG);
			stringArray[2] = "\"STATUS\":" + JsonExtensions.ToJson(STATUS);
			stringArray[3] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static RequestFriendForRaidAPIResponse Parse(string json){
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static RequestFriendForRaidAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (RequestFriendForRaidAPIResponse) null);
		}
		
		public static RequestFriendForRaidAPIResponse Parse(object[] objectData){
			var objectVariable = new RequestFriendForRaidAPIResponse();
			objectVariable.LRAIDFRIEND = ((RequestFriendForRaidAPIResponse) objectData[0]).LRAIDFRIEND;
			objectVariable.LDIALOG = ((RequestFriendForRaidAPIResponse) objectData[0]).LDIALOG;
			objectVariable.STATUS = ((RequestFriendForRaidAPIResponse) objectData[0]).STATUS;
			objectVariable.RESULT = ((RequestFriendForRaidAPIResponse) objectData[0]).RESULT;
			return objectVariable;
		}
	}
	/// <summary>
	/// Response of the login bonus check. Unlike the classes above, it has only the JsonData entry
	/// point, so callers holding raw text must run it through JsonMapper.ToObject first.
	/// </summary>
	public class CheckLoginBonusAPIResponse{
		public CheckLoginBonusAPIResponse(){
		}
		public L_LOGIN_BONUS[] LLOGINBONUS{get;set;}
		public L_ITEM_INFO[] LITEMINFO{get;set;}
		public int LOGINMONTH{get;set;}
		public int LOGINCOUNT{get;set;}
		public string BACKGROUND{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[6];
			stringArray[0] = "\"L_LOGIN_BONUS\":" + JsonExtensions.ToJson(LLOGINBONUS);
			stringArray[1] = "\"L_ITEM_INFO\":" + JsonExtensions.ToJson(LITEMINFO);
			stringArray[2] = "\"LOGIN_MONTH\":" + JsonExtensions.ToJson(LOGINMONTH);
			stringArray[3] = "\"LOGIN_COUNT\":" + JsonExtensions.ToJson(LOGINCOUNT);
			stringArray[4] = "\"BACKGROUND\":" + JsonExtensions.ToJson(BACKGROUND);
			stringArray[5] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static CheckLoginBonusAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (CheckLoginBonusAPIResponse) null);
		}
	}
	/// <summary>
	/// Response of the rookie bonus check; it is like the login bonus response but has no
	/// LOGIN_MONTH, and it too can only be parsed from JsonData.
	/// </summary>
	public class CheckRookieBonusAPIResponse{
		public CheckRookieBonusAPIResponse(){
		}
		public L_ROOKIE_BONUS[] LROOKIEBONUS{get;set;}
		public L_ITEM_INFO[] LITEMINFO{get;set;}
		public int LOGINCOUNT{get;set;}
		public string BACKGROUND{get;set;}
		public RESULT RESULT{get;set;}
		public override string ToString() {
			string[] stringArray = new string[5];
			stringArray[0] = "\"L_ROOKIE_BONUS\":" + JsonExtensions.ToJson(LROOKIEBONUS);
			stringArray[1] = "\"L_ITEM_INFO\":" + JsonExtensions.ToJson(LITEMINFO);
			stringArray[2] = "\"LOGIN_COUNT\":" + JsonExtensions.ToJson(LOGINCOUNT);
			stringArray[3] = "\"BACKGROUND\":" + JsonExtensions.ToJson(BACKGROUND);
			stringArray[4] = "\"RESULT\":" + JsonExtensions.ToJson(RESULT);
			return "{" + string.Join(",", stringArray) + "}";
		}
	
		public static CheckRookieBonusAPIResponse Parse(JsonData jsonData){
			return JsonExtensions.Create(jsonData, (CheckRookieBonusAPIResponse) null);
		}
	}
	/// <summary>
	/// Controller for the login bonus check; once a call succeeds, its properties hold the response
	/// as lists rather than arrays.
	/// </summary>
	public class CheckLoginBonusAPIController: ApiController<CheckLoginBonusAPIResponse>{
		/// <summary>
		/// Chains to the main constructor with a null transaction ID, which makes that constructor
		/// create a new one.
		/// </summary>
		public CheckLoginBonusAPIController():this(null)
		{
		}
		/// <summary>
		/// Setup order matters: TRANSACTIONID has to be settled before ApiParamaters and the local
		/// APITRANSACTION record are built, because both read it.
		/// </summary>
		public CheckLoginBonusAPIController(string transactionid)
		{
			try {
				// The overridden success and error methods are added to the base class events, so
				// they run when the base controller raises those events.
				OnSuccess += success;
				OnErrorEvent += error;
				
				ApiMethod = CheckLoginBonusAPI;
				TRANSACTIONID = transactionid;
				
				// A null or empty ID, for example from the parameterless constructor, is replaced
				// with a new one made from the current user's USERID and UUID; any other value is
				// kept, so the same ID can be passed again.
				if(string.IsNullOrEmpty(transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				// The parameter order is user ID, UUID, then transaction ID, all read at
				// construction time from the shared WebApiController user status.
				ApiParamaters = new object[]{WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID};
				
				// Stores the transaction ID, the API name string and a timestamp from CreateDate
				// in local data at construction time, before the request itself is sent.
				LocalDataController.SetData<APITRANSACTION> (new APITRANSACTION () {
					TRANSACTIONID = TRANSACTIONID,
					API = "CheckLoginBonusAPI",
					DODATE = CreateDate ()
				});
			} catch (Exception ex) {
				// Any exception during setup, for example if the shared user status is not yet
				// available, is logged and swallowed, so the constructor still returns an object
				// carrying whatever was assigned before the failure.
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}
		
		/// <summary>
		/// These properties are filled only by success; until then they are null, or zero for the
		/// integers.
		/// </summary>
		public List<L_LOGIN_BONUS> LLOGINBONUS{get;set;}
		public int LOGINMONTH{get;set;}
		public int LOGINCOUNT{get;set;}
		public List<L_ITEM_INFO> LITEMINFO{get;set;}
		public string BACKGROUND{get;set;}
		public RESULT RESULT{get;set;}
		
		/// <summary>
		/// The base handler runs first, and then each response array is copied into a new list.
		/// </summary>
		protected override void success (CheckLoginBonusAPIResponse message) {
			base.success(message);
			// A null array in the response becomes an empty list, so after success each list
			// property is non-null.
			LLOGINBONUS = new List<L_LOGIN_BONUS>();
			if(message.LLOGINBONUS != null) {
				LLOGINBONUS.AddRange(message.LLOGINBONUS);
			}
			LOGINMONTH = message.LOGINMONTH;
			LOGINCOUNT = message.LOGINCOUNT;
			LITEMINFO = new List<L_ITEM_INFO>();
			if(message.LITEMINFO != null) {
				LITEMINFO.AddRange(message.LITEMINFO);
			}
			BACKGROUND = message.BACKGROUND;
			RESULT = message.RESULT;
		}
		
		protected override void error(string errorType,string message,string targetScene) {
			base.error(errorType,message,targetScene);
		}
	}

	/// <summary>
	/// Controller for the rookie bonus check; it follows the same construction and success steps as
	/// the login bonus controller.
	/// </summary>
	public class CheckRookieBonusAPIController: ApiController<CheckRookieBonusAPIResponse>{
		public CheckRookieBonusAPIController():this(null)
		{
		}
		/// <summary>
		/// Same setup order as the login bonus controller: handlers, method, transaction ID,
		/// parameters, then the local transaction record.
		/// </summary>
		public CheckRookieBonusAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				
				ApiMethod = CheckRookieBonusAPI;
				TRANSACTIONID = transactionid;
				
				if(string.IsNullOrEmpty(transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				ApiParamaters = new object[]{WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID};
				
				LocalDataController.SetData<APITRANSACTION> (new APITRANSACTION () {
					TRANSACTIONID = TRANSACTIONID,
					API = "CheckRookieBonusAPI",
					DODATE = CreateDate ()
				});
			} catch (Exception ex) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}
		
		public List<L_ROOKIE_BONUS> LROOKIEBONUS{get;set;}
		public List<L_ITEM_INFO> LITEMINFO{get;set;}
		public int LOGINCOUNT{get;set;}
		public string BACKGROUND{get;set;}
		public RESULT RESULT{get;set;}
		
		/// <summary>
		/// Copies the rookie bonus and item arrays into new lists, turning a null array into an
		/// empty list, then copies the scalar fields and RESULT.
		/// </summary>
		protected override void success (CheckRookieBonusAPIResponse message) {
			base.success(message);
			LROOKIEBONUS = new List<L_ROOKIE_BONUS>();
			if(message.LROOKIEBONUS != null) {
				LROOKIEBONUS.AddRange(message.LROOKIEBONUS);
			}
			LITEMINFO = new List<L_ITEM_INFO>();
			if(message.LITEMINFO != null) {
				LITEMINFO.AddRange(message.LITEMINFO);
			}
			LOGINCOUNT = message.LOGINCOUNT;
			BACKGROUND = message.BACKGROUND;
			RESULT = message.RESULT;
		}
		
		protected override void error(string errorType,string message,string targetScene) {
			base.error(errorType,message,targetScene);
		}
	}

	/// <summary>
	/// Controller for executing one exchange. After a successful call, it also applies the granted
	/// and removed items to local storage.
	/// </summary>
	public class ExecExchangeAPIController: ApiController<ExecExchangeAPIResponse>{
		/// <summary>
		/// Chains with a null transaction ID, so a new ID is created and the given exchange ID is
		/// passed through.
		/// </summary>
		public ExecExchangeAPIController(int EXCHANGEID):this(null,EXCHANGEID)
		{
		}
		public ExecExchangeAPIController(string transactionid, int EXCHANGEID)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				
				ApiMethod = ExecExchangeAPI;
				TRANSACTIONID = transactionid;
				
				if(string.IsNullOrEmpty(transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				// The exchange ID is added as a fourth parameter after user ID, UUID and
				// transaction ID.
				ApiParamaters = new object[]{WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,EXCHANGEID};
				
				LocalDataController.SetData<APITRANSACTION> (new APITRANSACTION () {
					TRANSACTIONID = TRANSACTIONID,
					API = "ExecExchangeAPI",
					DODATE = CreateDate ()
				});
			} catch (Exception ex) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}
		
		public U_STATUS USTATUS{get;set;}
		public List<L_BOOK> LBOOK{get;set;}
		public List<L_CARD> LCARD{get;set;}
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK{get;set;}
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM{get;set;}
		public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL{get;set;}
		public List<DELETE_CARD_ID_LIST> DELETECARDIDLIST{get;set;}
		public List<DELETE_AVATAR_ITEM_ID_LIST> DELETEAVATARITEMIDLIST{get;set;}
		public int ISGIVEPRESENT{get;set;}
		public int ERRCODE{get;set;}
		public string ERRMSG{get;set;}
		public RESULT RESULT{get;set;}
		
		/// <summary>
		/// First copies the response into the properties, turning null arrays into empty lists, and
		/// then updates local storage only when the result is not maintenance and ERRCODE is zero.
		/// </summary>
		protected override void success (ExecExchangeAPIResponse message) {
			base.success(message);
			USTATUS = message.USTATUS;
			LBOOK = new List<L_BOOK>();
			if(message.LBOOK != null) {
				LBOOK.AddRange(message.LBOOK);
			}
			LCARD = new List<L_CARD>();
			if(message.LCARD != null) {
				LCARD.AddRange(message.LCARD);
			}
			LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
			if(message.LUSERAVATARBOOK != null) {
				LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
			}
			LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
			if(message.LUSERAVATARITEM != null) {
				LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
			}
			LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
			if(message.LUSERAVATARMATERIAL != null) {
				LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
			}
			DELETECARDIDLIST = new List<DELETE_CARD_ID_LIST>();
			if(message.DELETECARDIDLIST != null) {
				DELETECARDIDLIST.AddRange(message.DELETECARDIDLIST);
			}
			DELETEAVATARITEMIDLIST = new List<DELETE_AVATAR_ITEM_ID_LIST>();
			if(message.DELETEAVATARITEMIDLIST != null) {
				DELETEAVATARITEMIDLIST.AddRange(message.DELETEAVATARITEMIDLIST);
			}
			ISGIVEPRESENT = message.ISGIVEPRESENT;
			ERRCODE = message.ERRCODE;
			ERRMSG = message.ERRMSG;
			RESULT = message.RESULT;
			// For either maintenance result code, the method returns after the properties are
			// filled, so nothing is written to local storage.
			if(RESULT.CODE == (int)ApiResultType.MAINTENANCE  || RESULT.CODE == (int)ApiResultType.EMERGENCY_MAINTENANCE) {
				return ;
			}
			
			// A non-zero ERRCODE skips every local update; ERRCODE and ERRMSG are still left on
			// the properties for the caller to read.
			if(ERRCODE == 0){
				// One CardModel is created lazily and shared: if both books and cards arrive, the
				// model built for books is reused for cards, and if neither list has entries, none
				// is created.
				CardModel cardModel = null;
				if(USTATUS != null) {
					var userModel = new UserModel ();
					userModel.SetLocalUserStatus (USTATUS);
				}
				
				if(LBOOK != null && LBOOK.Count > 0){
					if(cardModel == null) {
						cardModel = new CardModel();
					}
					cardModel.RegistUserBookList(LBOOK);
				}
				
				if(LCARD != null && LCARD.Count > 0){
					if(cardModel == null) {
						cardModel = new CardModel();
					}
					cardModel.RegistUserCardList(LCARD);
				}
				
				// Avatar registration runs when either the avatar item list or the avatar book
				// list has entries, and both lists are passed even if one of them is empty.
				if((LUSERAVATARBOOK != null && LUSERAVATARBOOK.Count > 0) || (LUSERAVATARITEM != null && LUSERAVATARITEM.Count > 0)){
					var avatarItemModel = new AvatarItemModel();
					avatarItemModel.RegistAvatarItem (LUSERAVATARITEM,LUSERAVATARBOOK);
				}
				
				if(LUSERAVATARMATERIAL != null && LUSERAVATARMATERIAL.Count > 0){
					var avatarmaterialModel = new AvatarMaterialModel();
					avatarmaterialModel.RegistAvatarMaterial(LUSERAVATARMATERIAL);
				}
				// Collects the IDs to remove into an int array and filters local L_CARD data on
				// the ID column with it; for example, entries with IDs 5 and 9 produce ids = [5,
				// 9] in a single DeleteData call.
				if(DELETECARDIDLIST != null && DELETECARDIDLIST.Count > 0){
					int[] ids = new int[DELETECARDIDLIST.Count];
					for(int i=0;i<DELETECARDIDLIST.Count;i++) {
						ids[i]= DELETECARDIDLIST[i].ID;
					}
					var condition = new SqlCondition ();
					condition.Where("ID",ids);
					LocalDataController.DeleteData<L_CARD>(condition);
				}
				// Removes avatar items from local L_USER_AVATAR_ITEM data the same way, by
				// collecting their IDs into one array and filtering on ID.
				if(DELETEAVATARITEMIDLIST != null && DELETEAVATARITEMIDLIST.Count > 0){
					int[] ids = new int[DELETEAVATARITEMIDLIST.Count];
					for(int i=0;i<DELETEAVATARITEMIDLIST.Count;i++) {
						ids[i]= DELETEAVATARITEMIDLIST[i].ID;
					}
					var condition = new SqlCondition ();
					condition.Where("ID",ids);
					LocalDataController.DeleteData<L_USER_AVATAR_ITEM>(condition);
				}
			}
		}
		
		protected override void error(string errorType,string message,string targetScene) {
			base.error(errorType,message,targetScene);
		}
	}

	/// <summary>
	/// Controller for the event exchange list call; it only copies the results into properties and
	/// writes nothing else to local storage.
	/// </summary>
	public class GetEventExchangeListAPIController: ApiController<GetEventExchangeListAPIResponse>{
		public GetEventExchangeListAPIController():this(null)
		{
		}
		public GetEventExchangeListAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				
				ApiMethod = GetEventExchangeListAPI;
				TRANSACTIONID = transactionid;
				
				if(string.IsNullOrEmpty(transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				ApiParamaters = new object[]{WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID};
				
				LocalDataController.SetData<APITRANSACTION> (new APITRANSACTION () {
					TRANSACTIONID = TRANSACTIONID,
					API = "GetEventExchangeListAPI",
					DODATE = CreateDate ()
				});
			} catch (Exception ex) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}
		
		public List<L_EXCHANGE> LEXCHANGE{get;set;}
		public List<L_EXCHANGE_ITEM> LEXCHANGEITEM{get;set;}
		public RESULT RESULT{get;set;}
		
		/// <summary>
		/// Copies the exchange and exchange item arrays into new lists, turning a null array into
		/// an empty list, and then copies RESULT.
		/// </summary>
		protected override void success (GetEventExchangeListAPIResponse message) {
			base.success(message);
			LEXCHANGE = new List<L_EXCHANGE>();
			if(message.LEXCHANGE != null) {
				LEXCHANGE.AddRange(message.LEXCHANGE);
			}
			LEXCHANGEITEM = new List<L_EXCHANGE_ITEM>();
			if(message.LEXCHANGEITEM != null) {
				LEXCHANGEITEM.AddRange(message.LEXCHANGEITEM);
			}
			RESULT = message.RESULT;
		}
		
		protected override void error(string errorType,string message,string targetScene) {
			base.error(errorType,message,targetScene);
		}
	}

}
