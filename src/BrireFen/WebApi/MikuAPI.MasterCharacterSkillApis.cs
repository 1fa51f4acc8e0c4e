/*
 * Builds requests for a set of master-data endpoints as coroutine-style iterators and hands each
 * parsed reply to the caller's callback. An endpoint comes in up to three overloads. One unpacks
 * an object array by position, one takes only a success callback and passes null for the rest, and
 * a full one does the work. The full overload puts the user id, UUID, transaction id and any extra
 * fields into a dictionary, serializes it with UnityORM.Json, runs EncryptRJ256 on the text and
 * posts it to BaseUrl plus a fixed path through PostTextFromWww, re-yielding each step. Error text
 * from the post goes to the error handler with a TIMEOUT code; otherwise ParseResponse builds the
 * endpoint's response type.
 */
using EncryptDecrypt;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityORM;

namespace BrireFen.WebApi
{
	public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
	{
		/// <summary>
		/// Positional entry point: paramaters must hold the user id as an int at index 0, then the
		/// UUID and transaction id as strings. This method has no yield, so the casts run as soon
		/// as it is called. A boxed long, a null at index 0 or an array shorter than three
		/// therefore throws here, not later when the coroutine is driven.
		/// </summary>
		public IEnumerator GetMasterSkillGrowthAPI(Action<GetMasterSkillGrowthAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterSkillGrowthAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Short form with only a success callback. Passing null for error makes the full overload
		/// fall back to ErrorHandler. The null cancel and progress delegates are handed on to
		/// PostTextFromWww as they are.
		/// </summary>
		public IEnumerator GetMasterSkillGrowthAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillGrowthAPIResponse> success)
		{
			return GetMasterSkillGrowthAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Full request. Because this is an iterator, none of its body runs, not even the
		/// encryption, until the returned enumerator is first advanced, for example by a coroutine
		/// runner.
		/// </summary>
		public IEnumerator GetMasterSkillGrowthAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillGrowthAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/skill/GetMasterSkillGrowthAPI.php";
			// Keys are the field names sent to the server. They are fixed and distinct, so Add
			// cannot hit a duplicate key.
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			// The payload is serialized first and the whole JSON text is then replaced by its
			// encrypted form. The server receives only the output of EncryptRJ256.
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			// Both locals stay null until a callback handed to PostTextFromWww sets them. A
			// non-null errorText is the only failure signal checked below.
			string response = null;
			string errorText = null;

			// The two lambdas capture response and errorText, which is how the outcome gets out of
			// the nested iterator and back into this method.
			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			// Each step of the post is passed up to whoever drives this coroutine, so the waiting
			// follows that caller's pacing. The checks below run only after the inner sequence has
			// finished.
			foreach (var step in steps)
				yield return step;
			// The fallback is read here, after the network wait. The ErrorHandler value current at
			// that moment is the one used.
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Any non-null error text is reported with the code TIMEOUT, whatever its cause. A
				// debug build appends a newline, the full URL, the encrypted request text passed
				// through ToJson, and the error text. Other builds send DefaultErrorMessage alone,
				// and the third argument is always null.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				// Ends the coroutine so ParseResponse is never reached for a failed post.
				yield break;
			}

			// The method name labels this call for ParseResponse, and the parser lambda turns the
			// JSON data into the typed response. Success is wrapped in a lambda rather than passed
			// directly.
			this.ParseResponse (
				methodName: "GetMasterSkillGrowthAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterSkillGrowthAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Same positional layout as the skill growth request: int user id at index 0, then UUID
		/// and transaction id as strings. Casts run eagerly here too.
		/// </summary>
		public IEnumerator GetMasterSkillTargetAPI(Action<GetMasterSkillTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterSkillTargetAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Forwards with null error, cancel and progress. A failure then goes to ErrorHandler.
		/// </summary>
		public IEnumerator GetMasterSkillTargetAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillTargetAPIResponse> success)
		{
			return GetMasterSkillTargetAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Identical flow to the skill growth request; only the path and the response type differ.
		/// </summary>
		public IEnumerator GetMasterSkillTargetAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSkillTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The path is appended to BaseUrl, so BaseUrl must not end with a slash if doubled
			// slashes matter to the server.
			var path = "/skill/GetMasterSkillTargetAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Same TIMEOUT report as above; the debug detail names this endpoint's path.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			// The method name passed here must match this endpoint, or ParseResponse will label
			// its work with another request's name.
			this.ParseResponse (
				methodName: "GetMasterSkillTargetAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterSkillTargetAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the avatar item request: indexes 0 to 2 are user id, UUID and
		/// transaction id.
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI(Action<GetMasterAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterAvatarItemAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form; the remaining delegates are passed as null.
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemAPIResponse> success)
		{
			return GetMasterAvatarItemAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the avatar path with the same three fields and encryption as the other
		/// three-field requests.
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/avatar/GetMasterAvatarItemAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			// Response and error text again come back only through these captured lambdas.
			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Only DefaultErrorMessage reaches the handler in a non-debug build.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			this.ParseResponse (
				methodName: "GetMasterAvatarItemAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterAvatarItemAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the rank-up material item request, with the same three-value layout.
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterAvatarItemRankUpMaterialItemAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form; errors fall back to ErrorHandler.
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success)
		{
			return GetMasterAvatarItemRankUpMaterialItemAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Full request for the rank-up material item data. Like the others, it does nothing until
		/// its enumerator is advanced.
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/avatar/GetMasterAvatarItemRankUpMaterialItemAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Reports the failure and stops; no response object is built.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			// Reached only when no error text was set during the post.
			this.ParseResponse (
				methodName: "GetMasterAvatarItemRankUpMaterialItemAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterAvatarItemRankUpMaterialItemAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Six positional values, in this order: user id, U_ITEM_ID, M_AVATAR_ITEM_ID and rank as
		/// ints at indexes 0 to 3, then UUID at 4 and transaction id at 5. For example {5, 12, 300,
		/// 2, "u1", "t1"} sends USER_ID 5, U_ITEM_ID 12, M_AVATAR_ITEM_ID 300 and RANK 2. An array
		/// built for the three-value requests throws InvalidCastException here, because its string
		/// at index 1 cannot be cast to int.
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI(Action<RequireRankUpMaterialListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return RequireRankUpMaterialListAPI (
				uSERID: (int)paramaters [0],
				uITEMID: (int)paramaters [1],
				mAVATARITEMID: (int)paramaters [2],
				rANK: (int)paramaters [3],
				uUID: (string)paramaters [4],
				tRANSACTIONID: (string)paramaters [5],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form for the six-field request; argument order matches the full overload.
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI (int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, Action<RequireRankUpMaterialListAPIResponse> success)
		{
			return RequireRankUpMaterialListAPI (
				uSERID: uSERID,
				uITEMID: uITEMID,
				mAVATARITEMID: mAVATARITEMID,
				rANK: rANK,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// The only request here with extra fields. The item id, avatar item id and rank are sent
		/// alongside the usual user id, UUID and transaction id.
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI (int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, Action<RequireRankUpMaterialListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/avatar/RequireRankUpMaterialListAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			// The three extra fields are added between USER_ID and UUID, in parameter order.
			dic.Add ("U_ITEM_ID", uITEMID);
			dic.Add ("M_AVATAR_ITEM_ID", mAVATARITEMID);
			dic.Add ("RANK", rANK);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			// The larger dictionary is still encrypted as one JSON string, the same way as the
			// three-field requests.
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// The debug message contains the encrypted request text, not the plain item id or
				// rank values.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			// Parsing and callbacks follow the same pattern as the other endpoints.
			this.ParseResponse (
				methodName: "RequireRankUpMaterialListAPI",
				jsonText: response,
				parser: (jsonData) => RequireRankUpMaterialListAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the sound request: user id, UUID, transaction id.
		/// </summary>
		public IEnumerator GetMasterSoundAPI(Action<GetMasterSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterSoundAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form; cancel and progress delegates are null.
		/// </summary>
		public IEnumerator GetMasterSoundAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSoundAPIResponse> success)
		{
			return GetMasterSoundAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the sound path with the standard three fields.
		/// </summary>
		public IEnumerator GetMasterSoundAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/sound/GetMasterSoundAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			// Progress and cancel delegates are passed straight to PostTextFromWww.
			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Any post failure is surfaced as TIMEOUT.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			this.ParseResponse (
				methodName: "GetMasterSoundAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterSoundAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the tutorial navigation list request; same three-value layout.
		/// </summary>
		public IEnumerator GetMasterTutorialNaviListAPI(Action<GetMasterTutorialNaviListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterTutorialNaviListAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form; errors go to ErrorHandler.
		/// </summary>
		public IEnumerator GetMasterTutorialNaviListAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTutorialNaviListAPIResponse> success)
		{
			return GetMasterTutorialNaviListAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the tutorial path with the standard three fields.
		/// </summary>
		public IEnumerator GetMasterTutorialNaviListAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTutorialNaviListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/tutorial/GetMasterTutorialNaviListAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// The debug-only detail is chosen by Debug.isDebugBuild when the failure is
				// reported.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			// ParseResponse receives the raw response text captured from the post.
			this.ParseResponse (
				methodName: "GetMasterTutorialNaviListAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterTutorialNaviListAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the attribute request; casts fail at call time if types or length
		/// are wrong.
		/// </summary>
		public IEnumerator GetMasterAttributeAPI(Action<GetMasterAttributeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterAttributeAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form for the attribute request.
		/// </summary>
		public IEnumerator GetMasterAttributeAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAttributeAPIResponse> success)
		{
			return GetMasterAttributeAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the attribute path; the body matches the other three-field requests.
		/// </summary>
		public IEnumerator GetMasterAttributeAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterAttributeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/attribute/GetMasterAttributeAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// The handler gets the TIMEOUT code and a null third argument.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			this.ParseResponse (
				methodName: "GetMasterAttributeAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterAttributeAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the character request: user id, UUID, transaction id.
		/// </summary>
		public IEnumerator GetMasterCharacterAPI(Action<GetMasterCharacterAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterCharacterAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form for the character request.
		/// </summary>
		public IEnumerator GetMasterCharacterAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterCharacterAPIResponse> success)
		{
			return GetMasterCharacterAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the character path with the standard three fields.
		/// </summary>
		public IEnumerator GetMasterCharacterAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterCharacterAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/character/GetMasterCharacterAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Stops after reporting, so success is not invoked for this request.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			this.ParseResponse (
				methodName: "GetMasterCharacterAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterCharacterAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the target set request; same three-value layout.
		/// </summary>
		public IEnumerator GetMasterTargetSetAPI(Action<GetMasterTargetSetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterTargetSetAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form for the target set request.
		/// </summary>
		public IEnumerator GetMasterTargetSetAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetSetAPIResponse> success)
		{
			return GetMasterTargetSetAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
		/// <summary>
		/// Posts to the target path with the standard three fields.
		/// </summary>
		public IEnumerator GetMasterTargetSetAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetSetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/target/GetMasterTargetSetAPI.php";
			var dic = new Dictionary<string, object> ();
			dic.Add ("USER_ID", uSERID);
			dic.Add ("UUID", uUID);
			dic.Add ("TRANSACTIONID", tRANSACTIONID);

			var encryptorDecryptor = new EncryptDecrypt.EncryptDecrypt256 ();
			string args = UnityORM.Json.Serialize (dic);
			args = encryptorDecryptor.EncryptRJ256 (args);
			string response = null;
			string errorText = null;

			var steps = PostTextFromWww (BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => response = x, x => errorText = x);
			foreach (var step in steps)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			// if the internet connection is unavailable...
			if (errorText != null) {
				// Same failure report as the other endpoints, with this path in the debug detail.
				error ("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : ""), null);
				yield break;
			}

			// Builds the target set response from the parsed JSON and passes it to success through
			// ParseResponse.
			this.ParseResponse (
				methodName: "GetMasterTargetSetAPI",
				jsonText: response,
				parser: (jsonData) => GetMasterTargetSetAPIResponse.Parse (jsonData),
				success: (x) => success (x),
				error: error
			);
		}
		/// <summary>
		/// Positional form for the target request: an int user id at index 0, then UUID and
		/// transaction id strings. It forwards them, with all delegates, to the full overload.
		/// </summary>
		public IEnumerator GetMasterTargetAPI(Action<GetMasterTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			return GetMasterTargetAPI (
				uSERID: (int)paramaters [0],
				uUID: (string)paramaters [1],
				tRANSACTIONID: (string)paramaters [2],
				success: success,
				error: error,
				throwIfCancelRequested: throwIfCancelRequested,
				reportProgress: reportProgress
			);
		}
		/// <summary>
		/// Success-only form for the target request. It passes null for error, cancel and progress,
		/// so failures fall back to ErrorHandler.
		/// </summary>
		public IEnumerator GetMasterTargetAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetAPIResponse> success)
		{
			return GetMasterTargetAPI (
				uSERID: uSERID,
				uUID: uUID,
				tRANSACTIONID: tRANSACTIONID,
				success: success,
				error: null,
				throwIfCancelRequested: null,
				reportProgress: null
			);
		}
	}
}
