/*
 * Adds five login bonus and exchange endpoints to MikuAPI. Each public method builds a parameter
 * dictionary from the positional params and returns PostApi's iterator for the caller to run as a
 * coroutine. PostApi serialises the dictionary to JSON, encrypts it and posts it through
 * PostTextFromWww, yielding each step. It then reports a transport error or hands the reply text
 * to ParseResponse. The callers' argument order is fixed: user ID (int), UUID (string),
 * transaction ID (string), and then any endpoint-specific values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BrireFen.WebApi {
	public partial class MikuAPI {
		/// <summary>
		/// CheckLoginBonusAPIを呼ぶ (USER_ID, UUID, TRANSACTIONID)
		/// </summary>
		public IEnumerator CheckLoginBonusAPI(Action<CheckLoginBonusAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// UserParameters runs eagerly because this method is not an iterator, so a bad
			// argument throws at call time. PostApi's body runs only when the returned enumerator
			// is stepped.
			return PostApi("CheckLoginBonusAPI", "/login/CheckLoginBonusAPI.php", UserParameters(paramaters), success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// CheckRookieBonusAPIを呼ぶ (USER_ID, UUID, TRANSACTIONID)
		/// </summary>
		public IEnumerator CheckRookieBonusAPI(Action<CheckRookieBonusAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			return PostApi("CheckRookieBonusAPI", "/login/CheckRookieBonusAPI.php", UserParameters(paramaters), success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// ExecExchangeAPIを呼ぶ (USER_ID, UUID, TRANSACTIONID, EXCHANGE_ID)
		/// </summary>
		public IEnumerator ExecExchangeAPI(Action<ExecExchangeAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			var dic = UserParameters(paramaters);
			// EXCHANGE_ID is the fourth positional argument. With only three arguments the index
			// throws, and the unboxing cast needs a boxed int, so a long or a string throws
			// InvalidCastException.
			dic.Add("EXCHANGE_ID", (int)paramaters[3]);
			return PostApi("ExecExchangeAPI", "/exchange/ExecExchangeAPI.php", dic, success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetEventExchangeListAPIを呼ぶ (USER_ID, UUID, TRANSACTIONID)
		/// </summary>
		public IEnumerator GetEventExchangeListAPI(Action<GetEventExchangeListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			return PostApi("GetEventExchangeListAPI", "/exchange/GetEventExchangeListAPI.php", UserParameters(paramaters), success, error, throwIfCancelRequested, reportProgress);
		}

		/// <summary>
		/// GetExchangeListAPIを呼ぶ (USER_ID, UUID, TRANSACTIONID)
		/// </summary>
		public IEnumerator GetExchangeListAPI(Action<GetEventExchangeListAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Uses the event list's response type, so both exchange lists are parsed by the same
			// reader.
			return PostApi("GetExchangeListAPI", "/exchange/GetExchangeListAPI.php", UserParameters(paramaters), success, error, throwIfCancelRequested, reportProgress);
		}

		private Dictionary<string, object> UserParameters(object[] paramaters) {
			var dic = new Dictionary<string, object>();
			// These are unboxing casts and need exact types: a boxed long for USER_ID or a null
			// UUID with a non-string TRANSACTIONID throws. Fewer than three arguments throws
			// IndexOutOfRangeException.
			dic.Add("USER_ID", (int)paramaters[0]);
			dic.Add("UUID", (string)paramaters[1]);
			dic.Add("TRANSACTIONID", (string)paramaters[2]);
			return dic;
		}

		/// <summary>
		/// Posts the encrypted fields and maps the reply the same way as the other APIs.
		/// </summary>
		private IEnumerator PostApi<T>(string name, string path, Dictionary<string, object> dic, Action<T> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress) {
			// The JSON text is encrypted before sending. The encrypted args value is also what the
			// debug error message prints.
			var args = new EncryptDecrypt.EncryptDecrypt256().EncryptRJ256(UnityORM.Json.Serialize(dic));
			string response = null;
			string errorText = null;
			// Passes on every yield from PostTextFromWww so the caller's coroutine drives the
			// request. The two lambdas store either the reply text or the error text for the
			// checks below.
			foreach (var item in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x)) {
				yield return item;
			}
			// A null handler falls back to the class's ErrorHandler, so later code can call error
			// without a null check.
			if (error == null) {
				error = ErrorHandler;
			}
			if (errorText != null) {
				// Every transport error is reported as "TIMEOUT". Only debug builds append the
				// URL, the encrypted args and the raw error text to the default message.
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			// Runs only after a transport success. Parsing the reply and choosing between success
			// and error is left to ParseResponse.
			ParseResponse<T>(name, response, null, success, error);
		}
	}
}
