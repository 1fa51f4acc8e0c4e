/*
 * Client coroutines for the payment, log, text, setting, skill and management endpoints; each one
 * sends a single encrypted POST and passes the parsed reply to a callback. Every endpoint except
 * PayPrepareAPI has three entry points: a params-array form that unboxes positional arguments, a
 * short form that passes null for error handling, cancellation and progress, and a full form that
 * does the work. The full form packs its arguments into a string-keyed dictionary, serializes it
 * with UnityORM.Json, encrypts the JSON with a fresh EncryptDecrypt256, and steps PostTextFromWww
 * by re-yielding its items. If the transfer reports an error, the handler gets a TIMEOUT code and
 * parsing is skipped; otherwise the raw text goes to ParseResponse with the endpoint name and a
 * parser for its response type. The methods keep no state of their own and only read BaseUrl,
 * ErrorHandler and DefaultErrorMessage from the rest of the class.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine;

namespace BrireFen.WebApi
{
	public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
	{
		/// <summary>
		/// Because the body contains yield, none of it runs until the returned enumerator is first
		/// advanced, for example by a coroutine runner. Argument packing and encryption happen on
		/// that first MoveNext, not at call time.
		/// </summary>
		public IEnumerator PayPrepareAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, System.Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/payment/PayPrepareAPI.php";
			// The keys are distinct literals, so Dictionary.Add cannot throw on a duplicate; the
			// int user id stays an int in the payload rather than becoming text.
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("PRODUCT_ID", pRODUCTID);
			// A new encryptor is created on every call, so concurrent requests share no cipher
			// object.
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			// Only the encrypted string is posted; the plain JSON is discarded after this line.
			s = ed256.EncryptRJ256(s);
			// Both locals start null and are filled only by the callbacks below, which is how the
			// result leaves PostTextFromWww. A null errorText after the loop is read as success.
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			// Each item from the transfer is passed straight up, so the caller's coroutine waits
			// on the same steps. The text and errorText checks below are valid only after this
			// loop ends.
			foreach (var item in w) {
				yield return item;
			}
			// The fallback is chosen after the request, so a caller that passed null still gets
			// ErrorHandler for both the transfer failure and any parse failure.
			if (error == null) {
				error = ErrorHandler;
			}
			if (errorText != null) {
				// Any transfer error is reported as TIMEOUT with a null third argument. In a
				// release build the message is just DefaultErrorMessage; in a debug build it
				// becomes DefaultErrorMessage, a newline, BaseUrl plus
				// "/payment/PayPrepareAPI.php", a space, the encrypted body run through
				// JsonExtensions.ToJson, a newline and errorText.
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				// Stops the coroutine so ParseResponse is never reached after a failed transfer.
				yield break;
			}
			
			// The first argument names the endpoint, and the lambda chooses the response type.
			// success is wrapped rather than passed directly, so it is dereferenced only when
			// ParseResponse invokes the wrapper.
			ParseResponse(
				"PayPrepareAPI",
				text,
				jsonData => PayPrepareAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Not an iterator, so the casts run immediately at call time, before any coroutine starts.
		/// The array needs at least nine elements. Slots 0 and 4 must hold a boxed int exactly (a
		/// boxed long or short throws InvalidCastException), and slots 1–3 and 5–8 are strings,
		/// where null casts without error.
		/// </summary>
		public IEnumerator PayBuyingAPI(System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			PayBuyingAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (string)paramaters[3]
				, (int)paramaters[4]
				, (string)paramaters[5]
				, (string)paramaters[6]
				, (string)paramaters[7]
				, (string)paramaters[8]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		/// <summary>
		/// Passes null for error, cancellation and progress; the null error is swapped for
		/// ErrorHandler inside the full form after the request.
		/// </summary>
		public IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success)
		{
			return
			PayBuyingAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, iOSRECEIPT, aNDROIDSIGNEDDATA, aNDROIDSIGNATURE, success, null, null, null);
		}

		/// <summary>
		/// Same request pipeline as PayPrepareAPI, with the payment id and the store receipt fields
		/// added to the body.
		/// </summary>
		public IEnumerator PayBuyingAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/payment/PayBuyingAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("PRODUCT_ID", pRODUCTID);
			// PAYMENT_ID is the only int besides USER_ID in this payload.
			dic.Add("PAYMENT_ID", pAYMENTID);
			dic.Add("RECEIPT_ID", rECEIPTID);
			// The iOS and Android receipt keys are always added, whatever the platform; how a null
			// value is written is left to UnityORM.Json.
			dic.Add("IOS_RECEIPT", iOSRECEIPT);
			dic.Add("ANDROID_SIGNED_DATA", aNDROIDSIGNEDDATA);
			dic.Add("ANDROID_SIGNATURE", aNDROIDSIGNATURE);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			// The URL is BaseUrl with "/payment/PayBuyingAPI.php" appended by plain concatenation,
			// so BaseUrl must not end in a slash to avoid a doubled one.
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			// The request is complete only once this loop has drained the enumerator.
			foreach (var item in w) {
				yield return item;
			}
			// Runs after the transfer, so the ErrorHandler fallback covers this call whether or
			// not the caller supplied a handler.
			if (error == null) {
				error = ErrorHandler;
			}
			// The debug-only suffix carries this endpoint's path and the encrypted body; release
			// builds show only DefaultErrorMessage.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			// Reached only when errorText is still null; text is forwarded as received, even if
			// null.
			ParseResponse(
				"PayBuyingAPI",
				text,
				jsonData => PayBuyingAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Seven positional values are needed. Slots 0, 4 and 6 (user id, payment id, pay) unbox as
		/// int; slots 1, 2, 3 and 5 cast to string.
		/// </summary>
		public IEnumerator PayCompleteAPI(System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			PayCompleteAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (string)paramaters[3]
				, (int)paramaters[4]
				, (string)paramaters[5]
				, (int)paramaters[6]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		/// <summary>
		/// Convenience overload with no error, cancellation or progress callbacks.
		/// </summary>
		public IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success)
		{
			return
			PayCompleteAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, pAY, success, null, null, null);
		}

		/// <summary>
		/// Builds a seven-key body and follows the same post, error and parse sequence as the other
		/// full overloads.
		/// </summary>
		public IEnumerator PayCompleteAPI(int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/payment/PayCompleteAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("PRODUCT_ID", pRODUCTID);
			dic.Add("PAYMENT_ID", pAYMENTID);
			dic.Add("RECEIPT_ID", rECEIPTID);
			// PAY is sent as an int, alongside the same identifiers that PayBuyingAPI sends.
			dic.Add("PAY", pAY);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			// The fallback to ErrorHandler happens here, after the request, in this method too.
			if (error == null) {
				error = ErrorHandler;
			}
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			// Parses into PayCompleteAPIResponse only when the transfer produced no error text.
			ParseResponse(
				"PayCompleteAPI",
				text,
				jsonData => PayCompleteAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Five positional values are needed: slot 0 is a boxed int, and slots 1–4 are strings for
		/// uuid, transaction id, API and message.
		/// </summary>
		public IEnumerator LogAPI(System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			LogAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (string)paramaters[3]
				, (string)paramaters[4]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		/// <summary>
		/// Nulls for error, cancellation and progress are handled as in the other short overloads.
		/// </summary>
		public IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success)
		{
			return
			LogAPI(uSERID, uUID, tRANSACTIONID, aPI, mESSAGE, success, null, null, null);
		}

		public IEnumerator LogAPI(int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// The only endpoint here under "/log/"; its body still carries USER_ID, UUID and
			// TRANSACTIONID like the others.
			var path = "/log/LogAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The API name and MESSAGE text are sent as given, with no length or null check before
			// encryption.
			dic.Add("API", aPI);
			dic.Add("MESSAGE", mESSAGE);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// Even a log request reports a failed transfer through the error handler with the
			// TIMEOUT code.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			ParseResponse(
				"LogAPI",
				text,
				jsonData => LogAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Four positional values are needed, with ints at slots 0 (user id) and 3 (platform type).
		/// </summary>
		public IEnumerator GetMasterPaymentAPI(System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterPaymentAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (int)paramaters[3]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		/// <summary>
		/// The platform type passes straight through to the full overload.
		/// </summary>
		public IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success)
		{
			return
			GetMasterPaymentAPI(uSERID, uUID, tRANSACTIONID, pLATFORMTYPE, success, null, null, null);
		}

		public IEnumerator GetMasterPaymentAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/payment/GetMasterPaymentAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The key is PLATFORM_TYPE here, while GetMasterSettingAPI sends its platform under
			// PLATFORM; each endpoint gets its own literal.
			dic.Add("PLATFORM_TYPE", pLATFORMTYPE);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// On failure the coroutine ends here, and success is never invoked.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			// The endpoint name passed here matches the method name, as in every call in this
			// class.
			ParseResponse(
				"GetMasterPaymentAPI",
				text,
				jsonData => GetMasterPaymentAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Three positional values are needed: an int user id, then the uuid and transaction id
		/// strings.
		/// </summary>
		public IEnumerator GetMasterTextAPI(System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterTextAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success)
		{
			return
			GetMasterTextAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetMasterTextAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Carries only the three identifying keys shared by every request.
			var path = "/text/GetMasterTextAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			// ErrorHandler replaces a null handler here, after the request has run.
			if (error == null) {
				error = ErrorHandler;
			}
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			ParseResponse(
				"GetMasterTextAPI",
				text,
				jsonData => GetMasterTextAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Four positional values are needed, with ints at slots 0 and 3.
		/// </summary>
		public IEnumerator GetMasterSettingAPI(System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterSettingAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (int)paramaters[3]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success)
		{
			return
			GetMasterSettingAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, success, null, null, null);
		}

		public IEnumerator GetMasterSettingAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			var path = "/setting/GetMasterSettingAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The platform value is sent under the key PLATFORM.
			dic.Add("PLATFORM", pLATFORM);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// Uses the same TIMEOUT report and early exit as the other endpoints.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			ParseResponse(
				"GetMasterSettingAPI",
				text,
				jsonData => GetMasterSettingAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Three positional values are needed: an int, then two strings.
		/// </summary>
		public IEnumerator GetMasterManagementAPI(System.Action<GetMasterManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterManagementAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetMasterManagementAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterManagementAPIResponse> success)
		{
			return
			GetMasterManagementAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetMasterManagementAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// This path sits directly under BaseUrl with no subdirectory, unlike the other
			// endpoints.
			var path = "/GetMasterManagementAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// Transfer failure ends the coroutine before any response parsing.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			ParseResponse(
				"GetMasterManagementAPI",
				text,
				jsonData => GetMasterManagementAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Three positional values are needed: an int user id, then the uuid and transaction id
		/// strings.
		/// </summary>
		public IEnumerator GetUserManagementAPI(System.Action<GetUserManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetUserManagementAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetUserManagementAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserManagementAPIResponse> success)
		{
			return
			GetUserManagementAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetUserManagementAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// A user-management request posted under "/setting/", sending only the three common
			// identifiers.
			var path = "/setting/GetUserManagementAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			// Parses into GetUserManagementAPIResponse after a transfer that set no error text.
			ParseResponse(
				"GetUserManagementAPI",
				text,
				jsonData => GetUserManagementAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Three positional values are needed, in the same layout as the other identifier-only
		/// endpoints.
		/// </summary>
		public IEnumerator GetMasterSkillAPI(System.Action<GetMasterSkillAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterSkillAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetMasterSkillAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillAPIResponse> success)
		{
			return
			GetMasterSkillAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetMasterSkillAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Posts to "/skill/"; the body matches GetMasterSkillDetailAPI and differs only in the
			// path and response type.
			var path = "/skill/GetMasterSkillAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// Same TIMEOUT report and early exit as the other endpoints.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			ParseResponse(
				"GetMasterSkillAPI",
				text,
				jsonData => GetMasterSkillAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}

		/// <summary>
		/// Three positional values are needed: an int, then two strings.
		/// </summary>
		public IEnumerator GetMasterSkillDetailAPI(System.Action<GetMasterSkillDetailAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return
			GetMasterSkillDetailAPI(
				(int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, success
				, error
				, throwIfCancelRequested
				, reportProgress
			);
		}

		public IEnumerator GetMasterSkillDetailAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillDetailAPIResponse> success)
		{
			return
			GetMasterSkillDetailAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetMasterSkillDetailAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillDetailAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// Shares the "/skill/" folder and the three-key body with GetMasterSkillAPI.
			var path = "/skill/GetMasterSkillDetailAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			string s = UnityORM.Json.Serialize(dic);
			s = ed256.EncryptRJ256(s);
			string text = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path,
				s,
				throwIfCancelRequested,
				reportProgress,
				x => { text = x; },
				errorX => { errorText = errorX; });
			foreach (var item in w) {
				yield return item;
			}
			if (error == null) {
				error = ErrorHandler;
			}
			// Any non-null error text from the transfer stops the coroutine here.
			if (errorText != null) {
				error(
					"TIMEOUT",
					DefaultErrorMessage +
					(Debug.isDebugBuild
						? "\n" + BaseUrl + path + " " + JsonExtensions.ToJson(s) + "\n" + errorText
						: string.Empty),
					null
				);
				yield break;
			}
			
			// The last endpoint here; its parser lambda produces GetMasterSkillDetailAPIResponse.
			ParseResponse(
				"GetMasterSkillDetailAPI",
				text,
				jsonData => GetMasterSkillDetailAPIResponse.Parse(jsonData),
				x => { success(x); },
				error);
		}
	}
}
