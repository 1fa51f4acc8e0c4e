/*
 * Wraps a set of mission, invitation, campaign, tutorial and user server calls as Unity-style
 * coroutines on the partial MikuAPI class. Each full overload builds a dictionary of request
 * fields, serializes it with UnityORM.Json, passes the text through EncryptRJ256, and POSTs it to
 * BaseUrl plus a fixed path via PostTextFromWww. The body yields every step of that enumeration so
 * a caller's coroutine runner drives the request, and two closures capture either the response
 * text or an error text. After the request, a failure goes to the error handler, and otherwise the
 * raw response is handed to ParseResponse with the endpoint name and the response type's Parse
 * method. The params-array and short overloads only unpack or default arguments and forward to the
 * full overload, so all network behaviour lives in the full overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityORM;
using UnityEngine;

namespace BrireFen.WebApi
{
	public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
	{
		/// <summary>
		/// Requests the mission list, sending LAST_MISSION_ID and LAST_UPDATE_DATE with the user
		/// fields; the caller must run the returned enumerator to completion for either callback to
		/// fire, since nothing happens until it is iterated.
		/// </summary>
		public IEnumerator GetMissionListAPI(int uSERID, string uUID, string tRANSACTIONID, int lASTMISSIONID, string lASTUPDATEDATE, Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						// The path is appended to BaseUrl with plain string concatenation, so it
						// starts with a slash and BaseUrl is expected not to end with one.
						string path = "/mission/GetMissionListAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			// The dictionary keys are the wire field names; each Add uses a distinct constant, so
			// Dictionary.Add never meets a duplicate key here.
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("LAST_MISSION_ID", lASTMISSIONID);
			dic.Add("LAST_UPDATE_DATE", lASTUPDATEDATE);
			
			// A new EncryptDecrypt256 instance is made per call, so no encryptor state is shared
			// between concurrent requests.
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			// The JSON text is built first and only the EncryptRJ256 output is sent, so the plain
			// JSON never reaches PostTextFromWww.
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			// Re-yielding each item lets the caller's runner wait on whatever PostTextFromWww
			// yields; when the loop ends, exactly what the callbacks assigned is left in
			// responseJson or errorText, and both stay null if neither callback ran.
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			// The default handler is chosen after the request, so both the timeout branch and
			// ParseResponse below receive a non-null handler whenever ErrorHandler is set.
			if (error == null) error = ErrorHandler;
			// Any error text is reported with the code "TIMEOUT", whatever its cause. In a debug
			// build the message also carries the full URL, the ToJson form of the encrypted
			// payload and the error text, for example DefaultErrorMessage + "\n" + BaseUrl +
			// "/mission/GetMissionListAPI.php " + payload + "\n" + error; release builds get only
			// DefaultErrorMessage. yield break then keeps success from being called.
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			// The endpoint name and a Parse delegate let one generic ParseResponse serve every
			// call; error is forwarded so parse failures reach the same handler as transport
			// failures.
			this.ParseResponse<GetMissionListAPIResponse>("GetMissionListAPI", responseJson, (jsonData_) => GetMissionListAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Untyped entry point taking positional arguments: paramaters must hold at least four
		/// items in the order user id, UUID, transaction id, mission id.
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI( Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			// Casts unbox strictly, so each int slot must hold a boxed int; a boxed long throws
			// InvalidCastException, and a shorter array throws IndexOutOfRangeException before any
			// request is built.
			return ReceiveMissionRewardAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Convenience overload with no error handler, cancel hook or progress reporter.
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, Action<ReceiveMissionRewardAPIResponse> success)
		{
			// The explicit casts on the nulls make the compiler pick the full overload rather than
			// the params-array one.
			return ReceiveMissionRewardAPI(uSERID, uUID, tRANSACTIONID, mISSIONID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Claims a mission reward; the request carries the mission id alongside the user fields.
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/mission/ReceiveMissionRewardAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// MISSION_ID is the only request field beyond the shared user id, UUID and transaction
			// id.
			dic.Add("MISSION_ID", mISSIONID);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<ReceiveMissionRewardAPIResponse>("ReceiveMissionRewardAPI", responseJson, (jsonData_) => ReceiveMissionRewardAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Needs six positional items: user id, UUID, transaction id, mission id, mission type,
		/// platform type.
		/// </summary>
		public IEnumerator ClearMissionAPI( Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			// Example: {42, "u", "t", 7, 1, 2} maps to USER_ID 42, MISSION_ID 7, MISSION_TYPE 1
			// and PLATFORM_TYPE 2; any slot holding another type throws before the request starts.
			return ClearMissionAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(int)paramaters[4],(int)paramaters[5],success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Forwards with null error, cancel and progress arguments, so failures fall back to
		/// ErrorHandler.
		/// </summary>
		public IEnumerator ClearMissionAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, Action<ClearMissionAPIResponse> success)
		{
			return ClearMissionAPI(uSERID, uUID, tRANSACTIONID, mISSIONID, mISSIONTYPE, pLATFORMTYPE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Reports a mission as cleared, sending mission id, mission type and platform type.
		/// </summary>
		public IEnumerator ClearMissionAPI(int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/mission/ClearMissionAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("MISSION_ID", mISSIONID);
			// MISSION_TYPE and PLATFORM_TYPE are sent as ints exactly as given, with no range
			// check in this method.
			dic.Add("MISSION_TYPE", mISSIONTYPE);
			dic.Add("PLATFORM_TYPE", pLATFORMTYPE);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<ClearMissionAPIResponse>("ClearMissionAPI", responseJson, (jsonData_) => ClearMissionAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form for accepting an invite: the fourth slot is the invite code and must be
		/// a string (or null), since a reference cast of another type throws InvalidCastException.
		/// </summary>
		public IEnumerator AcceptInvitationAPI( Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			return AcceptInvitationAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator AcceptInvitationAPI(int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, Action<AcceptInvitationAPIResponse> success)
		{
			return AcceptInvitationAPI(uSERID, uUID, tRANSACTIONID, iNVITECODE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Sends an invite code to the /invite path; the code string goes into the JSON unchanged.
		/// </summary>
		public IEnumerator AcceptInvitationAPI(int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/invite/AcceptInvitationAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// A null invite code is still added, leaving how it serializes to UnityORM.Json.
			dic.Add("INVITE_CODE", iNVITECODE);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<AcceptInvitationAPIResponse>("AcceptInvitationAPI", responseJson, (jsonData_) => AcceptInvitationAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form for campaign rewards; slot three is the serial code string.
		/// </summary>
		public IEnumerator ReceiveCampaignRewardAPI( Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			return ReceiveCampaignRewardAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator ReceiveCampaignRewardAPI(int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, Action<ReceiveCampaignRewardAPIResponse> success)
		{
			return ReceiveCampaignRewardAPI(uSERID, uUID, tRANSACTIONID, sERIALCODE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Redeems a serial code through the /special path, using the same encrypt, post and parse
		/// sequence as the other calls.
		/// </summary>
		public IEnumerator ReceiveCampaignRewardAPI(int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/special/ReceiveCampaignRewardAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("SERIAL_CODE", sERIALCODE);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<ReceiveCampaignRewardAPIResponse>("ReceiveCampaignRewardAPI", responseJson, (jsonData_) => ReceiveCampaignRewardAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form whose fourth slot must be a List&lt;U_TUTORIAL&gt;; an array or other
		/// collection type fails the cast.
		/// </summary>
		public IEnumerator ChangeUserTutorialAPI( Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			// The list is passed by reference, so changes the caller makes before serialization
			// runs, which happens inside the full overload before the first yield, would be what
			// gets sent.
			return ChangeUserTutorialAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_TUTORIAL>)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator ChangeUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<ChangeUserTutorialAPIResponse> success)
		{
			return ChangeUserTutorialAPI(uSERID, uUID, tRANSACTIONID, uTUTORIAL, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Sends the whole tutorial list in one field to ChangeUserTutorialAPI.php.
		/// </summary>
		public IEnumerator ChangeUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/tutorial/ChangeUserTutorialAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The list is stored as an object and its shape on the wire depends on how
			// UnityORM.Json serializes U_TUTORIAL items.
			dic.Add("U_TUTORIAL", uTUTORIAL);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<ChangeUserTutorialAPIResponse>("ChangeUserTutorialAPI", responseJson, (jsonData_) => ChangeUserTutorialAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form with the same layout as ChangeUserTutorialAPI.
		/// </summary>
		public IEnumerator SetUserTutorialAPI( Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			return SetUserTutorialAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<U_TUTORIAL>)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator SetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<SetUserTutorialAPIResponse> success)
		{
			return SetUserTutorialAPI(uSERID, uUID, tRANSACTIONID, uTUTORIAL, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Builds the same payload as ChangeUserTutorialAPI; only the path and response type
		/// differ.
		/// </summary>
		public IEnumerator SetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/tutorial/SetUserTutorialAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("U_TUTORIAL", uTUTORIAL);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<SetUserTutorialAPIResponse>("SetUserTutorialAPI", responseJson, (jsonData_) => SetUserTutorialAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form needing only three items, since this call sends no payload beyond the
		/// user fields.
		/// </summary>
		public IEnumerator GetUserTutorialAPI( Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			// Extra items beyond index two are ignored.
			return GetUserTutorialAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator GetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserTutorialAPIResponse> success)
		{
			return GetUserTutorialAPI(uSERID, uUID, tRANSACTIONID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Fetches the user's tutorial state; the request body holds just the three shared fields.
		/// </summary>
		public IEnumerator GetUserTutorialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/tutorial/GetUserTutorialAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			// With no further fields, the encrypted body differs between calls only by these three
			// values.
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<GetUserTutorialAPIResponse>("GetUserTutorialAPI", responseJson, (jsonData_) => GetUserTutorialAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form whose fourth slot is the new user name string.
		/// </summary>
		public IEnumerator SetUserNameAPI( Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			return SetUserNameAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator SetUserNameAPI(int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, Action<SetUserNameAPIResponse> success)
		{
			return SetUserNameAPI(uSERID, uUID, tRANSACTIONID, uSERNAME, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Sends a new user name to the /user path; the string is not trimmed or length-checked
		/// before sending.
		/// </summary>
		public IEnumerator SetUserNameAPI(int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/user/SetUserNameAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("USER_NAME", uSERNAME);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<SetUserNameAPIResponse>("SetUserNameAPI", responseJson, (jsonData_) => SetUserNameAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form whose fourth slot is an int count.
		/// </summary>
		public IEnumerator RecoveryUserStaminaAPI( Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			return RecoveryUserStaminaAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],success, error, throwIfCancelRequested, reportProgress);
		}

		public IEnumerator RecoveryUserStaminaAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<RecoveryUserStaminaAPIResponse> success)
		{
			return RecoveryUserStaminaAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

		/// <summary>
		/// Recovers stamina, sending the count in STONE_CNT.
		/// </summary>
		public IEnumerator RecoveryUserStaminaAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null)
		{
						string path = "/user/RecoveryUserStaminaAPI.php";
			
			// Json
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The count is sent as given; zero or negative values are not rejected here.
			dic.Add("STONE_CNT", sTONECNT);
			
			var encrypt256 = new EncryptDecrypt.EncryptDecrypt256();
			string json = UnityORM.Json.Serialize(dic);
			string jsonData  = encrypt256.EncryptRJ256(json);
			
			// Request to Url
			string responseJson = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, jsonData, throwIfCancelRequested, reportProgress, (x)=>responseJson = x, (x)=>errorText = x) ) { yield return x; }
			if (error == null) error = ErrorHandler;
			if (errorText != null) { error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonData.ToJson() + "\n" + errorText : string.Empty), null); yield break; }
			this.ParseResponse<RecoveryUserStaminaAPIResponse>("RecoveryUserStaminaAPI", responseJson, (jsonData_) => RecoveryUserStaminaAPIResponse.Parse(jsonData_), (x) => success(x), error);
		}

		/// <summary>
		/// Positional form needing five items: user id, UUID, transaction id, app version string,
		/// platform type int.
		/// </summary>
		public IEnumerator StartAppAPI( Action<StartAppAPIResponse> success, RpcoderErrorHandler error = null, Action throwIfCancelRequested = null, Action<float> reportProgress = null, params object[] paramaters)
		{
			// The app version is cast to string and the platform type to int; a mismatched slot
			// throws before any request is built.
			return StartAppAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],(int)paramaters[4],success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// Convenience overload that passes null handlers and hooks to the full StartAppAPI
		/// overload, so failures fall back to ErrorHandler.
		/// </summary>
		public IEnumerator StartAppAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<StartAppAPIResponse> success)
		{
			return StartAppAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
		}

	}
}
