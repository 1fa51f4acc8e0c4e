/*
 * Sends deck, friend and payment requests to a server as encrypted JSON and delivers typed
 * responses through callbacks, written as coroutines that yield while the request runs. Each full
 * overload puts the user id, uuid, transaction id and its own fields into a dictionary, serializes
 * it with Json.Serialize, encrypts it with EncryptDecrypt256, and posts it to BaseUrl plus a fixed
 * PHP path through PostTextFromWww. After the request sequence is exhausted, error text goes to
 * the error handler as TIMEOUT; otherwise ParseResponse turns the text into the endpoint's
 * response type and passes it to success. Most endpoints have three entry points: an object-array
 * overload that unpacks arguments by position, a short overload that passes null handlers, and the
 * full overload. BaseUrl, DefaultErrorMessage and ErrorHandler are class state shared by every
 * method.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.Collections;
using UnityEngine;
using EncryptDecrypt;
using UnityORM;

namespace BrireFen.WebApi
{
    /// <summary>
    /// MIKU_API API wrapper implementation.
    /// </summary>
    public partial class MikuAPI : MikuAPIInterface, IResponseRaiser
    {
        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator SetUserDeckAPI (int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The same path builds the posted URL and the debug error text, so the URL shown in an
            // error always matches the one posted to.
            string path = "/deck/SetUserDeckAPI.php";            
            // Dictionary.Add throws on a duplicate key, so any new field must use a name not
            // already added here.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // All six before and after values are sent unchanged as ints; this method makes no
            // range or consistency check on them.
            dic.Add("BEFORE_DECK_ID", bEFOREDECKID);
            dic.Add("BEFORE_DECK_ORDER", bEFOREDECKORDER);
            dic.Add("BEFORE_U_CARD_ID", bEFOREUCARDID);
            dic.Add("AFTER_DECK_ID", aFTERDECKID);
            dic.Add("AFTER_DECK_ORDER", aFTERDECKORDER);
            dic.Add("AFTER_U_CARD_ID", aFTERUCARDID);
            // A new EncryptDecrypt256 is made on each call, and jsonargs is overwritten with the
            // encrypted text, so only the encrypted form is posted.
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            // Serializing must come before encryption because EncryptRJ256 takes the JSON string,
            // not the dictionary.
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			// Both locals start null and are set only by the callbacks below; the later null test
			// on errorText is the only way failure is detected.
			string data = null;
			string errorText = null;
			// The returned sequence is enumerated in the loop below; the first lambda stores the
			// response text and the second the error text, both into locals captured by closure.
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    // Read only after the loop has finished, never while items are still being
				    // yielded.
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			// Each item is re-yielded so that whatever runs this coroutine also steps through the
			// request; data and errorText are checked only once the sequence is exhausted.
			foreach (object item in w)
			{
				yield return item;
			}
			// The fallback is read after the request completes, so a null error argument uses
			// whatever ErrorHandler holds at that moment; it must come before both branches
			// because each passes error on.
			if(error == null) error = this.ErrorHandler;
			// Any non-null error text takes the failure branch regardless of its content; when
			// errorText is null, data goes to ParseResponse even if it is also null.
			if(errorText != null)
            {
				// Every transport failure is reported with code TIMEOUT whatever its cause; a
				// debug build appends the URL, the encrypted arguments and the raw error text on
				// new lines, a release build sends DefaultErrorMessage alone, and the third
				// argument is null.
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				// ParseResponse receives the endpoint name, the raw text, a delegate to the
				// response type's Parse, a success wrapper and the error handler; whether success
				// or error is reached is decided inside it.
				ParseResponse<SetUserDeckAPIResponse>(
					"SetUserDeckAPI",
					data,
					jsonData => SetUserDeckAPIResponse.Parse(jsonData),
					x => {
						// The caller's success is reached only through this wrapper, so it runs
						// only when ParseResponse calls its success callback.
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator SetUserDeckMultiAPI (Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Unpacks by position: int user id, string uuid, string transaction id, int deck id,
			// List<int> card ids. The casts unbox exactly, so a boxed long in an int slot throws
			// InvalidCastException, and an array shorter than five throws
			// IndexOutOfRangeException; because this overload has no yield, these throws happen at
			// call time, not when the coroutine starts.
			return SetUserDeckMultiAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(List<int>)paramaters[4],success,error,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Passes null for error, cancel and progress, so failures fall back to ErrorHandler in the
		/// full overload.
		/// </summary>
		public IEnumerator SetUserDeckMultiAPI (int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success)
		{
			return SetUserDeckMultiAPI(uSERID, uUID, tRANSACTIONID, dECKID, cARDIDLIST, success, null, null, null);
		}

		/// <summary>
		/// Because this body contains yield return, none of it runs at the call; the dictionary is
		/// built and encrypted only when the caller first advances the enumerator.
		/// </summary>
		public IEnumerator SetUserDeckMultiAPI (int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/deck/SetUserDeckMultiAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("DECK_ID", dECKID);
            // The list object itself is stored, so elements added to cARDIDLIST after the call but
            // before the coroutine is first advanced are still sent.
            dic.Add("CARD_ID_LIST",cARDIDLIST);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            // The encrypted string replaces the JSON, so the debug message below shows the
            // encrypted arguments, not the readable ones.
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			// Yielding each item hands control back between steps; a caller that stops advancing
			// the enumerator leaves success and error uncalled.
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				// The caller's error handler, or ErrorHandler when none was given, gets this
				// TIMEOUT report instead of success.
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<SetUserDeckMultiAPIResponse>(
					"SetUserDeckMultiAPI",
					data,
					jsonData => SetUserDeckMultiAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator AutoUserDeckAPI (Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Needs at least four elements: int, string, string, then an int deck id; extra
			// elements are ignored.
			return AutoUserDeckAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator AutoUserDeckAPI (int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success)
		{
			// Short form for callers that need no cancel or progress callbacks; errors go to
			// ErrorHandler.
			return AutoUserDeckAPI(uSERID, uUID, tRANSACTIONID, dECKID, success, null, null, null);
		}

		/// <summary>
		/// Sends only the three identity fields and DECK_ID; for example user 12 and deck 3 post
		/// USER_ID 12 and DECK_ID 3, encrypted, to the AutoUserDeckAPI path.
		/// </summary>
		public IEnumerator AutoUserDeckAPI (int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/deck/AutoUserDeckAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("DECK_ID", dECKID);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            // Encryption runs on every call, including when the request later fails, since it
            // happens before posting.
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			// Enumerating here drives PostTextFromWww; its callbacks fill data or errorText during
			// this loop.
			foreach (object item in w)
			{
				yield return item;
			}
			// Defaulting happens after the loop, so ErrorHandler may change while the request runs
			// and the later value is used.
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<AutoUserDeckAPIResponse>(
					"AutoUserDeckAPI",
					data,
					jsonData => AutoUserDeckAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator GetUserFriendAPI (Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Needs three elements in the order int, string, string; this endpoint carries no
			// other fields.
			return GetUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator GetUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendAPIResponse> success)
		{
			// Null handlers mean cancellation and progress reporting are left to PostTextFromWww's
			// handling of null callbacks.
			return GetUserFriendAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request body holds only the three identity fields, so the response depends on
            // nothing but who is asking.
            string path = "/friend/GetUserFriendAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			// The response is parsed only after this loop ends, so success is never called
			// mid-request.
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<GetUserFriendAPIResponse>(
					"GetUserFriendAPI",
					data,
					jsonData => GetUserFriendAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator GetUserFriendQuestAPI (Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Same three-element layout as GetUserFriendAPI; a missing element throws before any
			// request is built.
			return GetUserFriendQuestAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator GetUserFriendQuestAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendQuestAPIResponse> success)
		{
			return GetUserFriendQuestAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
		}

		public IEnumerator GetUserFriendQuestAPI (int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Posts the same three identity fields as GetUserFriendAPI to a different path, so the
            // two differ only in URL and response type.
            string path = "/friend/GetUserFriendQuestAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			// Error falls back here exactly as in the other endpoints, before either branch needs
			// it.
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<GetUserFriendQuestAPIResponse>(
					"GetUserFriendQuestAPI",
					data,
					jsonData => GetUserFriendQuestAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator PermitUserFriendAPI (Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Position 3 must be a List<int>; an int[] there fails the cast and throws
			// InvalidCastException.
			return PermitUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<int>)paramaters[3],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator PermitUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<PermitUserFriendAPIResponse> success)
		{
			// Forwards the list reference unchanged; the full overload stores it in the
			// dictionary.
			return PermitUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, null, null, null);
		}

		public IEnumerator PermitUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/friend/PermitUserFriendAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // The list reference is stored, so its contents when the coroutine first advances are
            // what get serialized.
            dic.Add("FRIEND_ID_LIST",fRIENDIDLIST);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<PermitUserFriendAPIResponse>(
					"PermitUserFriendAPI",
					data,
					jsonData => PermitUserFriendAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator RefuseUserFriendAPI (Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Same layout as PermitUserFriendAPI: int, string, string, then a List<int> of friend
			// ids.
			return RefuseUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(List<int>)paramaters[3],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator RefuseUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<RefuseUserFriendAPIResponse> success)
		{
			// Null error means a failed request is reported through ErrorHandler.
			return RefuseUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, null, null, null);
		}

		public IEnumerator RefuseUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/friend/RefuseUserFriendAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // Uses the same FRIEND_ID_LIST key as PermitUserFriendAPI; the path and the response
            // type are what separate the two requests.
            dic.Add("FRIEND_ID_LIST",fRIENDIDLIST);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<RefuseUserFriendAPIResponse>(
					"RefuseUserFriendAPI",
					data,
					jsonData => RefuseUserFriendAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator SearchUserFriendAPI (Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Position 3 is a single int friend id, not a list.
			return SearchUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator SearchUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, Action<SearchUserFriendAPIResponse> success)
		{
			// Forwards unchanged, adding only the three null handlers.
			return SearchUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, success, null, null, null);
		}

		public IEnumerator SearchUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/friend/SearchUserFriendAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            // FRIEND_ID is one int; for example searching for 34 sends FRIEND_ID 34 next to the
            // identity fields.
            dic.Add("FRIEND_ID", fRIENDID);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<SearchUserFriendAPIResponse>(
					"SearchUserFriendAPI",
					data,
					jsonData => SearchUserFriendAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator ApplyUserFriendAPI (Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Needs five elements; positions 3 and 4 are both ints, so swapping them still casts
			// and sends the values under the wrong keys.
			return ApplyUserFriendAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(int)paramaters[4],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator ApplyUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, Action<ApplyUserFriendAPIResponse> success)
		{
			// Short form with null handlers; error falls back to ErrorHandler.
			return ApplyUserFriendAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, sTATEID, success, null, null, null);
		}

		public IEnumerator ApplyUserFriendAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/friend/ApplyUserFriendAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("FRIEND_ID", fRIENDID);
            // STATE_ID is sent unchanged as an int; this method checks no value.
            dic.Add("STATE_ID",sTATEID);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<ApplyUserFriendAPIResponse>(
					"ApplyUserFriendAPI",
					data,
					jsonData => ApplyUserFriendAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator SetUserFriendFavoriteAPI (Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Five elements: int, string, string, int friend id, int favorite value, unboxed
			// exactly.
			return SetUserFriendFavoriteAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(int)paramaters[3],(int)paramaters[4],success,error,throwIfCancelRequested,reportProgress);
		}

		public IEnumerator SetUserFriendFavoriteAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, Action<SetUserFriendFavoriteAPIResponse> success)
		{
			// Short form with null handlers, as in the other endpoints.
			return SetUserFriendFavoriteAPI(uSERID, uUID, tRANSACTIONID, fRIENDID, fAVORITE, success, null, null, null);
		}

		public IEnumerator SetUserFriendFavoriteAPI (int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/friend/SetUserFriendFavoriteAPI.php";            
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("USER_ID", uSERID);
            dic.Add("UUID", uUID);
            dic.Add("TRANSACTIONID", tRANSACTIONID);
            dic.Add("FRIEND_ID", fRIENDID);
            // For example SetUserFriendFavoriteAPI(12, "u", "t", 34, 1, cb) posts USER_ID 12, UUID
            // u, TRANSACTIONID t, FRIEND_ID 34 and FAVORITE 1, encrypted, to BaseUrl plus the
            // SetUserFriendFavoriteAPI path.
            dic.Add("FAVORITE",fAVORITE);
            EncryptDecrypt256 ecd = new EncryptDecrypt256();
            string jsonargs = Json.Serialize(dic);
            jsonargs = ecd.EncryptRJ256(jsonargs);
			string data = null;
			string errorText = null;
			IEnumerable w = this.PostTextFromWww(
				BaseUrl + path,
				jsonargs,
				throwIfCancelRequested,
				reportProgress,
				x => {
				    data = x;
				},
				x => {
					errorText = x;

				}
			);
			foreach (object item in w)
			{
				yield return item;
			}
			if(error == null) error = this.ErrorHandler;
			if(errorText != null)
            {
				error("TIMEOUT", DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + jsonargs.ToJson() + "\n" + errorText : string.Empty), null);
            } else
            {
				ParseResponse<SetUserFriendFavoriteAPIResponse>(
					"SetUserFriendFavoriteAPI",
					data,
					jsonData => SetUserFriendFavoriteAPIResponse.Parse(jsonData),
					x => {
						success(x);
					},
					error
				);
			}
        }




        /// <param name="success">callback method when request finished and is success.</param>
		/// <param name="error">callback method when request finished and is error.</param>
		/// <param name="throwIfCancelRequested">callback method when cancel requested.</param>
		/// <param name="reportProgress">
		/// for showing working status.
		/// </param>		
		public IEnumerator PayPrepareAPI (Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
		{
			// Position 3 is cast to string, so it must be a string or null; a boxed number there
			// throws InvalidCastException.
			return PayPrepareAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],(string)paramaters[3],success,error,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Forwards to the overload that takes error, cancel and progress handlers, passing null
		/// for all three.
		/// </summary>
		public IEnumerator PayPrepareAPI (int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, Action<PayPrepareAPIResponse> success)
		{
			return PayPrepareAPI(uSERID, uUID, tRANSACTIONID, pRODUCTID, success, null, null, null);
		}
    }
}
