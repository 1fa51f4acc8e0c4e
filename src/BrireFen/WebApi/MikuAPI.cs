/*
 * Client for a set of server endpoints, each exposed as an iterator that a coroutine runner can
 * drive. For each endpoint, a positional object[] overload casts its arguments and a short
 * overload fills in null callbacks. Both forward to a full overload that packs named fields into a
 * dictionary, serializes and encrypts it, posts it to BaseUrl plus a fixed path through
 * PostTextFromWww, and re-yields that call's items. When the transfer ends, a transport error goes
 * to the caller's handler or to the shared ErrorHandler; otherwise the raw text goes to
 * ParseResponse with a typed parser and the success callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BrireFen.WebApi {
	public partial class MikuAPI : MikuAPIInterface, IResponseRaiser {
		/// <summary>
		/// BaseUrl is joined to each endpoint path by plain concatenation. Every path starts with a
		/// slash, so a base ending in a slash would produce a doubled slash.
		/// </summary>
		public MikuAPI(string baseUrl) {
			BaseUrl = baseUrl;
			// Starting empty means the message passed to the error handler on a transport failure
			// is empty in non-debug builds until a caller sets it.
			DefaultErrorMessage = string.Empty;
			// These importers are registered on LitJson's static JsonMapper, so they affect every
			// LitJson import in the process, and they are registered again each time an instance
			// is built. With this one, a JSON integer 0 read into a double? becomes null, and any
			// other integer, such as 3, becomes 3.0.
			LitJson.JsonMapper.RegisterImporter<int, double?>(x => x == 0 ? (double?)null : x);
			// A plain widening for non-nullable double members, so integer JSON fills them. Here 0
			// stays 0.0, unlike the nullable case above.
			LitJson.JsonMapper.RegisterImporter<int, double>(x => x);
			// The same zero-to-null rule for int? members: 0 becomes null and 7 stays 7. A genuine
			// zero therefore cannot be told apart from an absent value in such fields.
			LitJson.JsonMapper.RegisterImporter<int, int?>(x => x == 0 ? (int?)null : x);
		}

		/// <summary>
		/// BaseUrl
		/// </summary>
		public string BaseUrl { set; get; }

		/// <summary>
		/// ロガー
		/// </summary>
		public Action<string> Logger { set; get; }

		/// <summary>
		/// ログする
		/// </summary>
		/// <param name="log">ログ</param>
		private void Log(string log) {
			// Logging is optional: with no Logger set, messages are dropped without error.
			if (Logger != null) {
				Logger(log);
			}
		}

		/// <summary>
		/// Per-instance pairs managed by AddCommonParameter and RemoveCommonParameter. Keys are
		/// unique, so adding an existing key replaces its value.
		/// </summary>
		private Dictionary<string, string> commonParameterList = new Dictionary<string, string>();

		/// <summary>
		/// Fired only through the explicit IResponseRaiser implementation below, so code must hold
		/// this object as IResponseRaiser to raise it.
		/// </summary>
		public event Action<LitJson.JsonData> Responded;

		void IResponseRaiser.RaiseResponded(LitJson.JsonData jsonData) {
			// Copying the delegate to a local keeps the null check and the invocation on the same
			// snapshot, so an unsubscribe in between cannot lead to invoking null.
			var handler = Responded;
			if (handler != null) handler(jsonData);
		}

		/// <summary>
		/// カスタムバリデータ
		/// </summary>
		public Func<string, string> CustomValidator { set; get; }

		/// <summary>
		/// バリデート
		/// </summary>
		/// <param name="source">対象</param>
		/// <returns>バリデート結果</returns>
		private string Validate(string source) {
			// When a validator is set, its return value replaces the source entirely. Otherwise
			// the source comes back unchanged.
			var customValidator = CustomValidator;
			if (customValidator != null) {
				return CustomValidator(source);
			}
		
			return source;
		}

		public void AddCommonParameter(string key, string value) {
			// Indexer assignment adds a new key or overwrites an existing one. A null key throws
			// ArgumentNullException.
			commonParameterList[key] = value;
		}

		public string RemoveCommonParameter(string key) {
			// An absent key yields an empty string, so a caller cannot tell a missing key from one
			// whose stored value was empty.
			var result = string.Empty;
			
			if (commonParameterList.ContainsKey(key)) {
				// The value is read before removal so it can be returned.
				result = commonParameterList[key];
				commonParameterList.Remove(key);
			}
			
			return result;
		}

		/// <summary>
		/// デフォルトエラーメッセージ
		/// </summary>
		public string DefaultErrorMessage { set; get; }

		/// <summary>
		/// エラーハンドラ
		/// </summary>
		public RpcoderErrorHandler ErrorHandler { set; get; }

		/// <summary>
		/// クエリ区切り文字を付加する
		/// </summary>
		/// <param name="source">対象</param>
		/// <returns>区切り文字を付加した文字列</returns>
		private string AddQueryDelimiter(string source) {
			// Only the empty string counts as "no query yet": "" becomes "?", and "?a=1" becomes
			// "?a=1&". A null source takes the else branch and becomes "&", because concatenation
			// treats null as empty.
			if (source == string.Empty) {
				source += "?";
			}
			else {
				source += "&";
			}
			return source;
		}

		/// <summary>
		/// GetDomainServerAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetDomainServerAPI(Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Values are unpacked by position and must follow the full overload's parameter order.
			// Index 0 must be a boxed int exactly, since a boxed long or a null fails to unbox.
			// This overload is not an iterator, so cast failures throw at call time, not when the
			// iterator is run.
			return GetDomainServerAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(string)paramaters[3],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// GetDomainServerAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success) {
			// Error, cancel and progress are passed as null. A null error handler is later
			// replaced by ErrorHandler.
			return GetDomainServerAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, success, null, null, null);
		}

		/// <summary>
		/// GetDomainServerAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// Because the full overload contains yield, none of its body runs until the returned
			// enumerator is first advanced; BaseUrl is read at that point.
			string path = "/GetDomainServerAPI.php";
			var dic = new Dictionary<string, object>();
			// The dictionary keys are the field names sent to the server and differ in form from
			// the parameter names.
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("APP_VERSION", aPPVERSION);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			// The dictionary is serialized to JSON text, then encrypted. The encrypted string, not
			// the JSON, is what is posted and what appears in debug error text.
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			// Both locals are captured by the callbacks below and stay null until PostTextFromWww
			// assigns one of them while it is being enumerated.
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			// Re-yielding every item lets the outer runner wait on whatever PostTextFromWww
			// yields. Response and errorText are only meaningful after this loop finishes.
			foreach (var item in w) {
				yield return item;
			}

			// The fallback is chosen after the transfer, so the ErrorHandler value at completion
			// time is the one used.
			if (error == null) {
				error = ErrorHandler;
			}
			
			// Any non-null errorText is reported with the code "TIMEOUT", whatever its cause.
			// Debug builds append the URL, the encrypted payload and the raw error text. The yield
			// break keeps parsing and success from running.
			if (errorText != null) {
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			// The endpoint name, raw text, a parser building the typed response, the success
			// callback and the resolved error handler are all handed over, and ParseResponse
			// decides which callback runs.
			this.ParseResponse(
				"GetDomainServerAPI",
				response,
				jsonData => GetDomainServerAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// GetMasterAssetBundleAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetMasterAssetBundleAPI(Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Five positional values are expected. Indices 3 and 4 become PLATFORM and
			// DOWNLOAD_TYPE and must be boxed ints.
			return GetMasterAssetBundleAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(int)paramaters[3],
				(int)paramaters[4],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// GetMasterAssetBundleAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success) {
			// Null callbacks are forwarded, so failures go to ErrorHandler.
			return GetMasterAssetBundleAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, dOWNLOADTYPE, success, null, null, null);
		}

		/// <summary>
		/// GetMasterAssetBundleAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// The request carries the common identity fields plus the two integers sent as
			// PLATFORM and DOWNLOAD_TYPE.
			string path = "/GetMasterAssetBundleAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("PLATFORM", pLATFORM);
			dic.Add("DOWNLOAD_TYPE", dOWNLOADTYPE);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			// The same post-then-wait sequence as the other endpoints, with this endpoint's path
			// and payload.
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			// A transport failure reports "TIMEOUT" and stops before any asset response is parsed.
			if (errorText != null) {
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"GetMasterAssetBundleAPI",
				response,
				jsonData => GetMasterAssetBundleAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// GetUserInfoAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetUserInfoAPI(Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Only three positional values are read. Extra array entries are ignored and fewer
			// than three throw IndexOutOfRangeException.
			return GetUserInfoAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// GetUserInfoAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success) {
			return GetUserInfoAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		/// <summary>
		/// GetUserInfoAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// The path sits under /user/, unlike the root-level endpoints above.
			string path = "/user/GetUserInfoAPI.php";
			var dic = new Dictionary<string, object>();
			// This request sends only the three identity fields shared by every endpoint here.
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"GetUserInfoAPI",
				response,
				jsonData => GetUserInfoAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// ClearUserQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ClearUserQuestAPI(Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Seventeen positional values are read. Indices 3 to 11 must be boxed ints, and a null
			// there throws when unboxed. Indices 12 to 16 must be exactly the listed List types or
			// null; an int[] in place of List<int> fails the cast.
			return ClearUserQuestAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(int)paramaters[3],
				(int)paramaters[4],
				(int)paramaters[5],
				(int)paramaters[6],
				(int)paramaters[7],
				(int)paramaters[8],
				(int)paramaters[9],
				(int)paramaters[10],
				(int)paramaters[11],
				(List<int>)paramaters[12],
				(List<int>)paramaters[13],
				(List<int>)paramaters[14],
				(List<L_TEMP_TREASURE>)paramaters[15],
				(List<U_TUTORIAL>)paramaters[16],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// ClearUserQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success) {
			// All seventeen values are passed through unchanged, with null error, cancel and
			// progress callbacks.
			return ClearUserQuestAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, lTEMPTREASURE, uTUTORIAL, success, null, null, null);
		}

		/// <summary>
		/// ClearUserQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// The path sits under /quest/, shared with ClearUserEventQuestAPI.
			string path = "/quest/ClearUserQuestAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("AREA_ID", aREAID);
			dic.Add("STAGE_ID", sTAGEID);
			dic.Add("QUEST_ID", qUESTID);
			dic.Add("EXP", eXP);
			dic.Add("GP", gP);
			dic.Add("NOTE_COUNT", nOTECOUNT);
			dic.Add("TREASURE_COUNT", tREASURECOUNT);
			dic.Add("MIKU_COIN_COUNT", mIKUCOINCOUNT);
			dic.Add("FRIEND_ID", fRIENDID);
			dic.Add("CARD_ID_LIST", cARDIDLIST);
			dic.Add("AVATAR_ID_LIST", aVATARIDLIST);
			dic.Add("MATERIAL_ID_LIST", mATERIALIDLIST);
			dic.Add("L_TEMP_TREASURE", lTEMPTREASURE);
			dic.Add("U_TUTORIAL", uTUTORIAL);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				// When debug output is added, the whole encrypted payload, including every list,
				// is included in the message.
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"ClearUserQuestAPI",
				response,
				jsonData => ClearUserQuestAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// ClearUserEventQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ClearUserEventQuestAPI(Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// There are eighteen positional values here. Compared with ClearUserQuestAPI, index 15
			// is the CONTINUE_COUNT int and the two typed lists move to 16 and 17, so an argument
			// array built for that endpoint fails to cast here.
			return ClearUserEventQuestAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(int)paramaters[3],
				(int)paramaters[4],
				(int)paramaters[5],
				(int)paramaters[6],
				(int)paramaters[7],
				(int)paramaters[8],
				(int)paramaters[9],
				(int)paramaters[10],
				(int)paramaters[11],
				(List<int>)paramaters[12],
				(List<int>)paramaters[13],
				(List<int>)paramaters[14],
				(int)paramaters[15],
				(List<L_TEMP_TREASURE>)paramaters[16],
				(List<U_TUTORIAL>)paramaters[17],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// ClearUserEventQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success) {
			// The order matches the full overload exactly, with cONTINUECOUNT between the material
			// list and the treasure list.
			return ClearUserEventQuestAPI(uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, cONTINUECOUNT, lTEMPTREASURE, uTUTORIAL, success, null, null, null);
		}

		/// <summary>
		/// ClearUserEventQuestAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			string path = "/quest/ClearUserEventQuestAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// Event, event-quest and sub IDs replace the area, stage and quest IDs used by
			// ClearUserQuestAPI; the other fields match that endpoint.
			dic.Add("EVENT_ID", eVENTID);
			dic.Add("EVENT_QUEST_ID", eVENTQUESTID);
			dic.Add("EVENT_QUEST_SUB_ID", eVENTQUESTSUBID);
			dic.Add("EXP", eXP);
			dic.Add("GP", gP);
			dic.Add("NOTE_COUNT", nOTECOUNT);
			dic.Add("TREASURE_COUNT", tREASURECOUNT);
			dic.Add("MIKU_COIN_COUNT", mIKUCOINCOUNT);
			dic.Add("FRIEND_ID", fRIENDID);
			dic.Add("CARD_ID_LIST", cARDIDLIST);
			dic.Add("AVATAR_ID_LIST", aVATARIDLIST);
			dic.Add("MATERIAL_ID_LIST", mATERIALIDLIST);
			// CONTINUE_COUNT is the one field this endpoint sends that ClearUserQuestAPI does not.
			dic.Add("CONTINUE_COUNT", cONTINUECOUNT);
			dic.Add("L_TEMP_TREASURE", lTEMPTREASURE);
			dic.Add("U_TUTORIAL", uTUTORIAL);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"ClearUserEventQuestAPI",
				response,
				jsonData => ClearUserEventQuestAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// CreateUserAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator CreateUserAPI(Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Index 4 is sent as PLATFORM_TYPE, while index 3 is the version string sent as
			// APP_VERSION.
			return CreateUserAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(string)paramaters[3],
				(int)paramaters[4],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// CreateUserAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success) {
			return CreateUserAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, null, null, null);
		}

		/// <summary>
		/// CreateUserAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// The path sits under /user/, like GetUserInfoAPI, but this request also sends the app
			// version and platform type.
			string path = "/user/CreateUserAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("APP_VERSION", aPPVERSION);
			dic.Add("PLATFORM_TYPE", pLATFORMTYPE);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				// The failure text uses this endpoint's path, so debug output identifies which
				// request failed.
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"CreateUserAPI",
				response,
				jsonData => CreateUserAPIResponse.Parse(jsonData),
				x => {
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// ChangeDeckAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ChangeDeckAPI(Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Index 3 is sent as MAIN_DECK_ID and must be a boxed int.
			return ChangeDeckAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(int)paramaters[3],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// ChangeDeckAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success) {
			return ChangeDeckAPI(uSERID, uUID, tRANSACTIONID, mAINDECKID, success, null, null, null);
		}

		/// <summary>
		/// ChangeDeckAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested , Action<float> reportProgress ) {
			// The path sits under /deck/, and this request sends only the identity fields and one
			// deck ID.
			string path = "/deck/ChangeDeckAPI.php";
			var dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			dic.Add("MAIN_DECK_ID", mAINDECKID);
			EncryptDecrypt.EncryptDecrypt256 ed256 = new EncryptDecrypt.EncryptDecrypt256();
			var args = UnityORM.Json.Serialize(dic);
			args = ed256.EncryptRJ256(args);
			
			string response = null;
			string errorText = null;
			var w = PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => response = x, x => errorText = x);
			foreach (var item in w) {
				yield return item;
			}

			if (error == null) {
				error = ErrorHandler;
			}
			
			if (errorText != null) {
				error("TIMEOUT", DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			
			this.ParseResponse(
				"ChangeDeckAPI",
				response,
				jsonData => ChangeDeckAPIResponse.Parse(jsonData),
				x => {
					// The success callback is called through a wrapper lambda and receives the
					// parsed ChangeDeckAPIResponse.
					success(x);
				},
				error
			);
		}

		/// <summary>
		/// SetUserDeckAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		/// <param name='error'>失敗コールバック</param>
		/// <param name='throwIfCancelRequested'>キャンセル判定コールバック</param>
		/// <param name='reportProgress'>進捗コールバック</param>
		public IEnumerator SetUserDeckAPI(Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters) {
			// Nine positional values are read. Indices 3 to 5 are the "before" deck ID, order and
			// card ID, and indices 6 to 8 are the matching "after" values, all boxed ints.
			return SetUserDeckAPI(
				(int)paramaters[0],
				(string)paramaters[1],
				(string)paramaters[2],
				(int)paramaters[3],
				(int)paramaters[4],
				(int)paramaters[5],
				(int)paramaters[6],
				(int)paramaters[7],
				(int)paramaters[8],
				success, error, throwIfCancelRequested, reportProgress
			);
		}

		/// <summary>
		/// SetUserDeckAPIを呼ぶ
		/// </summary>
		/// <param name='success'>成功コールバック</param>
		public IEnumerator SetUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success) {
			// The before and after values keep their order, with null error, cancel and progress
			// callbacks appended.
			return SetUserDeckAPI(uSERID, uUID, tRANSACTIONID, bEFOREDECKID, bEFOREDECKORDER, bEFOREUCARDID, aFTERDECKID, aFTERDECKORDER, aFTERUCARDID, success, null, null, null);
		}
	}
}
