/*
 * Sends game-server requests for selling, mixing and limit-breaking cards, for publishing,
 * confirming and starting a user transfer, and for the event schedule and quest preparation and
 * start. Each endpoint has a full overload that gathers its arguments into a keyed dictionary,
 * serializes it to JSON and encrypts it. It then posts the result through PostTextFromWww and
 * hands each value that call yields back to whatever drives the coroutine. When the post finishes,
 * the method reports an error through the error delegate or passes the reply to ParseResponse with
 * that endpoint's parser. The shorter overloads only reshape arguments and forward to the full
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BrireFen.WebApi
{
	public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
	{
		/// <summary>
		/// Forwards with no error handler, cancel check or progress reporter. The full overload
		/// then falls back to ErrorHandler for errors and passes the two other nulls straight to
		/// PostTextFromWww. Unlike the other endpoints here, selling has no params-array adapter.
		/// </summary>
		public IEnumerator SellCardAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, System.Action<SellCardAPIResponse> success)
		{
			return SellCardAPI(uSERID, uUID, tRANSACTIONID, cARDIDLIST, success, null, null, null);
		}

		/// <summary>
		/// Because this is an iterator, none of its body runs when it is called. Building and
		/// encrypting the request starts on the first MoveNext, and the outcome callbacks run only
		/// after the last one.
		/// </summary>
		public IEnumerator SellCardAPI(int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, System.Action<SellCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			string path;

			Dictionary<string, object> dic;

			EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

			string postData;
			// Both start as null and are set only by the callbacks passed to PostTextFromWww.
			// After enumeration, a non-null errorText is what marks the request as failed, and
			// result is read only when errorText is still null.
			string result = null;
			string errorText = null;

			path = "/card/SellCardAPI.php";
			// Each endpoint adds a fixed set of distinct literal keys to a new dictionary, so Add
			// can't throw for a duplicate key. The key names are what the server receives, so
			// renaming one changes the wire format.
			dic = new Dictionary<string, object>();
			dic.Add("USER_ID", uSERID);
			dic.Add("UUID", uUID);
			dic.Add("TRANSACTIONID", tRANSACTIONID);
			// The list is stored as given and serialized as a JSON value inside the same object as
			// the scalar fields.
			dic.Add("CARD_ID_LIST", cARDIDLIST);
			encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
			// The order matters: the dictionary is serialized first and the encryption step works
			// on that JSON text, so the encrypted string is what gets posted.
			postData = UnityORM.Json.Serialize(dic);
			postData = encryptDecrypt.EncryptRJ256(postData);
			// The two delegates capture result and errorText, so PostTextFromWww reports the reply
			// or the failure by writing these locals rather than by returning a value. Both the
			// cancel check and the progress callback are passed through unchanged, including when
			// they are null.
			IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
			{
				result = x;
			}, delegate (string x)
			{
				errorText = x;
			});
			// Steps the request by hand and yields each object it produces unchanged, so whatever
			// runs this coroutine waits on exactly what PostTextFromWww yields. If MoveNext
			// throws, for example from the cancel check, the code after the loop never runs, and
			// neither error nor success is called here.
			var stuff = request.GetEnumerator();
			while (stuff.MoveNext())
			{
				var obj = stuff.Current;
				yield return obj;
			}

			// The fallback is chosen after the request finishes, so it uses whatever ErrorHandler
			// holds at completion, not at the time of the call.
			if (error == null)
			{
				error = ErrorHandler;
            }
            // Any text passed to the error callback, whatever its cause, is reported here under
            // the single code "TIMEOUT". The reply is not parsed in this case.
            if (errorText != null)
            {
                // In release builds the message is just DefaultErrorMessage. In debug builds it
                // gains a newline, then the full URL and the encrypted body run through
                // JsonExtensions.ToJson, then another newline and the raw error text. The third
                // argument is always null.
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                // The endpoint name, the raw reply, a parser for this response type, a wrapper
                // around success, and the error handler all go to ParseResponse. Whether success
                // or error is finally called is decided there.
                this.ParseResponse("SellCardAPI", result, (jsonData) => SellCardAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
		}

		/// <summary>
		/// Adapter for callers that hold the arguments as an object array in the full overload's
		/// order: user id, UUID, transaction id, mix card id, card id list. Each element is unboxed
		/// or cast directly. A missing element throws IndexOutOfRangeException, and a value of the
		/// wrong boxed type throws InvalidCastException; a boxed long in slot 0 fails the int
		/// unboxing even though the number would fit.
		/// </summary>
		public IEnumerator MixUserCardAPI(System.Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
		{
			return MixUserCardAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (List<int>)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
		}

        /// <summary>
        /// Forwards with null error, cancel and progress delegates, so errors go to ErrorHandler.
        /// </summary>
        public IEnumerator MixUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<MixUserCardAPIResponse> success)
        {
            return MixUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null);
        }

        public IEnumerator MixUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;
            string result = null;
            string errorText = null;

            // The payload has the same five fields as the limit-break request and differs only in
            // this path and in the response type it is parsed into.
            path = "/mix/MixUserCardAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("MIX_CARD_ID", mIXCARDID);
            dic.Add("CARD_ID_LIST", cARDIDLIST);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("MixUserCardAPI", result, (jsonData) => MixUserCardAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Same five-slot layout as the mix adapter. Slot 3 is sent under the MIX_CARD_ID key.
        /// </summary>
        public IEnumerator LimitBreakUserCardAPI(System.Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return LimitBreakUserCardAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (List<int>)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with the three optional delegates set to null.
        /// </summary>
        public IEnumerator LimitBreakUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<LimitBreakUserCardAPIResponse> success)
        {
            return LimitBreakUserCardAPI(uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null);
        }

        public IEnumerator LimitBreakUserCardAPI(int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            // The request shape matches the mix call, including the MIX_CARD_ID key filled from
            // mIXCARDID. Only the path and the parser differ.
            path = "/mix/LimitBreakUserCardAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("MIX_CARD_ID", mIXCARDID);
            dic.Add("CARD_ID_LIST", cARDIDLIST);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("LimitBreakUserCardAPI", result, (jsonData) => LimitBreakUserCardAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects four elements: an int user id followed by three strings, namely UUID,
        /// transaction id and password. Strings are cast by reference, so a null element passes
        /// through as null, while a null in slot 0 throws on unboxing.
        /// </summary>
        public IEnumerator PublishUserTransferAPI(System.Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return PublishUserTransferAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (string)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with null error, cancel and progress delegates.
        /// </summary>
        public IEnumerator PublishUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, System.Action<PublishUserTransferAPIResponse> success)
        {
            return PublishUserTransferAPI(uSERID, uUID, tRANSACTIONID, pASSWORD, success, null, null, null);
        }

        public IEnumerator PublishUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, System.Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/setting/PublishUserTransferAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // The password travels only inside the encrypted JSON body, like every other field. In
            // debug builds that encrypted body also appears in the error message.
            dic.Add("PASSWORD", pASSWORD);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("PublishUserTransferAPI", result, (jsonData) => PublishUserTransferAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects five elements: int user id, then UUID, transaction id, customer id and password
        /// as strings.
        /// </summary>
        public IEnumerator ConfirmUserTransferAPI(System.Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return ConfirmUserTransferAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (string)paramaters[3], (string)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with the three optional delegates set to null.
        /// </summary>
        public IEnumerator ConfirmUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, System.Action<ConfirmUserTransferAPIResponse> success)
        {
            return ConfirmUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, success, null, null, null);
        }

        public IEnumerator ConfirmUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, System.Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/setting/ConfirmUserTransferAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // Customer id and password are sent as separate fields alongside the three identifying
            // fields that every request here carries.
            dic.Add("CUSTOMER_ID", cUSTOMERID);
            dic.Add("PASSWORD", pASSWORD);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("ConfirmUserTransferAPI", result, (jsonData) => ConfirmUserTransferAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects seven elements in this order: int user id, five strings (UUID, transaction id,
        /// customer id, password, app version) and an int platform type in slot 6. For example {7,
        /// "u", "t", "c", "p", "1.0", 2} sends PLATFORM_TYPE 2 and APP_VERSION "1.0".
        /// </summary>
        public IEnumerator StartUserTransferAPI(System.Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return StartUserTransferAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (string)paramaters[3], (string)paramaters[4], (string)paramaters[5], (int)paramaters[6], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with null error, cancel and progress delegates.
        /// </summary>
        public IEnumerator StartUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, System.Action<StartUserTransferAPIResponse> success)
        {
            return StartUserTransferAPI(uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE, success, null, null, null);
        }

        public IEnumerator StartUserTransferAPI(int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, System.Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/setting/StartUserTransferAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("CUSTOMER_ID", cUSTOMERID);
            dic.Add("PASSWORD", pASSWORD);
            // These two fields are included only in this transfer request, not in publish or
            // confirm.
            dic.Add("APP_VERSION", aPPVERSION);
            dic.Add("PLATFORM_TYPE", pLATFORMTYPE);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("StartUserTransferAPI", result, (jsonData) => StartUserTransferAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects only the three identifying values: int user id, UUID and transaction id.
        /// </summary>
        public IEnumerator GetEventScheduleAPI(System.Action<GetEventScheduleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return GetEventScheduleAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with the three optional delegates set to null.
        /// </summary>
        public IEnumerator GetEventScheduleAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetEventScheduleAPIResponse> success)
        {
            return GetEventScheduleAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }

        public IEnumerator GetEventScheduleAPI(int uSERID, string uUID, string tRANSACTIONID, System.Action<GetEventScheduleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            // The server path is a separate literal from the "GetEventScheduleAPI" label passed to
            // ParseResponse, and the spellings differ, so changing one does not change the other.
            path = "/quest/GetEventSheduleAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("GetEventScheduleAPI", result, (jsonData) => GetEventScheduleAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects nine elements: int user id, two strings, then six ints. For example {5, "u",
        /// "t", 3, 2, 8, 1, 0, 1} sends AREA_ID 3, STAGE_ID 2, QUEST_ID 8, DECK_ID 1, FRIEND_ID 0
        /// and IS_PLAYING 1. Every int slot must hold a boxed int.
        /// </summary>
        public IEnumerator PrepareQuestAPI(System.Action<PrepareQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return PrepareQuestAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], (int)paramaters[6], (int)paramaters[7], (int)paramaters[8], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with null error, cancel and progress delegates.
        /// </summary>
        public IEnumerator PrepareQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareQuestAPIResponse> success)
        {
            return PrepareQuestAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, dECKID, fRIENDID, iSPLAYING, success, null, null, null);
        }

        public IEnumerator PrepareQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/quest/PrepareQuestAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("AREA_ID", aREAID);
            dic.Add("STAGE_ID", sTAGEID);
            dic.Add("QUEST_ID", qUESTID);
            dic.Add("DECK_ID", dECKID);
            dic.Add("FRIEND_ID", fRIENDID);
            // The playing state is passed as an int rather than a bool, and it is serialized as
            // the number it holds.
            dic.Add("IS_PLAYING", iSPLAYING);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("PrepareQuestAPI", result, (jsonData) => PrepareQuestAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Same nine-slot layout as the quest adapter. Slots 3 to 5 carry event id, event quest id
        /// and event quest sub id in place of area, stage and quest.
        /// </summary>
        public IEnumerator PrepareEventQuestAPI(System.Action<PrepareEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return PrepareEventQuestAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], (int)paramaters[6], (int)paramaters[7], (int)paramaters[8], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with the three optional delegates set to null.
        /// </summary>
        public IEnumerator PrepareEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareEventQuestAPIResponse> success)
        {
            return PrepareEventQuestAPI(uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, dECKID, fRIENDID, iSPLAYING, success, null, null, null);
        }

        public IEnumerator PrepareEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/quest/PrepareEventQuestAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // These three event fields take the place of AREA_ID, STAGE_ID and QUEST_ID. The deck,
            // friend and playing fields that follow are the same as in the ordinary quest request.
            dic.Add("EVENT_ID", eVENTID);
            dic.Add("EVENT_QUEST_ID", eVENTQUESTID);
            dic.Add("EVENT_QUEST_SUB_ID", eVENTQUESTSUBID);
            dic.Add("DECK_ID", dECKID);
            dic.Add("FRIEND_ID", fRIENDID);
            dic.Add("IS_PLAYING", iSPLAYING);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                this.ParseResponse("PrepareEventQuestAPI", result, (jsonData) => PrepareEventQuestAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }

        /// <summary>
        /// Expects seven elements: int user id, two strings, then area id, stage id, quest id and
        /// the playing flag as ints. There are no deck or friend slots.
        /// </summary>
        public IEnumerator StartQuestAPI(System.Action<StartQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters)
        {
            return StartQuestAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], (int)paramaters[6], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Forwards with null error, cancel and progress delegates.
        /// </summary>
        public IEnumerator StartQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, System.Action<StartQuestAPIResponse> success)
        {
            return StartQuestAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, iSPLAYING, success, null, null, null);
        }

        public IEnumerator StartQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, System.Action<StartQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path;

            Dictionary<string, object> dic;

            EncryptDecrypt.EncryptDecrypt256 encryptDecrypt;

            string postData;

            string result = null;
            string errorText = null;

            path = "/quest/StartQuestAPI.php";
            dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // Unlike the prepare request, this payload carries no DECK_ID or FRIEND_ID, only the
            // quest location and the playing flag.
            dic.Add("AREA_ID", aREAID);
            dic.Add("STAGE_ID", sTAGEID);
            dic.Add("QUEST_ID", qUESTID);
            dic.Add("IS_PLAYING", iSPLAYING);
            encryptDecrypt = new EncryptDecrypt.EncryptDecrypt256();
            postData = UnityORM.Json.Serialize(dic);
            postData = encryptDecrypt.EncryptRJ256(postData);
            IEnumerable request = PostTextFromWww(BaseUrl + path, postData, throwIfCancelRequested, reportProgress, (System.Action<string>)delegate (string x)
            {
                result = x;
            }, delegate (string x)
            {
                errorText = x;
            });

            var enumerator = request.GetEnumerator();
            while (enumerator.MoveNext()) {
                object obj = enumerator.Current;
                yield return obj;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }
            if (errorText != null)
            {
                error("TIMEOUT", DefaultErrorMessage + ((!Debug.isDebugBuild) ? string.Empty : ("\n" + BaseUrl + path + " " + JsonExtensions.ToJson(postData) + "\n" + errorText)), null);
            }
            else
            {
                // As with every endpoint here, success is reached only through ParseResponse, and
                // only when the post reported no error text.
                this.ParseResponse("StartQuestAPI", result, (jsonData) => StartQuestAPIResponse.Parse(jsonData), (x) => success(x), error);
            }
        }
    }
}
