/*
 * Implements MikuAPIInterface by answering each API call from values held in memory. No request is
 * built or sent. Setup code registers one ArrayList per API method name with SetDummySuccess, or
 * puts the whole object into failure mode with SetDummyError. Each API has three overloads. The
 * params overload unpacks an object array by position. The short overload passes null for the
 * error handler and the cancel and progress delegates. The full overload is an iterator. When
 * stepped, it asks HandleError whether to fail; otherwise it casts the registered slots, in order,
 * into a response object, passes that to the success callback and yields a single null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using LitJson;

namespace BrireFen.WebApi {
	/// <summary>
	/// All API calls share two pieces of state: the one error field, which decides failure for
	/// every call, and the dictionary of per-name response slots. Nothing is scoped to a single
	/// call.
	/// </summary>
	public class MikuAPIDummy : MikuAPIInterface {

		public event Action<LitJson.JsonData> Responded;

		/// <summary>
		/// HandleError falls back to this handler when a call brings no handler of its own. The
		/// short overloads always pass null, so in error mode they depend on this being set.
		/// </summary>
		public RpcoderErrorHandler ErrorHandler { get; set; }
		public string BaseUrl { get; set; }
		public Action<string> Logger { get; set; }
		public Func<string, string> CustomValidator { get; set; }

		public MikuAPIDummy() {
		}

		public void AddCommonParameter ( string key, string value ) {
		}

		public string RemoveCommonParameter ( string key ) {
			return string.Empty;
		}

		/// <summary>
		/// Null means success mode. Once a non-null error is stored, every API call on this
		/// instance reports it and skips its response until SetDummyError(null) is called.
		/// </summary>
		private RpcoderError error;
		/// <summary>
		/// Maps an API method name to the ordered values its response is built from. Slot i feeds
		/// the i-th property of that API's response initializer. The string keys use the default
		/// ordinal, case-sensitive comparison.
		/// </summary>
		private Dictionary<string, ArrayList> dummySuccess = new Dictionary<string, ArrayList>();
		/// <summary>
		/// Dictionary.Add throws ArgumentException if the name is already registered, so each name
		/// can be set only once per instance. The ArrayList is stored by reference, so later edits
		/// to it change the responses of later calls.
		/// </summary>
		public void SetDummySuccess( string functionName, ArrayList success ) {
			dummySuccess.Add ( functionName, success );
		}
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for a name that was never registered.
		/// The full overloads call this only on the success path, so an API that is only ever
		/// tested in error mode needs no entry.
		/// </summary>
		private ArrayList GetDummySuccess( string functionName ) {
			return dummySuccess [functionName];
		}
		/// <summary>
		/// Passing null returns the instance to success mode. Passing an error makes every
		/// subsequent API call fail in the same way, whatever its arguments.
		/// </summary>
		public void SetDummyError( RpcoderError error ) {
			this.error = error;
		}
		private bool IsError {
			get {
				return this.error != null;
			}
		}

		/// <summary>
		/// Returns true after an error was reported, which tells the calling iterator to skip
		/// building and delivering a response. Returns false with no side effect in success mode.
		/// </summary>
		private bool HandleError( RpcoderErrorHandler errorHandler ) {
			if ( IsError ) {
				// A handler passed to the call takes precedence over the ErrorHandler property.
				// The handler receives the stored error's type, message and target scene, in that
				// order.
				if ( errorHandler != null ) {
					errorHandler ( error.ErrorType, error.Message, error.TargetScene );
				} else {
					// Precondition: when the call passed no handler, ErrorHandler must be set.
					// Otherwise invoking the null delegate throws NullReferenceException inside
					// the iterator.
					ErrorHandler ( error.ErrorType, error.Message, error.TargetScene );
				}
				// Only the error path reaches here, and the success callback is then never called
				// for this request.
				return true;
			}
			return false;
		}

/******************************************************************/
/** GetDomainServerAPI                                           **/

//システム共通 >> システム >> WebAPI：12　ドメインサーバ取得API >> WebAPI並行対応
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetDomainServerAPI ( System.Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Positional unpacking. Slot 0 must be a boxed int and slots 1 to 3 strings. For example,
		// { 7, a, b, c } forwards 7 as the user id and c as the app version. This overload is not
		// an iterator, so a wrong type, such as a boxed long in slot 0, throws
		// InvalidCastException at call time rather than when the enumerator is stepped.
		return GetDomainServerAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Passes null for the error handler, cancellation and progress, so an error in error mode goes
	/// to the ErrorHandler property.
	/// </summary>
	public IEnumerator GetDomainServerAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, System.Action<GetDomainServerAPIResponse> success ) {
		return GetDomainServerAPI ( uSERID, uUID, tRANSACTIONID, aPPVERSION, success, null, null, null );
	}

	/// <summary>
	/// ドメインサーバ取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetDomainServerAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, System.Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		// The body of an iterator runs only on the first MoveNext. Until the caller steps the
		// returned enumerator, neither the error nor the success callback fires.
		if ( !HandleError ( error ) ) {
			// The literal must match the registered key exactly. Registering under a different
			// spelling or case leads to KeyNotFoundException here.
			ArrayList arguments = GetDummySuccess ( "GetDomainServerAPI" );
			// Expects four slots: 0 to 2 are strings for the API, asset bundle and web URLs, and 3
			// is RESULT. With fewer entries the ArrayList indexer throws
			// ArgumentOutOfRangeException before the callback runs.
			GetDomainServerAPIResponse response = new GetDomainServerAPIResponse {
				APIURL = ( string )arguments [0],
				ASSETBUNDLEURL = ( string )arguments [1],
				WEBURL = ( string )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			// Called synchronously during the first MoveNext, before the yield.
			success ( response );
		}
		// The enumerator yields exactly one null and then ends. A coroutine runner spends one step
		// on it, and the response has already been delivered by then.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterAssetBundleAPI                                           **/

//システム共通 >> システム >> WebAPI：13　マスタアセットバンドルリスト取得API >> WebAPI並行対応
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterAssetBundleAPI ( System.Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int user id, two strings, then int platform at 3 and int download type at 4.
		// A null in any int slot throws NullReferenceException on unboxing.
		return GetMasterAssetBundleAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Same call with the error handler and both delegates set to null.
	/// </summary>
	public IEnumerator GetMasterAssetBundleAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, System.Action<GetMasterAssetBundleAPIResponse> success ) {
		return GetMasterAssetBundleAPI ( uSERID, uUID, tRANSACTIONID, pLATFORM, dOWNLOADTYPE, success, null, null, null );
	}

	/// <summary>
	/// マスタアセットバンドルリスト取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterAssetBundleAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, System.Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		// In error mode the asset bundle list is never built and the registered ArrayList is not
		// read.
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterAssetBundleAPI" );
			// Slot 0 must be a List<L_ASSET_BUNDLE_LIST>; an array in that slot fails the cast.
			// ToArray gives each response a new array, so two calls never share the array even
			// though they share the list. Slot 1 is RESULT.
			GetMasterAssetBundleAPIResponse response = new GetMasterAssetBundleAPIResponse {
				LASSETBUNDLELIST = ( ( List<L_ASSET_BUNDLE_LIST> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// One null yield ends the enumerator.
		yield return null;
	}

	/******************************************************************/
	/** GetUserInfoAPI                                           **/

//システム共通 >> システム >> WebAPI：15　ユーザ取得API >> ユーザ取得
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserInfoAPI ( System.Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Only three slots are read: int, string, string. Any extra entries in the params array
		// are ignored.
		return GetUserInfoAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler is given, so errors fall back to ErrorHandler.
	/// </summary>
	public IEnumerator GetUserInfoAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserInfoAPIResponse> success ) {
		return GetUserInfoAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// ユーザ取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserInfoAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserInfoAPI" );
			// Two slots: the U_STATUS object at 0 and RESULT at 1. The response's status comes
			// from registration, not from the uSERID passed in.
			GetUserInfoAPIResponse response = new GetUserInfoAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once after the callback.
		yield return null;
	}

	/******************************************************************/
	/** ClearUserQuestAPI                                           **/

//システム共通 >> システム >> WebAPI：21　クエスト報酬確定API >> データ取得
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ClearUserQuestAPI ( System.Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seventeen slots: 0 int, 1 and 2 strings, 3 to 11 nine ints (area, stage, quest, exp, GP,
		// note, treasure, coin count and friend id), 12 to 14 List<int> for card, avatar and
		// material ids, 15 List<L_TEMP_TREASURE>, 16 List<U_TUTORIAL>. A null list slot passes the
		// cast; a missing slot throws IndexOutOfRangeException.
		return ClearUserQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], (int)paramaters [7], (int)paramaters [8], (int)paramaters [9], (int)paramaters [10], (int)paramaters [11], (List<int>)paramaters [12], (List<int>)paramaters [13], (List<int>)paramaters [14], (List<L_TEMP_TREASURE>)paramaters [15], (List<U_TUTORIAL>)paramaters [16], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards all seventeen values unchanged and supplies null for the handler and both
	/// delegates.
	/// </summary>
	public IEnumerator ClearUserQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, System.Action<ClearUserQuestAPIResponse> success ) {
		return ClearUserQuestAPI ( uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, lTEMPTREASURE, uTUTORIAL, success, null, null, null );
	}

	/// <summary>
	/// クエスト報酬確定APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ClearUserQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, System.Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		// None of the reward arguments influence the outcome: error mode decides failure, and
		// registration decides the content.
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ClearUserQuestAPI" );
			// Fourteen slots. Slot 0 is U_STATUS and slot 8 a single U_QUEST. Slots 1 to 7, 9 and
			// 11 are lists turned into arrays. Slots 10 and 12 are boxed ints for the yell point
			// and item status, and slot 13 is RESULT. A null list slot throws when ToArray is
			// called on it.
			ClearUserQuestAPIResponse response = new ClearUserQuestAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LBOOK = ( ( List<L_BOOK> )arguments [1] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [2] ).ToArray ( ),
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [3] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [4] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [5] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [6] ).ToArray ( ),
				LTEMPRESULTITEM = ( ( List<L_TEMP_RESULT_ITEM> )arguments [7] ).ToArray ( ),
				UQUEST = ( U_QUEST )arguments [8],
				UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [9] ).ToArray ( ),
				YELLPOINT = ( int )arguments [10],
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [11] ).ToArray ( ),
				ITEMSTATUS = ( int )arguments [12],
				RESULT = ( RESULT )arguments [13],
				};
			// The callback runs before the single yield.
			success ( response );
		}
		yield return null;
	}

	/******************************************************************/
	/** ClearUserEventQuestAPI                                           **/

//システム共通 >> システム >> WebAPI：22　イベント報酬確定API >> データ取得
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ClearUserEventQuestAPI ( System.Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Eighteen slots. The layout matches ClearUserQuestAPI except that slots 3 to 5 are event,
		// event quest and sub ids, and an extra int continue count sits at 15. That moves the
		// treasure list to 16 and the tutorial list to 17.
		return ClearUserEventQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], (int)paramaters [7], (int)paramaters [8], (int)paramaters [9], (int)paramaters [10], (int)paramaters [11], (List<int>)paramaters [12], (List<int>)paramaters [13], (List<int>)paramaters [14], (int)paramaters [15], (List<L_TEMP_TREASURE>)paramaters [16], (List<U_TUTORIAL>)paramaters [17], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards all eighteen values plus three nulls.
	/// </summary>
	public IEnumerator ClearUserEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, System.Action<ClearUserEventQuestAPIResponse> success ) {
		return ClearUserEventQuestAPI ( uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, cONTINUECOUNT, lTEMPTREASURE, uTUTORIAL, success, null, null, null );
	}

	/// <summary>
	/// イベント報酬確定APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ClearUserEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, System.Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ClearUserEventQuestAPI" );
			// Fifteen slots. Slot 8 is a single U_EVENT, slots 10, 12 and 13 are boxed ints for
			// the yell point, item status and extra status, and slot 14 is RESULT. Registering the
			// fourteen-slot layout of ClearUserQuestAPI here fails at slot 14.
			ClearUserEventQuestAPIResponse response = new ClearUserEventQuestAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LBOOK = ( ( List<L_BOOK> )arguments [1] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [2] ).ToArray ( ),
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [3] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [4] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [5] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [6] ).ToArray ( ),
				LTEMPRESULTITEM = ( ( List<L_TEMP_RESULT_ITEM> )arguments [7] ).ToArray ( ),
				UEVENT = ( U_EVENT )arguments [8],
				UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [9] ).ToArray ( ),
				YELLPOINT = ( int )arguments [10],
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [11] ).ToArray ( ),
				ITEMSTATUS = ( int )arguments [12],
				EXTRASTATUS = ( int )arguments [13],
				RESULT = ( RESULT )arguments [14],
				};
			// Delivered synchronously, then the iterator yields once.
			success ( response );
		}
		yield return null;
	}

	/******************************************************************/
	/** CreateUserAPI                                           **/

//システム共通 >> システム >> WebAPI：28　ユーザ登録API >> WebAPI実装
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator CreateUserAPI ( System.Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, three strings (the last is the app version), and int platform type at
		// 4.
		return CreateUserAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler, so errors go to ErrorHandler.
	/// </summary>
	public IEnumerator CreateUserAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, System.Action<CreateUserAPIResponse> success ) {
		return CreateUserAPI ( uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, null, null, null );
	}

	/// <summary>
	/// ユーザ登録APIのサービスを呼び出す
	/// </summary>
	public IEnumerator CreateUserAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, System.Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "CreateUserAPI" );
			// Eleven slots. Slot 1 is a single U_QUEST and slot 3 a single L_USER_AVATAR, not a
			// list, unlike most APIs here. Slots 2 and 4 to 9 are lists and slot 10 is RESULT.
			CreateUserAPIResponse response = new CreateUserAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				UQUEST = ( U_QUEST )arguments [1],
				UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [2] ).ToArray ( ),
				LUSERAVATAR = ( L_USER_AVATAR )arguments [3],
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [4] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [5] ).ToArray ( ),
				LBOOK = ( ( List<L_BOOK> )arguments [6] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [7] ).ToArray ( ),
				UDECK = ( ( List<U_DECK> )arguments [8] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [9] ).ToArray ( ),
				RESULT = ( RESULT )arguments [10],
				};
			success ( response );
		}
		// One yield, then done.
		yield return null;
	}

	/******************************************************************/
	/** ChangeDeckAPI                                           **/

//システム共通 >> システム >> WebAPI：29　装備デッキ切り替えAPI
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ChangeDeckAPI ( System.Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int main deck id at 3.
		return ChangeDeckAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Supplies null for the handler and both delegates.
	/// </summary>
	public IEnumerator ChangeDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, System.Action<ChangeDeckAPIResponse> success ) {
		return ChangeDeckAPI ( uSERID, uUID, tRANSACTIONID, mAINDECKID, success, null, null, null );
	}

	/// <summary>
	/// 装備デッキ切り替えAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator ChangeDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, System.Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ChangeDeckAPI" );
			// Two slots. For example, an ArrayList of { 3, result } yields MAINDECKID 3, whatever
			// mAINDECKID was passed in.
			ChangeDeckAPIResponse response = new ChangeDeckAPIResponse {
				MAINDECKID = ( int )arguments [0],
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** SetUserDeckAPI                                           **/

//システム共通 >> システム >> WebAPI：30　装備カード更新API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator SetUserDeckAPI ( System.Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Nine slots: int, two strings, then six ints in the order before-deck id, before-order,
		// before-card id, after-deck id, after-order, after-card id.
		return SetUserDeckAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], (int)paramaters [7], (int)paramaters [8], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Same nine values with three nulls appended.
	/// </summary>
	public IEnumerator SetUserDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, System.Action<SetUserDeckAPIResponse> success ) {
		return SetUserDeckAPI ( uSERID, uUID, tRANSACTIONID, bEFOREDECKID, bEFOREDECKORDER, bEFOREUCARDID, aFTERDECKID, aFTERDECKORDER, aFTERUCARDID, success, null, null, null );
	}

	/// <summary>
	/// 装備カード更新APIのサービスを呼び出す
	/// </summary>
	public IEnumerator SetUserDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, System.Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "SetUserDeckAPI" );
			// Four slots: U_DECK list, U_DECK_STATUS list, boxed int status at 2 and RESULT at 3.
			SetUserDeckAPIResponse response = new SetUserDeckAPIResponse {
				UDECK = ( ( List<U_DECK> )arguments [0] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [1] ).ToArray ( ),
				STATUS = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// One null yield.
		yield return null;
	}

	/******************************************************************/
	/** SetUserDeckMultiAPI                                           **/

//システム共通 >> システム >> WebAPI：31　デッキ編成一括設定API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator SetUserDeckMultiAPI ( System.Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, two strings, int deck id at 3 and List<int> of card ids at 4.
		return SetUserDeckMultiAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (List<int>)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards to the full overload with no handler.
	/// </summary>
	public IEnumerator SetUserDeckMultiAPI ( int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, System.Action<SetUserDeckMultiAPIResponse> success ) {
		return SetUserDeckMultiAPI ( uSERID, uUID, tRANSACTIONID, dECKID, cARDIDLIST, success, null, null, null );
	}

	/// <summary>
	/// デッキ編成一括設定APIのサービスを呼び出す
	/// </summary>
	public IEnumerator SetUserDeckMultiAPI ( int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, System.Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "SetUserDeckMultiAPI" );
			// Uses the same four-slot layout as SetUserDeckAPI, so one registered ArrayList can
			// serve both names if it is registered under each.
			SetUserDeckMultiAPIResponse response = new SetUserDeckMultiAPIResponse {
				UDECK = ( ( List<U_DECK> )arguments [0] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [1] ).ToArray ( ),
				STATUS = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Yields once after delivery.
		yield return null;
	}

	/******************************************************************/
	/** AutoUserDeckAPI                                           **/

//システム共通 >> システム >> WebAPI：32　デッキ自動編成API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator AutoUserDeckAPI ( System.Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int deck id at 3.
		return AutoUserDeckAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler and delegates.
	/// </summary>
	public IEnumerator AutoUserDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int dECKID, System.Action<AutoUserDeckAPIResponse> success ) {
		return AutoUserDeckAPI ( uSERID, uUID, tRANSACTIONID, dECKID, success, null, null, null );
	}

	/// <summary>
	/// デッキ自動編成APIのサービスを呼び出す
	/// </summary>
	public IEnumerator AutoUserDeckAPI ( int uSERID, string uUID, string tRANSACTIONID, int dECKID, System.Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "AutoUserDeckAPI" );
			// Three slots, with no status int: the two deck lists at 0 and 1 and RESULT at 2. The
			// four-slot SetUserDeck layout would fail the RESULT cast at slot 2.
			AutoUserDeckAPIResponse response = new AutoUserDeckAPIResponse {
				UDECK = ( ( List<U_DECK> )arguments [0] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** GetUserFriendAPI                                           **/

//システム共通 >> システム >> WebAPI：41　フレンド一覧取得API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserFriendAPI ( System.Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots: int user id and two strings.
		return GetUserFriendAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Errors route to ErrorHandler.
	/// </summary>
	public IEnumerator GetUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendAPIResponse> success ) {
		return GetUserFriendAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// フレンド一覧取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserFriendAPI" );
			// Three slots: U_STATUS, L_FRIEND list, RESULT.
			GetUserFriendAPIResponse response = new GetUserFriendAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LFRIEND = ( ( List<L_FRIEND> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** GetUserFriendQuestAPI                                           **/

//クエスト関連 >> システム >> WebAPI：42　フレンド一覧取得API（クエスト専用）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserFriendQuestAPI ( System.Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Same three-slot unpacking as GetUserFriendAPI.
		return GetUserFriendQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetUserFriendQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendQuestAPIResponse> success ) {
		return GetUserFriendQuestAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// フレンド一覧取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserFriendQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserFriendQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserFriendQuestAPI" );
			// Two slots only, with no status object: the friend list at 0 and RESULT at 1.
			GetUserFriendQuestAPIResponse response = new GetUserFriendQuestAPIResponse {
				LFRIEND = ( ( List<L_FRIEND> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** PermitUserFriendAPI                                           **/

//システム共通 >> システム >> WebAPI：43　フレンド承認API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator PermitUserFriendAPI ( System.Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the List<int> of friend ids at 3.
		return PermitUserFriendAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null for the handler and both delegates.
	/// </summary>
	public IEnumerator PermitUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<PermitUserFriendAPIResponse> success ) {
		return PermitUserFriendAPI ( uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, null, null, null );
	}

	/// <summary>
	/// フレンド承認APIのサービスを呼び出す
	/// </summary>
	public IEnumerator PermitUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<PermitUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "PermitUserFriendAPI" );
			// Four slots: U_STATUS, L_FRIEND list, boxed int status at 2, RESULT at 3.
			PermitUserFriendAPIResponse response = new PermitUserFriendAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LFRIEND = ( ( List<L_FRIEND> )arguments [1] ).ToArray ( ),
				STATUS = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** RefuseUserFriendAPI                                           **/

//システム共通 >> システム >> WebAPI：44　フレンド拒否API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator RefuseUserFriendAPI ( System.Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the List<int> of friend ids at 3.
		return RefuseUserFriendAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator RefuseUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<RefuseUserFriendAPIResponse> success ) {
		return RefuseUserFriendAPI ( uSERID, uUID, tRANSACTIONID, fRIENDIDLIST, success, null, null, null );
	}

	/// <summary>
	/// フレンド拒否APIのサービスを呼び出す
	/// </summary>
	public IEnumerator RefuseUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> fRIENDIDLIST, System.Action<RefuseUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "RefuseUserFriendAPI" );
			// Three slots. Unlike PermitUserFriendAPI there is no int status, so RESULT sits at 2.
			RefuseUserFriendAPIResponse response = new RefuseUserFriendAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LFRIEND = ( ( List<L_FRIEND> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** SearchUserFriendAPI                                           **/

//システム共通 >> システム >> WebAPI：45　フレンド検索API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator SearchUserFriendAPI ( System.Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int friend id at 3.
		return SearchUserFriendAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator SearchUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, System.Action<SearchUserFriendAPIResponse> success ) {
		return SearchUserFriendAPI ( uSERID, uUID, tRANSACTIONID, fRIENDID, success, null, null, null );
	}

	/// <summary>
	/// フレンド検索APIのサービスを呼び出す
	/// </summary>
	public IEnumerator SearchUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, System.Action<SearchUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "SearchUserFriendAPI" );
			// Two slots: the friend list at 0 and RESULT at 1. The list is whatever was
			// registered, independent of fRIENDID.
			SearchUserFriendAPIResponse response = new SearchUserFriendAPIResponse {
				LFRIEND = ( ( List<L_FRIEND> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** ApplyUserFriendAPI                                           **/

//システム共通 >> システム >> WebAPI：46　フレンド申請API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ApplyUserFriendAPI ( System.Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, two strings, then int friend id at 3 and int state id at 4.
		return ApplyUserFriendAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler and delegates.
	/// </summary>
	public IEnumerator ApplyUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, System.Action<ApplyUserFriendAPIResponse> success ) {
		return ApplyUserFriendAPI ( uSERID, uUID, tRANSACTIONID, fRIENDID, sTATEID, success, null, null, null );
	}

	/// <summary>
	/// フレンド申請APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ApplyUserFriendAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int sTATEID, System.Action<ApplyUserFriendAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ApplyUserFriendAPI" );
			// Four slots, the same layout as PermitUserFriendAPI: status object, friend list, int
			// status, RESULT.
			ApplyUserFriendAPIResponse response = new ApplyUserFriendAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				LFRIEND = ( ( List<L_FRIEND> )arguments [1] ).ToArray ( ),
				STATUS = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** SetUserFriendFavoriteAPI                                           **/

//システム共通 >> システム >> WebAPI：47　フレンド「お気に入り」変更API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator SetUserFriendFavoriteAPI ( System.Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, two strings, int friend id and int favorite flag.
		return SetUserFriendFavoriteAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator SetUserFriendFavoriteAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, System.Action<SetUserFriendFavoriteAPIResponse> success ) {
		return SetUserFriendFavoriteAPI ( uSERID, uUID, tRANSACTIONID, fRIENDID, fAVORITE, success, null, null, null );
	}

	/// <summary>
	/// フレンド「お気に入り」変更APIのサービスを呼び出す
	/// </summary>
	public IEnumerator SetUserFriendFavoriteAPI ( int uSERID, string uUID, string tRANSACTIONID, int fRIENDID, int fAVORITE, System.Action<SetUserFriendFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "SetUserFriendFavoriteAPI" );
			// Two slots: friend list, RESULT.
			SetUserFriendFavoriteAPIResponse response = new SetUserFriendFavoriteAPIResponse {
				LFRIEND = ( ( List<L_FRIEND> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

//商品テーブル >> システム >> WebAPI：48　課金準備API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator PayPrepareAPI ( System.Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a string product id at 3.
		return PayPrepareAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator PayPrepareAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, System.Action<PayPrepareAPIResponse> success ) {
		return PayPrepareAPI ( uSERID, uUID, tRANSACTIONID, pRODUCTID, success, null, null, null );
	}

	/// <summary>
	/// 課金準備APIのサービスを呼び出す
	/// </summary>
	public IEnumerator PayPrepareAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, System.Action<PayPrepareAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "PayPrepareAPI" );
			// Two slots: a single L_PAYMENT at 0 and RESULT at 1.
			PayPrepareAPIResponse response = new PayPrepareAPIResponse {
				LPAYMENT = ( L_PAYMENT )arguments [0],
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** PayBuyingAPI                                           **/

//システム共通 >> システム >> WebAPI：50　課金開始API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator PayBuyingAPI ( System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Nine slots: int, two strings, string product id at 3, int payment id at 4, then four
		// strings for the receipt id, iOS receipt, Android signed data and Android signature.
		return PayBuyingAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], (string)paramaters [5], (string)paramaters [6], (string)paramaters [7], (string)paramaters [8], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards all nine values with null handler and delegates.
	/// </summary>
	public IEnumerator PayBuyingAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success ) {
		return PayBuyingAPI ( uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, iOSRECEIPT, aNDROIDSIGNEDDATA, aNDROIDSIGNATURE, success, null, null, null );
	}

	/// <summary>
	/// 課金開始APIのサービスを呼び出す
	/// </summary>
	public IEnumerator PayBuyingAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE, System.Action<PayBuyingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "PayBuyingAPI" );
			// Same two-slot layout as PayPrepareAPI: one L_PAYMENT, then RESULT.
			PayBuyingAPIResponse response = new PayBuyingAPIResponse {
				LPAYMENT = ( L_PAYMENT )arguments [0],
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** PayCompleteAPI                                           **/

//システム共通 >> システム >> WebAPI：51　課金完了API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator PayCompleteAPI ( System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seven slots: int, two strings, string product id, int payment id, string receipt id and
		// int pay at 6.
		return PayCompleteAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], (string)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator PayCompleteAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success ) {
		return PayCompleteAPI ( uSERID, uUID, tRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, pAY, success, null, null, null );
	}

	/// <summary>
	/// 課金完了APIのサービスを呼び出す
	/// </summary>
	public IEnumerator PayCompleteAPI ( int uSERID, string uUID, string tRANSACTIONID, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY, System.Action<PayCompleteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "PayCompleteAPI" );
			// Two slots: L_PAYMENT and RESULT.
			PayCompleteAPIResponse response = new PayCompleteAPIResponse {
				LPAYMENT = ( L_PAYMENT )arguments [0],
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** LogAPI                                           **/

//システム共通 >> システム >> WebAPI：52　ログAPI
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator LogAPI ( System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, then four strings, the last two being the API name and the message.
		return LogAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (string)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Errors go to ErrorHandler.
	/// </summary>
	public IEnumerator LogAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success ) {
		return LogAPI ( uSERID, uUID, tRANSACTIONID, aPI, mESSAGE, success, null, null, null );
	}

	/// <summary>
	/// ログAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator LogAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPI, string mESSAGE, System.Action<LogAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "LogAPI" );
			// The response is built from a single slot. An ArrayList holding only RESULT at index
			// 0 is enough.
			LogAPIResponse response = new LogAPIResponse {
				RESULT = ( RESULT )arguments [0],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterPaymentAPI                                           **/

//システム共通 >> システム >> WebAPI：53　商品リスト取得API >> WebAPI並行対応
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterPaymentAPI ( System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int platform type at 3.
		return GetMasterPaymentAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler and delegates.
	/// </summary>
	public IEnumerator GetMasterPaymentAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success ) {
		return GetMasterPaymentAPI ( uSERID, uUID, tRANSACTIONID, pLATFORMTYPE, success, null, null, null );
	}

	/// <summary>
	/// 商品リスト取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterPaymentAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORMTYPE, System.Action<GetMasterPaymentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterPaymentAPI" );
			// Three slots: L_PAYMENT_ITEM list, a license key string at 1, RESULT at 2.
			GetMasterPaymentAPIResponse response = new GetMasterPaymentAPIResponse {
				LPAYMENTITEM = ( ( List<L_PAYMENT_ITEM> )arguments [0] ).ToArray ( ),
				LICENSEKEY = ( string )arguments [1],
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterTextAPI                                           **/

//システム共通 >> システム >> WebAPI：54　固有テキスト取得API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTextAPI ( System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots: int and two strings.
		return GetMasterTextAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterTextAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success ) {
		return GetMasterTextAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 固有テキスト取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterTextAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTextAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterTextAPI" );
			// Two slots: M_TEXT list and RESULT.
			GetMasterTextAPIResponse response = new GetMasterTextAPIResponse {
				MTEXT = ( ( List<M_TEXT> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterSettingAPI                                           **/

//システム共通 >> システム >> WebAPI：55　定数取得API >> WebAPI並行対応
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSettingAPI ( System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int platform at 3.
		return GetMasterSettingAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterSettingAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success ) {
		return GetMasterSettingAPI ( uSERID, uUID, tRANSACTIONID, pLATFORM, success, null, null, null );
	}

	/// <summary>
	/// 定数取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterSettingAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<GetMasterSettingAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSettingAPI" );
			// Two slots: M_SETTING list and RESULT.
			GetMasterSettingAPIResponse response = new GetMasterSettingAPIResponse {
				MSETTING = ( ( List<M_SETTING> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetMasterManagementAPI                                           **/

//システム共通 >> システム >> WebAPI：56　マスタ管理取得API >> 並行処理バージョン
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterManagementAPI ( System.Action<GetMasterManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterManagementAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator GetMasterManagementAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterManagementAPIResponse> success ) {
		return GetMasterManagementAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// マスタ管理取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterManagementAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterManagementAPI" );
			// Two slots: M_MASTER_MANAGEMENT list and RESULT. CheckMasterTableAPI reads the same
			// layout.
			GetMasterManagementAPIResponse response = new GetMasterManagementAPIResponse {
				MMASTERMANAGEMENT = ( ( List<M_MASTER_MANAGEMENT> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** GetUserManagementAPI                                           **/

//システム共通 >> システム >> WebAPI：57　ユーザ管理取得API >> WebAPI実装
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserManagementAPI ( System.Action<GetUserManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserManagementAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetUserManagementAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserManagementAPIResponse> success ) {
		return GetUserManagementAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// ユーザ管理取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserManagementAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserManagementAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserManagementAPI" );
			// Two slots: M_USER_MANAGEMENT list and RESULT.
			GetUserManagementAPIResponse response = new GetUserManagementAPIResponse {
				MUSERMANAGEMENT = ( ( List<M_USER_MANAGEMENT> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetMasterSkillAPI                                           **/

//フレンド関連 >> フレンド貸し出し（サーバ） >> オブジェクトテーブル一括取得APIクラス製作（Commond層・Api層）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillAPI ( System.Action<GetMasterSkillAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots: int, string, string.
		return GetMasterSkillAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterSkillAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillAPIResponse> success ) {
		return GetMasterSkillAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSkillAPI" );
			// Three slots: a boxed int user id, the M_SKILL list and RESULT. The response's USERID
			// is the registered slot 0, not the uSERID argument. For example, registering 9 gives
			// USERID 9 even when the call passed 1.
			GetMasterSkillAPIResponse response = new GetMasterSkillAPIResponse {
				USERID = ( int )arguments [0],
				MSKILL = ( ( List<M_SKILL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterSkillDetailAPI                                           **/

//フレンド関連 >> フレンド貸し出し（サーバ） >> オブジェクトテーブル一括取得APIクラス製作（Commond層・Api層）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillDetailAPI ( System.Action<GetMasterSkillDetailAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterSkillDetailAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler and delegates.
	/// </summary>
	public IEnumerator GetMasterSkillDetailAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillDetailAPIResponse> success ) {
		return GetMasterSkillDetailAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillDetailAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillDetailAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSkillDetailAPI" );
			// Int, M_SKILL_DETAIL list, RESULT. The slot 0 value is unboxed as int, so it must be
			// registered as an int, not a long.
			GetMasterSkillDetailAPIResponse response = new GetMasterSkillDetailAPIResponse {
				USERID = ( int )arguments [0],
				MSKILLDETAIL = ( ( List<M_SKILL_DETAIL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterSkillGrowthAPI                                           **/

//フレンド関連 >> フレンド貸し出し（サーバ） >> オブジェクトテーブル一括取得APIクラス製作（Commond層・Api層）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillGrowthAPI ( System.Action<GetMasterSkillGrowthAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterSkillGrowthAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterSkillGrowthAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillGrowthAPIResponse> success ) {
		return GetMasterSkillGrowthAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillGrowthAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillGrowthAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSkillGrowthAPI" );
			// Int, M_SKILL_GROWTH list, RESULT.
			GetMasterSkillGrowthAPIResponse response = new GetMasterSkillGrowthAPIResponse {
				USERID = ( int )arguments [0],
				MSKILLGROWTH = ( ( List<M_SKILL_GROWTH> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** GetMasterSkillTargetAPI                                           **/

//フレンド関連 >> フレンド貸し出し（サーバ） >> オブジェクトテーブル一括取得APIクラス製作（Commond層・Api層）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillTargetAPI ( System.Action<GetMasterSkillTargetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterSkillTargetAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterSkillTargetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillTargetAPIResponse> success ) {
		return GetMasterSkillTargetAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSkillTargetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSkillTargetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSkillTargetAPI" );
			// Int, M_SKILL_TARGET list, RESULT.
			GetMasterSkillTargetAPIResponse response = new GetMasterSkillTargetAPIResponse {
				USERID = ( int )arguments [0],
				MSKILLTARGET = ( ( List<M_SKILL_TARGET> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}


	/******************************************************************/
		/** GetMasterAvatarItemAPI                                           **/

	//アイテム 装備と売却 >> サーバ：マスタ取得（WEBAPI・コモンクラス） >> WEBAPI作成
		/// <summary>
		/// マスタ　見習いドレス・礼装取得API
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI ( System.Action<GetMasterAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Three slots: int, string, string.
			return GetMasterAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// マスタ　見習いドレス・礼装取得API
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAvatarItemAPIResponse> success ) {
			// Null handler, so errors use ErrorHandler.
			return GetMasterAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// マスタ　見習いドレス・礼装取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetMasterAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetMasterAvatarItemAPI" );
				// Int user id, M_AVATAR_ITEM list, RESULT.
				GetMasterAvatarItemAPIResponse response = new GetMasterAvatarItemAPIResponse {
					USERID = ( int )arguments [0],
					MAVATARITEM = ( ( List<M_AVATAR_ITEM> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** GetMasterAvatarItemRankUpMaterialItemAPI                                           **/

	//アイテム 装備と売却 >> サーバ：マスタ取得（WEBAPI・コモンクラス） >> WEBAPI作成
		/// <summary>
		/// マスタ　見習いドレス・礼装ランクアップ時用素材取得（全件）APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI ( System.Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Three slots.
			return GetMasterAvatarItemRankUpMaterialItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// マスタ　見習いドレス・礼装ランクアップ時用素材取得（全件）API
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success ) {
			// Forwards with nulls.
			return GetMasterAvatarItemRankUpMaterialItemAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// マスタ　見習いドレス・礼装ランクアップ時用素材取得（全件）APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetMasterAvatarItemRankUpMaterialItemAPI" );
				// Int, M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM list, RESULT.
				GetMasterAvatarItemRankUpMaterialItemAPIResponse response = new GetMasterAvatarItemRankUpMaterialItemAPIResponse {
					USERID = ( int )arguments [0],
					MAVATARITEMRANKUPMATERIALITEM = ( ( List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** RequireRankUpMaterialListAPI                                           **/

	//アイテム 装備と売却 >> サーバ：ランクアップ条件チェック（WEBAPI・コモンクラス） >> WEBAPI作成
		/// <summary>
		/// 見習いドレス・礼装のランクアップ必要素材リスト取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI ( System.Action<RequireRankUpMaterialListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// The order differs from every other API here: slots 0 to 3 are all ints (user id,
			// user item id, avatar item id, rank), and the two strings come last at 4 and 5.
			// Passing a string at slot 1, as elsewhere, throws InvalidCastException.
			return RequireRankUpMaterialListAPI ( (int)paramaters [0], (int)paramaters [1], (int)paramaters [2], (int)paramaters [3], (string)paramaters [4], (string)paramaters [5], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 見習いドレス・礼装のランクアップ必要素材リスト取得API
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI ( int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, System.Action<RequireRankUpMaterialListAPIResponse> success ) {
			// Keeps the same int-first order and appends three nulls.
			return RequireRankUpMaterialListAPI ( uSERID, uITEMID, mAVATARITEMID, rANK, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// 見習いドレス・礼装のランクアップ必要素材リスト取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator RequireRankUpMaterialListAPI ( int uSERID, int uITEMID, int mAVATARITEMID, int rANK, string uUID, string tRANSACTIONID, System.Action<RequireRankUpMaterialListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "RequireRankUpMaterialListAPI" );
				// Four slots: int, the rank-up material list (the same element type as
				// GetMasterAvatarItemRankUpMaterialItemAPI), a boxed int error code at 2 and
				// RESULT at 3.
				RequireRankUpMaterialListAPIResponse response = new RequireRankUpMaterialListAPIResponse {
					USERID = ( int )arguments [0],
					MAVATARITEMRANKUPMATERIALITEM = ( ( List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> )arguments [1] ).ToArray ( ),
					ERRCODE = ( int )arguments [2],
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

/******************************************************************/
/** GetMasterSoundAPI                                           **/

//サウンド関連 >> サーバ >> サウンド再生・停止（WEBAPI・Common・テーブル間紐付け） >> マスタ取得（WEBAPI・Common）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSoundAPI ( System.Action<GetMasterSoundAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterSoundAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterSoundAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSoundAPIResponse> success ) {
		return GetMasterSoundAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterSoundAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterSoundAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterSoundAPI" );
			// Int, M_SOUND list, RESULT.
			GetMasterSoundAPIResponse response = new GetMasterSoundAPIResponse {
				USERID = ( int )arguments [0],
				MSOUND = ( ( List<M_SOUND> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetMasterTutorialNaviListAPI                                           **/

//チュートリアル関連 >> システム >> WEBAPI・Common・テーブル間紐付け >> マスタ一覧取得（WEBAPI・Common）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTutorialNaviListAPI ( System.Action<GetMasterTutorialNaviListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterTutorialNaviListAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterTutorialNaviListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTutorialNaviListAPIResponse> success ) {
		return GetMasterTutorialNaviListAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTutorialNaviListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTutorialNaviListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterTutorialNaviListAPI" );
			// Int, M_TUTORIAL_NAVI_LIST list, RESULT.
			GetMasterTutorialNaviListAPIResponse response = new GetMasterTutorialNaviListAPIResponse {
				USERID = ( int )arguments [0],
				MTUTORIALNAVILIST = ( ( List<M_TUTORIAL_NAVI_LIST> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** GetMasterAttributeAPI                                           **/

//共通クラス&マスタ取得WEBAPI >> システム >> コモンクラス >> Object.xと一対一で作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterAttributeAPI ( System.Action<GetMasterAttributeAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterAttributeAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator GetMasterAttributeAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAttributeAPIResponse> success ) {
		return GetMasterAttributeAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterAttributeAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterAttributeAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterAttributeAPI" );
			// Int, M_ATTRIBUTE list, RESULT.
			GetMasterAttributeAPIResponse response = new GetMasterAttributeAPIResponse {
				USERID = ( int )arguments [0],
				MATTRIBUTE = ( ( List<M_ATTRIBUTE> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetMasterCharacterAPI                                           **/

//共通クラス&マスタ取得WEBAPI >> システム >> コモンクラス >> Object.xと一対一で作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterCharacterAPI ( System.Action<GetMasterCharacterAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterCharacterAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterCharacterAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterCharacterAPIResponse> success ) {
		return GetMasterCharacterAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterCharacterAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterCharacterAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterCharacterAPI" );
			// Int, M_CHARACTER list, RESULT.
			GetMasterCharacterAPIResponse response = new GetMasterCharacterAPIResponse {
				USERID = ( int )arguments [0],
				MCHARACTER = ( ( List<M_CHARACTER> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

/******************************************************************/
/** GetMasterTargetSetAPI                                           **/

//共通クラス&マスタ取得WEBAPI >> システム >> コモンクラス >> Object.xと一対一で作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTargetSetAPI ( System.Action<GetMasterTargetSetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterTargetSetAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterTargetSetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTargetSetAPIResponse> success ) {
		return GetMasterTargetSetAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTargetSetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTargetSetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterTargetSetAPI" );
			// Int, M_TARGET_SET list, RESULT.
			GetMasterTargetSetAPIResponse response = new GetMasterTargetSetAPIResponse {
				USERID = ( int )arguments [0],
				MTARGETSET = ( ( List<M_TARGET_SET> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** GetMasterTargetAPI                                           **/

//共通クラス&マスタ取得WEBAPI >> システム >> コモンクラス >> Object.xと一対一で作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTargetAPI ( System.Action<GetMasterTargetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterTargetAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator GetMasterTargetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTargetAPIResponse> success ) {
		return GetMasterTargetAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTargetAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterTargetAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterTargetAPI" );
			// Int, M_TARGET list, RESULT.
			GetMasterTargetAPIResponse response = new GetMasterTargetAPIResponse {
				USERID = ( int )arguments [0],
				MTARGET = ( ( List<M_TARGET> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetMasterBattleSoundAPI                                           **/

//共通クラス&マスタ取得WEBAPI >> システム >> コモンクラス >> Object.xと一対一で作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterBattleSoundAPI ( System.Action<GetMasterBattleSoundAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterBattleSoundAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterBattleSoundAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterBattleSoundAPIResponse> success ) {
		return GetMasterBattleSoundAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterBattleSoundAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterBattleSoundAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterBattleSoundAPI" );
			// Int, M_BATTLE_SOUND list, RESULT.
			GetMasterBattleSoundAPIResponse response = new GetMasterBattleSoundAPIResponse {
				USERID = ( int )arguments [0],
				MBATTLESOUND = ( ( List<M_BATTLE_SOUND> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

/******************************************************************/
/** ContinueBattleAPI                                           **/

//システム共通（スコアニューマスコンバイン時に追加） >> システム >> WEBAPI　ガチャ WEBAPI・common・DB紐付け（スコアニューマスコンバイン時に追加） >> コンティニュー（WEBAPI・コモンクラス）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ContinueBattleAPI ( System.Action<ContinueBattleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int stone count at 3.
		return ContinueBattleAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator ContinueBattleAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, System.Action<ContinueBattleAPIResponse> success ) {
		return ContinueBattleAPI ( uSERID, uUID, tRANSACTIONID, sTONECNT, success, null, null, null );
	}

	/// <summary>
	/// コンティニューAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator ContinueBattleAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, System.Action<ContinueBattleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ContinueBattleAPI" );
			// Four slots: int user id, U_STATUS, a boxed int error code at 2 and RESULT at 3. The
			// status is not derived from sTONECNT; whatever object was registered is returned.
			ContinueBattleAPIResponse response = new ContinueBattleAPIResponse {
				USERID = ( int )arguments [0],
				USTATUS = ( U_STATUS )arguments [1],
				ERRCODE = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** ExpandCardBoxAPI                                           **/

//システム共通（スコアニューマスコンバイン時に追加） >> サーバ >> WEBAPI・common >> ボックス容量拡張（WEBAPI・コモンクラス）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ExpandCardBoxAPI ( System.Action<ExpandCardBoxAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Six slots: int, two strings, then ints for the stone count, possession limit and owned
		// stone at 3 to 5.
		return ExpandCardBoxAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler and delegates.
	/// </summary>
	public IEnumerator ExpandCardBoxAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, System.Action<ExpandCardBoxAPIResponse> success ) {
		return ExpandCardBoxAPI ( uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, null, null, null );
	}

	/// <summary>
	/// ボックス容量拡張APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ExpandCardBoxAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, System.Action<ExpandCardBoxAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ExpandCardBoxAPI" );
			// Same four-slot layout as ContinueBattleAPI: int, U_STATUS, error code int, RESULT.
			ExpandCardBoxAPIResponse response = new ExpandCardBoxAPIResponse {
				USERID = ( int )arguments [0],
				USTATUS = ( U_STATUS )arguments [1],
				ERRCODE = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** ExpandCostumeBoxAPI                                           **/

//システム共通（スコアニューマスコンバイン時に追加） >> サーバ >> WEBAPI・common >> ボックス拡張（WEBAPI・コモンクラス）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ExpandCostumeBoxAPI ( System.Action<ExpandCostumeBoxAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Six slots with the same types as ExpandCardBoxAPI.
		return ExpandCostumeBoxAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator ExpandCostumeBoxAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, System.Action<ExpandCostumeBoxAPIResponse> success ) {
		return ExpandCostumeBoxAPI ( uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, null, null, null );
	}

	/// <summary>
	/// ボックス拡張APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ExpandCostumeBoxAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, System.Action<ExpandCostumeBoxAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ExpandCostumeBoxAPI" );
			// Int, U_STATUS, error code int, RESULT.
			ExpandCostumeBoxAPIResponse response = new ExpandCostumeBoxAPIResponse {
				USERID = ( int )arguments [0],
				USTATUS = ( U_STATUS )arguments [1],
				ERRCODE = ( int )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

/******************************************************************/
/** GetMasterEffectAPI                                           **/

//システム共通（スコアニューマスコンバイン時に追加） >> システム >> WEBAPI・コモン（スコアニューマスコンバイン時に追加） >> マスタ取得（スコアニューマスコンバイン時に追加） >> エフェクト（スコアニューマスコンバイン時に追加）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterEffectAPI ( System.Action<GetMasterEffectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterEffectAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterEffectAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterEffectAPIResponse> success ) {
		return GetMasterEffectAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterEffectAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterEffectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterEffectAPI" );
			// Int, M_EFFECT list, RESULT.
			GetMasterEffectAPIResponse response = new GetMasterEffectAPIResponse {
				USERID = ( int )arguments [0],
				MEFFECT = ( ( List<M_EFFECT> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
		/** SetUserCardFavoriteAPI                                           **/

	//カード確認 >> システム >> WEBAPI・コモンクラス >> カードお気に入り確認（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserCardFavoriteAPI ( System.Action<SetUserCardFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Five slots: int, two strings, int card id at 3 and int favorite at 4.
			return SetUserCardFavoriteAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// カードのお気に入り変更API
		/// </summary>
		public IEnumerator SetUserCardFavoriteAPI ( int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, System.Action<SetUserCardFavoriteAPIResponse> success ) {
			// Null handler.
			return SetUserCardFavoriteAPI ( uSERID, uUID, tRANSACTIONID, iD, fAVORITE, success, null, null, null );
		}

		/// <summary>
		/// カードのお気に入り変更APIのサービスを呼び出す
		/// </summary>
		public IEnumerator SetUserCardFavoriteAPI ( int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, System.Action<SetUserCardFavoriteAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserCardFavoriteAPI" );
				// Three slots: boxed ints for ID and FAVORITE, then RESULT. These come from
				// registration and are not copied from the iD and fAVORITE arguments.
				SetUserCardFavoriteAPIResponse response = new SetUserCardFavoriteAPIResponse {
					ID = ( int )arguments [0],
					FAVORITE = ( int )arguments [1],
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

/******************************************************************/
/** GetUserAvatarAPI                                           **/

//クエスト関連 >> サーバ:見習いドレス/礼装テーブルアクセスクラス（追加/選択/変更/削除） >> AvatarAPI・Common層作成（クエストAPI含む）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarAPI ( System.Action<GetUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserAvatarAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarAPIResponse> success ) {
		return GetUserAvatarAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserAvatarAPI" );
			// Int, L_USER_AVATAR list, RESULT.
			GetUserAvatarAPIResponse response = new GetUserAvatarAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

/******************************************************************/
/** GetUserAvatarItemAPI                                           **/

//クエスト関連 >> サーバ:見習いドレス/礼装テーブルアクセスクラス（追加/選択/変更/削除） >> AvatarAPI・Common層作成（クエストAPI含む）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarItemAPI ( System.Action<GetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarItemAPIResponse> success ) {
		return GetUserAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserAvatarItemAPI" );
			// Int, L_USER_AVATAR_ITEM list, RESULT.
			GetUserAvatarItemAPIResponse response = new GetUserAvatarItemAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** GetUserAvatarMaterialAPI                                           **/

//クエスト関連 >> サーバ:見習いドレス/礼装テーブルアクセスクラス（追加/選択/変更/削除） >> AvatarAPI・Common層作成（クエストAPI含む）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarMaterialAPI ( System.Action<GetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserAvatarMaterialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator GetUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarMaterialAPIResponse> success ) {
		return GetUserAvatarMaterialAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserAvatarMaterialAPI" );
			// Int, L_USER_AVATAR_MATERIAL list, RESULT.
			GetUserAvatarMaterialAPIResponse response = new GetUserAvatarMaterialAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetUserAvatarBookAPI                                           **/

//クエスト関連 >> サーバ:見習いドレス/礼装テーブルアクセスクラス（追加/選択/変更/削除） >> AvatarAPI・Common層作成（クエストAPI含む）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarBookAPI ( System.Action<GetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserAvatarBookAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarBookAPIResponse> success ) {
		return GetUserAvatarBookAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserAvatarBookAPI" );
			// Int, L_USER_AVATAR_BOOK list, RESULT.
			GetUserAvatarBookAPIResponse response = new GetUserAvatarBookAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
		/** SetUserAvatarAPI                                           **/

	//選択中見習いドレス >> サーバ：見習いドレステーブルアクセスクラス（選択） >> AvatarAPI・Common層作成
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarAPI ( System.Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR> at 3. A null there passes the cast unchanged.
			return SetUserAvatarAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<SetUserAvatarAPIResponse> success ) {
			// Forwards with nulls.
			return SetUserAvatarAPI ( uSERID, uUID, tRANSACTIONID, uAVATAR, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserAvatarAPI" );
				// Int, L_USER_AVATAR list, RESULT. The U_AVATAR list passed in is not read.
				SetUserAvatarAPIResponse response = new SetUserAvatarAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** SetUserAvatarItemAPI                                           **/

	//選択中見習いドレス >> サーバ：見習いドレスアイテムテーブルアクセスクラス（選択） >> AvatarAPI・Common層作成
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarItemAPI ( System.Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_ITEM> at 3.
			return SetUserAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_ITEM>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<SetUserAvatarItemAPIResponse> success ) {
			// Null handler.
			return SetUserAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserAvatarItemAPI" );
				// Four slots: int, item list, then a book list at 2 and RESULT at 3, one slot
				// longer than the other SetUserAvatar calls.
				SetUserAvatarItemAPIResponse response = new SetUserAvatarItemAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [1] ).ToArray ( ),
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [2] ).ToArray ( ),
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** SetUserAvatarMaterialAPI                                           **/

	//選択中見習いドレス >> サーバ：見習いドレスマテリアルテーブルアクセスクラス（選択） >> AvatarAPI・Common層作成
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarMaterialAPI ( System.Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_MATERIAL> at 3.
			return SetUserAvatarMaterialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_MATERIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, System.Action<SetUserAvatarMaterialAPIResponse> success ) {
			// No handler passed.
			return SetUserAvatarMaterialAPI ( uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, System.Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserAvatarMaterialAPI" );
				// Int, material list, RESULT.
				SetUserAvatarMaterialAPIResponse response = new SetUserAvatarMaterialAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

		/******************************************************************/
		/** SetUserAvatarBookAPI                                           **/

	//選択中見習いドレス >> サーバ：見習いドレスBOOK>テーブルアクセスクラス（選択） >> AvatarAPI・Common層作成
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarBookAPI ( System.Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_BOOK> at 3.
			return SetUserAvatarBookAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_BOOK>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, System.Action<SetUserAvatarBookAPIResponse> success ) {
			// Forwards with nulls.
			return SetUserAvatarBookAPI ( uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, System.Action<SetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserAvatarBookAPI" );
				// Int, book list, RESULT.
				SetUserAvatarBookAPIResponse response = new SetUserAvatarBookAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** ChangeUserAvatarAPI                                           **/

	//選択中見習いドレス >> システム >> WEBAPI・コモンクラス >> 選択中見習いドレスＡＰＩ
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarAPI ( System.Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR> at 3, the same as SetUserAvatarAPI.
			return ChangeUserAvatarAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<ChangeUserAvatarAPIResponse> success ) {
			// Null handler.
			return ChangeUserAvatarAPI ( uSERID, uUID, tRANSACTIONID, uAVATAR, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<ChangeUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ChangeUserAvatarAPI" );
				// Int, L_USER_AVATAR list, RESULT, the same layout as SetUserAvatarAPI, but looked
				// up under its own name.
				ChangeUserAvatarAPIResponse response = new ChangeUserAvatarAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** ChangeUserAvatarItemAPI                                           **/

	//選択中見習いドレス >> サーバ >> WEBAPI　通信・コモンクラス１：１作成 >> 選択中見習いドレスアイテムＡＰＩ
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarItemAPI ( System.Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_ITEM> at 3.
			return ChangeUserAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_ITEM>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<ChangeUserAvatarItemAPIResponse> success ) {
			// No handler passed.
			return ChangeUserAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<ChangeUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ChangeUserAvatarItemAPI" );
				// Four slots: int, item list, book list, RESULT.
				ChangeUserAvatarItemAPIResponse response = new ChangeUserAvatarItemAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [1] ).ToArray ( ),
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [2] ).ToArray ( ),
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

		/******************************************************************/
		/** ChangeUserAvatarMaterialAPI                                           **/

	//選択中見習いドレス >> サーバ >> WEBAPI　通信・コモンクラス１：１作成 >> 選択中見習いドレスマテリアルＡＰＩ
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarMaterialAPI ( System.Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_MATERIAL> at 3.
			return ChangeUserAvatarMaterialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_MATERIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, System.Action<ChangeUserAvatarMaterialAPIResponse> success ) {
			// Forwards with nulls.
			return ChangeUserAvatarMaterialAPI ( uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarMaterialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, System.Action<ChangeUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ChangeUserAvatarMaterialAPI" );
				// Int, material list, RESULT.
				ChangeUserAvatarMaterialAPIResponse response = new ChangeUserAvatarMaterialAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** ChangeUserAvatarBookAPI                                           **/

	//選択中見習いドレス >> サーバ >> WEBAPI　通信・コモンクラス１：１作成 >> 選択中見習いドレスＢＯＯＫＡＰＩ
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarBookAPI ( System.Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<U_AVATAR_BOOK> at 3.
			return ChangeUserAvatarBookAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR_BOOK>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, System.Action<ChangeUserAvatarBookAPIResponse> success ) {
			// Null handler.
			return ChangeUserAvatarBookAPI ( uSERID, uUID, tRANSACTIONID, uAVATARBOOK, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ChangeUserAvatarBookAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_BOOK> uAVATARBOOK, System.Action<ChangeUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ChangeUserAvatarBookAPI" );
				// Int, book list, RESULT.
				ChangeUserAvatarBookAPIResponse response = new ChangeUserAvatarBookAPIResponse {
					USERID = ( int )arguments [0],
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

/******************************************************************/
/** GetMasterGachaListAPI                                           **/

//ガチャ一覧取得 >> システム >> WEBAPI・common・DB紐付け >> マスタ取得（WEBAPI・コモンクラス）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterGachaListAPI ( System.Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetMasterGachaListAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMasterGachaListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterGachaListAPIResponse> success ) {
		return GetMasterGachaListAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// マスタ　ガチャ一覧取得APIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterGachaListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetMasterGachaListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterGachaListAPI" );
			// Int, M_GACHA_LIST list, RESULT.
			GetMasterGachaListAPIResponse response = new GetMasterGachaListAPIResponse {
				USERID = ( int )arguments [0],
				MGACHALIST = ( ( List<M_GACHA_LIST> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
		/** GetLocalGachaRateAPI                                           **/

	//ガチャ一覧画面 >> サーバ >> WEBAPI・コモン >> ユーザ・クライアント間でのローカルガチャレートの取得（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator GetLocalGachaRateAPI ( System.Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Three slots.
			return GetLocalGachaRateAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// ユーザ・クライアント間でのローカルガチャレートの取得API
		/// </summary>
		public IEnumerator GetLocalGachaRateAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetLocalGachaRateAPIResponse> success ) {
			// Forwards with nulls.
			return GetLocalGachaRateAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// ユーザ・クライアント間でのローカルガチャレートの取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetLocalGachaRateAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetLocalGachaRateAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetLocalGachaRateAPI" );
				// Int, L_GACHA_RATE list, RESULT.
				GetLocalGachaRateAPIResponse response = new GetLocalGachaRateAPIResponse {
					USERID = ( int )arguments [0],
					LGACHARATE = ( ( List<L_GACHA_RATE> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

	/******************************************************************/
		/** SellCardAPI                                           **/

	//クエスト関連 >> サーバ:カードテーブルアクセスクラス（追加/選択/変更/削除） >> SellCardAPI・クライアント側対応
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SellCardAPI ( System.Action<SellCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<int> of card ids at 3.
			return SellCardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SellCardAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, System.Action<SellCardAPIResponse> success ) {
			// Null handler.
			return SellCardAPI ( uSERID, uUID, tRANSACTIONID, cARDIDLIST, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SellCardAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> cARDIDLIST, System.Action<SellCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SellCardAPI" );
				// Five slots: int, ID_LIST list, U_STATUS, a boxed int status at 3 and RESULT at
				// 4.
				SellCardAPIResponse response = new SellCardAPIResponse {
					USERID = ( int )arguments [0],
					IDLIST = ( ( List<ID_LIST> )arguments [1] ).ToArray ( ),
					USTATUS = ( U_STATUS )arguments [2],
					STATUS = ( int )arguments [3],
					RESULT = ( RESULT )arguments [4],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** MixUserCardAPI                                           **/

	//カード合成／店舗リニューアル >> システム >> WEBAPI・コモンクラス >> カード合成API（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator MixUserCardAPI ( System.Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Five slots: int, two strings, int mix card id and List<int> of card ids.
			return MixUserCardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (List<int>)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator MixUserCardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<MixUserCardAPIResponse> success ) {
			// No handler passed.
			return MixUserCardAPI ( uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator MixUserCardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<MixUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "MixUserCardAPI" );
				// Six slots: a single L_CARD at 0, the ID_LIST and U_DECK_STATUS lists, U_STATUS
				// at 3, a boxed int success flag at 4 and RESULT at 5.
				MixUserCardAPIResponse response = new MixUserCardAPIResponse {
					LCARD = ( L_CARD )arguments [0],
					IDLIST = ( ( List<ID_LIST> )arguments [1] ).ToArray ( ),
					UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [2] ).ToArray ( ),
					USTATUS = ( U_STATUS )arguments [3],
					SUCCESS = ( int )arguments [4],
					RESULT = ( RESULT )arguments [5],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

		/******************************************************************/
		/** LimitBreakUserCardAPI                                           **/

	//カード強化／店長を助けろ >> システム >> WEBAPI・コモンクラス >> カード強化API（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator LimitBreakUserCardAPI ( System.Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Five slots, the same types and order as MixUserCardAPI.
			return LimitBreakUserCardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (List<int>)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator LimitBreakUserCardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<LimitBreakUserCardAPIResponse> success ) {
			// Forwards with nulls.
			return LimitBreakUserCardAPI ( uSERID, uUID, tRANSACTIONID, mIXCARDID, cARDIDLIST, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator LimitBreakUserCardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mIXCARDID, List<int> cARDIDLIST, System.Action<LimitBreakUserCardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "LimitBreakUserCardAPI" );
				// Same six-slot layout as MixUserCardAPI, looked up under its own name.
				LimitBreakUserCardAPIResponse response = new LimitBreakUserCardAPIResponse {
					LCARD = ( L_CARD )arguments [0],
					IDLIST = ( ( List<ID_LIST> )arguments [1] ).ToArray ( ),
					UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [2] ).ToArray ( ),
					USTATUS = ( U_STATUS )arguments [3],
					SUCCESS = ( int )arguments [4],
					RESULT = ( RESULT )arguments [5],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

/******************************************************************/
/** PublishUserTransferAPI                                           **/

//機種変更 >> サーバ >> WEBAPI >> PublishUserTransfer
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator PublishUserTransferAPI ( System.Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a string password at 3.
		return PublishUserTransferAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator PublishUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, System.Action<PublishUserTransferAPIResponse> success ) {
		return PublishUserTransferAPI ( uSERID, uUID, tRANSACTIONID, pASSWORD, success, null, null, null );
	}

	/// <summary>
	/// PublishUserTransferのサービスを呼び出す
	/// </summary>
	public IEnumerator PublishUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string pASSWORD, System.Action<PublishUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "PublishUserTransferAPI" );
			// Four slots: a boxed int level, a user name string, a U_TRANSFER object and RESULT.
			PublishUserTransferAPIResponse response = new PublishUserTransferAPIResponse {
				LV = ( int )arguments [0],
				USERNAME = ( string )arguments [1],
				UTRANSFER = ( U_TRANSFER )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** ConfirmUserTransferAPI                                           **/

//機種変更 >> サーバ >> WEBAPI >> ConfirmUserTransfer
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ConfirmUserTransferAPI ( System.Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots, with strings for the customer id at 3 and the password at 4.
		return ConfirmUserTransferAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (string)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator ConfirmUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, System.Action<ConfirmUserTransferAPIResponse> success ) {
		return ConfirmUserTransferAPI ( uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, success, null, null, null );
	}

	/// <summary>
	/// ConfirmUserTransferのサービスを呼び出す
	/// </summary>
	public IEnumerator ConfirmUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, System.Action<ConfirmUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ConfirmUserTransferAPI" );
			// Same four-slot layout as PublishUserTransferAPI: int, string, U_TRANSFER, RESULT.
			ConfirmUserTransferAPIResponse response = new ConfirmUserTransferAPIResponse {
				LV = ( int )arguments [0],
				USERNAME = ( string )arguments [1],
				UTRANSFER = ( U_TRANSFER )arguments [2],
				RESULT = ( RESULT )arguments [3],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** StartUserTransferAPI                                           **/

//機種変更 >> サーバ >> WEBAPI >> StartUserTransfer
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator StartUserTransferAPI ( System.Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seven slots: int, two strings, strings for the customer id, password and app version at
		// 3 to 5, and int platform type at 6.
		return StartUserTransferAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (string)paramaters [4], (string)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator StartUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, System.Action<StartUserTransferAPIResponse> success ) {
		return StartUserTransferAPI ( uSERID, uUID, tRANSACTIONID, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE, success, null, null, null );
	}

	/// <summary>
	/// StartUserTransferのサービスを呼び出す
	/// </summary>
	public IEnumerator StartUserTransferAPI ( int uSERID, string uUID, string tRANSACTIONID, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE, System.Action<StartUserTransferAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "StartUserTransferAPI" );
			// Three slots: U_STATUS, U_TRANSFER, RESULT, with no level or name unlike the other
			// transfer calls.
			StartUserTransferAPIResponse response = new StartUserTransferAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				UTRANSFER = ( U_TRANSFER )arguments [1],
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
		/** GetEventScheduleAPI                                           **/

	//イベント開始/終了判定 >> サーバ >> WEBAPI >> 開催中のイベントを取得する
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator GetEventScheduleAPI ( System.Action<GetEventScheduleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Three slots.
			return GetEventScheduleAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 開催中のイベントを取得するAPI
		/// </summary>
		public IEnumerator GetEventScheduleAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetEventScheduleAPIResponse> success ) {
			// Null handler.
			return GetEventScheduleAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// 開催中のイベントを取得するAPIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetEventScheduleAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetEventScheduleAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetEventScheduleAPI" );
				// Five slots: M_EVENT, M_EVENT_QUEST, U_EVENT and U_EVENT_DETAIL lists at 0 to 3,
				// then RESULT at 4.
				GetEventScheduleAPIResponse response = new GetEventScheduleAPIResponse {
					MEVENT = ( ( List<M_EVENT> )arguments [0] ).ToArray ( ),
					MEVENTQUEST = ( ( List<M_EVENT_QUEST> )arguments [1] ).ToArray ( ),
					UEVENT = ( ( List<U_EVENT> )arguments [2] ).ToArray ( ),
					UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [3] ).ToArray ( ),
					RESULT = ( RESULT )arguments [4],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

	/******************************************************************/
		/** PrepareQuestAPI                                           **/

	//クエスト・進行テーブル仮登録・削除処理 >> システム >> WEBAPI >> クエスト準備API >> マガジンモード更新処理
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareQuestAPI ( System.Action<PrepareQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Nine slots: int, two strings, then six ints for the area, stage, quest, deck, friend
			// and playing flag.
			return PrepareQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], (int)paramaters [7], (int)paramaters [8], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareQuestAPIResponse> success ) {
			// No handler passed.
			return PrepareQuestAPI ( uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, dECKID, fRIENDID, iSPLAYING, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "PrepareQuestAPI" );
				// Twenty-three slots. Slots 0 and 1 are single objects (temp status and temp
				// stage), 2 to 20 are lists, 21 is a boxed int status and 22 is RESULT. Slots 17
				// to 20 carry the same event lists as GetEventScheduleAPI.
				PrepareQuestAPIResponse response = new PrepareQuestAPIResponse {
					LTEMPSTATUS = ( L_TEMP_STATUS )arguments [0],
					LTEMPSTAGE = ( L_TEMP_STAGE )arguments [1],
					LTEMPFRIEND = ( ( List<L_TEMP_FRIEND> )arguments [2] ).ToArray ( ),
					LTEMPDECK = ( ( List<L_TEMP_DECK> )arguments [3] ).ToArray ( ),
					LTEMPAVATARSKILL = ( ( List<L_TEMP_AVATAR_SKILL> )arguments [4] ).ToArray ( ),
					LTEMPBATTLESKILL = ( ( List<L_TEMP_BATTLE_SKILL> )arguments [5] ).ToArray ( ),
					LTEMPSKILLUPPER = ( ( List<L_TEMP_SKILL_UPPER> )arguments [6] ).ToArray ( ),
					LTEMPSKILL = ( ( List<L_TEMP_SKILL> )arguments [7] ).ToArray ( ),
					LTEMPENEMY = ( ( List<L_TEMP_ENEMY> )arguments [8] ).ToArray ( ),
					LTEMPENEMYDETAIL = ( ( List<L_TEMP_ENEMY_DETAIL> )arguments [9] ).ToArray ( ),
					LTEMPENEMYDROP = ( ( List<L_TEMP_ENEMY_DROP> )arguments [10] ).ToArray ( ),
					LTEMPCOIN = ( ( List<L_TEMP_COIN> )arguments [11] ).ToArray ( ),
					LTEMPTREASURE = ( ( List<L_TEMP_TREASURE> )arguments [12] ).ToArray ( ),
					LTEMPNOTE = ( ( List<L_TEMP_NOTE> )arguments [13] ).ToArray ( ),
					LTEMPBONUSCHARACTER = ( ( List<L_TEMP_BONUS_CHARACTER> )arguments [14] ).ToArray ( ),
					LTEMPBONUSSYMBOL = ( ( List<L_TEMP_BONUS_SYMBOL> )arguments [15] ).ToArray ( ),
					LTEMPBONUSVOLUME = ( ( List<L_TEMP_BONUS_VOLUME> )arguments [16] ).ToArray ( ),
					MEVENT = ( ( List<M_EVENT> )arguments [17] ).ToArray ( ),
					MEVENTQUEST = ( ( List<M_EVENT_QUEST> )arguments [18] ).ToArray ( ),
					UEVENT = ( ( List<U_EVENT> )arguments [19] ).ToArray ( ),
					UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [20] ).ToArray ( ),
					STATUS = ( int )arguments [21],
					RESULT = ( RESULT )arguments [22],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

		/******************************************************************/
		/** PrepareEventQuestAPI                                           **/

	//クエスト・進行テーブル仮登録・削除処理 >> システム >> WEBAPI >> クエスト準備API >> マガジンモード更新処理
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareEventQuestAPI ( System.Action<PrepareEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			return PrepareEventQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], (int)paramaters [7], (int)paramaters [8], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareEventQuestAPIResponse> success ) {
			// Forwards with nulls.
			return PrepareEventQuestAPI ( uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, dECKID, fRIENDID, iSPLAYING, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator PrepareEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING, System.Action<PrepareEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "PrepareEventQuestAPI" );
				// Same twenty-three-slot layout as PrepareQuestAPI, so an ArrayList built for one
				// can be registered under both names.
				PrepareEventQuestAPIResponse response = new PrepareEventQuestAPIResponse {
					LTEMPSTATUS = ( L_TEMP_STATUS )arguments [0],
					LTEMPSTAGE = ( L_TEMP_STAGE )arguments [1],
					LTEMPFRIEND = ( ( List<L_TEMP_FRIEND> )arguments [2] ).ToArray ( ),
					LTEMPDECK = ( ( List<L_TEMP_DECK> )arguments [3] ).ToArray ( ),
					LTEMPAVATARSKILL = ( ( List<L_TEMP_AVATAR_SKILL> )arguments [4] ).ToArray ( ),
					LTEMPBATTLESKILL = ( ( List<L_TEMP_BATTLE_SKILL> )arguments [5] ).ToArray ( ),
					LTEMPSKILLUPPER = ( ( List<L_TEMP_SKILL_UPPER> )arguments [6] ).ToArray ( ),
					LTEMPSKILL = ( ( List<L_TEMP_SKILL> )arguments [7] ).ToArray ( ),
					LTEMPENEMY = ( ( List<L_TEMP_ENEMY> )arguments [8] ).ToArray ( ),
					LTEMPENEMYDETAIL = ( ( List<L_TEMP_ENEMY_DETAIL> )arguments [9] ).ToArray ( ),
					LTEMPENEMYDROP = ( ( List<L_TEMP_ENEMY_DROP> )arguments [10] ).ToArray ( ),
					LTEMPCOIN = ( ( List<L_TEMP_COIN> )arguments [11] ).ToArray ( ),
					LTEMPTREASURE = ( ( List<L_TEMP_TREASURE> )arguments [12] ).ToArray ( ),
					LTEMPNOTE = ( ( List<L_TEMP_NOTE> )arguments [13] ).ToArray ( ),
					LTEMPBONUSCHARACTER = ( ( List<L_TEMP_BONUS_CHARACTER> )arguments [14] ).ToArray ( ),
					LTEMPBONUSSYMBOL = ( ( List<L_TEMP_BONUS_SYMBOL> )arguments [15] ).ToArray ( ),
					LTEMPBONUSVOLUME = ( ( List<L_TEMP_BONUS_VOLUME> )arguments [16] ).ToArray ( ),
					MEVENT = ( ( List<M_EVENT> )arguments [17] ).ToArray ( ),
					MEVENTQUEST = ( ( List<M_EVENT_QUEST> )arguments [18] ).ToArray ( ),
					UEVENT = ( ( List<U_EVENT> )arguments [19] ).ToArray ( ),
					UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [20] ).ToArray ( ),
					STATUS = ( int )arguments [21],
					RESULT = ( RESULT )arguments [22],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** StartQuestAPI                                           **/

	//クエスト・進行テーブル仮登録・削除処理 >> システム >> WEBAPI >> クエスト開始API >> マガジンモード更新処理
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartQuestAPI ( System.Action<StartQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Seven slots: int, two strings, then ints for the area, stage, quest and playing
			// flag.
			return StartQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, System.Action<StartQuestAPIResponse> success ) {
			// Null handler.
			return StartQuestAPI ( uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, iSPLAYING, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int iSPLAYING, System.Action<StartQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "StartQuestAPI" );
				// Four slots: a boxed int playing flag at 0 (taken from registration, not from
				// iSPLAYING), U_STATUS, a U_QUEST_DETAIL list and RESULT.
				StartQuestAPIResponse response = new StartQuestAPIResponse {
					ISPLAYING = ( int )arguments [0],
					USTATUS = ( U_STATUS )arguments [1],
					UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [2] ).ToArray ( ),
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** StartEventQuestAPI                                           **/

	//クエスト・進行テーブル仮登録・削除処理 >> システム >> WEBAPI >> クエスト開始API >> マガジンモード更新処理
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartEventQuestAPI ( System.Action<StartEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Seven slots: int, two strings, ints for the event id, event quest id, sub id and
			// playing flag.
			return StartEventQuestAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int iSPLAYING, System.Action<StartEventQuestAPIResponse> success ) {
			// No handler passed.
			return StartEventQuestAPI ( uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, iSPLAYING, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator StartEventQuestAPI ( int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int iSPLAYING, System.Action<StartEventQuestAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "StartEventQuestAPI" );
				// Like StartQuestAPI, but slot 2 holds a U_EVENT_DETAIL list.
				StartEventQuestAPIResponse response = new StartEventQuestAPIResponse {
					ISPLAYING = ( int )arguments [0],
					USTATUS = ( U_STATUS )arguments [1],
					UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [2] ).ToArray ( ),
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

	/******************************************************************/
		/** GetPresentListAPI                                           **/

	//プレゼント >> システム >> WEBAPI >> プレゼント一覧取得API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator GetPresentListAPI ( System.Action<GetPresentListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Three slots.
			return GetPresentListAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// プレゼント一覧取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetPresentListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetPresentListAPIResponse> success ) {
			// Forwards with nulls.
			return GetPresentListAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
		}

		/// <summary>
		/// プレゼント一覧取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetPresentListAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetPresentListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetPresentListAPI" );
				// Two slots: L_PRESENT list and RESULT.
				GetPresentListAPIResponse response = new GetPresentListAPIResponse {
					LPRESENT = ( ( List<L_PRESENT> )arguments [0] ).ToArray ( ),
					RESULT = ( RESULT )arguments [1],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** ReceivePresentAPI                                           **/

	//プレゼント報酬受け取り >> システム >> WEBAPI >> プレゼント報酬付与API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ReceivePresentAPI ( System.Action<ReceivePresentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a List<int> of present ids at 3.
			return ReceivePresentAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// プレゼント報酬付与APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceivePresentAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> pRESENTIDLIST, System.Action<ReceivePresentAPIResponse> success ) {
			// Null handler.
			return ReceivePresentAPI ( uSERID, uUID, tRANSACTIONID, pRESENTIDLIST, success, null, null, null );
		}

		/// <summary>
		/// プレゼント報酬付与APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceivePresentAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> pRESENTIDLIST, System.Action<ReceivePresentAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ReceivePresentAPI" );
				// Nine slots: a boxed bool at 0 (a boxed int there fails the unbox), the ID_LIST
				// list, U_STATUS at 2, five reward lists at 3 to 7 and RESULT at 8.
				ReceivePresentAPIResponse response = new ReceivePresentAPIResponse {
					ISSUCCESS = ( bool )arguments [0],
					IDLIST = ( ( List<ID_LIST> )arguments [1] ).ToArray ( ),
					USTATUS = ( U_STATUS )arguments [2],
					LBOOK = ( ( List<L_BOOK> )arguments [3] ).ToArray ( ),
					LCARD = ( ( List<L_CARD> )arguments [4] ).ToArray ( ),
					LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [5] ).ToArray ( ),
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [6] ).ToArray ( ),
					LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [7] ).ToArray ( ),
					RESULT = ( RESULT )arguments [8],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

	/******************************************************************/
	/** ChangeCostumeAPI                                           **/

//店舗リニューアル / プレゼント >> システム >> WEBAPI >> 衣装変更（衣装・アクセサリ・ペット）API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ChangeCostumeAPI ( System.Action<ChangeCostumeAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, two strings, a List<U_AVATAR> at 3 and a List<U_AVATAR_ITEM> at 4.
		return ChangeCostumeAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR>)paramaters [3], (List<U_AVATAR_ITEM>)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator ChangeCostumeAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<ChangeCostumeAPIResponse> success ) {
		return ChangeCostumeAPI ( uSERID, uUID, tRANSACTIONID, uAVATAR, uAVATARITEM, success, null, null, null );
	}

	/// <summary>
	/// 衣装変更APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ChangeCostumeAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM, System.Action<ChangeCostumeAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ChangeCostumeAPI" );
			// Six slots: int, avatar list, item list, deck status list, a boxed int over-cost flag
			// at 4 and RESULT at 5.
			ChangeCostumeAPIResponse response = new ChangeCostumeAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [2] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [3] ).ToArray ( ),
				ISOVERCOST = ( int )arguments [4],
				RESULT = ( RESULT )arguments [5],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** ChangeCharacterAPI                                           **/

//店舗リニューアル / ﾗｲﾝﾊﾟｽ　/　ｷｬﾗｸﾀｰ交換 >> システム >> WEBAPI >> キャラクター交換API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ChangeCharacterAPI ( System.Action<ChangeCharacterAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a List<U_AVATAR> at 3.
		return ChangeCharacterAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_AVATAR>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator ChangeCharacterAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<ChangeCharacterAPIResponse> success ) {
		return ChangeCharacterAPI ( uSERID, uUID, tRANSACTIONID, uAVATAR, success, null, null, null );
	}

	/// <summary>
	/// キャラクター交換APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ChangeCharacterAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, System.Action<ChangeCharacterAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ChangeCharacterAPI" );
			// Five slots. Slot 3 must be a List<U_STATUS> converted to an array, where most APIs
			// here take a single U_STATUS, so registering one status object throws
			// InvalidCastException. Slot 4 is RESULT.
			ChangeCharacterAPIResponse response = new ChangeCharacterAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [2] ).ToArray ( ),
				USTATUS = ( ( List<U_STATUS> )arguments [3] ).ToArray ( ),
				RESULT = ( RESULT )arguments [4],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** CreateUserAvatarAPI                                           **/

//ﾗｲﾝﾊﾟｽ　/　ｷｬﾗｸﾀｰ取得 >> システム >> WEBAPI >> ｷｬﾗｸﾀｰ解禁API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator CreateUserAvatarAPI ( System.Action<CreateUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int character id at 3.
		return CreateUserAvatarAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator CreateUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, int cHARACTERID, System.Action<CreateUserAvatarAPIResponse> success ) {
		return CreateUserAvatarAPI ( uSERID, uUID, tRANSACTIONID, cHARACTERID, success, null, null, null );
	}

	/// <summary>
	/// ｷｬﾗｸﾀｰ解禁APIのサービスを呼び出す
	/// </summary>
	public IEnumerator CreateUserAvatarAPI ( int uSERID, string uUID, string tRANSACTIONID, int cHARACTERID, System.Action<CreateUserAvatarAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "CreateUserAvatarAPI" );
			// Six slots: int, avatar, item and book lists at 1 to 3, a boxed int error code at 4
			// and RESULT at 5.
			CreateUserAvatarAPIResponse response = new CreateUserAvatarAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [2] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [3] ).ToArray ( ),
				ERRCODE = ( int )arguments [4],
				RESULT = ( RESULT )arguments [5],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** RecycleAvatarItemAPI                                           **/

//見習いドレス・礼装分解」 >> システム >> WEBAPI >> 見習いドレス・礼装分解
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator RecycleAvatarItemAPI ( System.Action<RecycleAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a List<int> of ids at 3.
		return RecycleAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<int>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator RecycleAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> iD, System.Action<RecycleAvatarItemAPIResponse> success ) {
		return RecycleAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, iD, success, null, null, null );
	}

	/// <summary>
	/// 見習いドレス・礼装分解APIのサービスを呼び出す
	/// </summary>
	public IEnumerator RecycleAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, List<int> iD, System.Action<RecycleAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "RecycleAvatarItemAPI" );
			// Eleven slots: int 0, U_STATUS 1, INT_LIST list 2, book and card lists 3 and 4, item
			// and material lists 5 and 6, CNT_LIST list 7, avatar book list 8, int error code 9
			// and RESULT 10.
			RecycleAvatarItemAPIResponse response = new RecycleAvatarItemAPIResponse {
				USERID = ( int )arguments [0],
				USTATUS = ( U_STATUS )arguments [1],
				INTLIST = ( ( List<INT_LIST> )arguments [2] ).ToArray ( ),
				LBOOK = ( ( List<L_BOOK> )arguments [3] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [4] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [5] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [6] ).ToArray ( ),
				CNTLIST = ( ( List<CNT_LIST> )arguments [7] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [8] ).ToArray ( ),
				ERRCODE = ( int )arguments [9],
				RESULT = ( RESULT )arguments [10],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** RankUpAvatarItemAPI                                           **/

//見習いドレス・礼装強化 >> システム >> WEBAPI >> 見習いドレス・礼装ランクアップ
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator RankUpAvatarItemAPI ( System.Action<RankUpAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, two strings, int avatar item id at 3 and int rank at 4.
		return RankUpAvatarItemAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator RankUpAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, int uAVATARITEMID, int rANK, System.Action<RankUpAvatarItemAPIResponse> success ) {
		return RankUpAvatarItemAPI ( uSERID, uUID, tRANSACTIONID, uAVATARITEMID, rANK, success, null, null, null );
	}

	/// <summary>
	/// 見習いドレス・礼装ランクアップAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator RankUpAvatarItemAPI ( int uSERID, string uUID, string tRANSACTIONID, int uAVATARITEMID, int rANK, System.Action<RankUpAvatarItemAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "RankUpAvatarItemAPI" );
			// Nine slots: int, five lists at 1 to 5 (avatar, book, item, material, deck status),
			// U_STATUS at 6, int error code at 7 and RESULT at 8.
			RankUpAvatarItemAPIResponse response = new RankUpAvatarItemAPIResponse {
				USERID = ( int )arguments [0],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [1] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [2] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [3] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [4] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [5] ).ToArray ( ),
				USTATUS = ( U_STATUS )arguments [6],
				ERRCODE = ( int )arguments [7],
				RESULT = ( RESULT )arguments [8],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** ExecGachaAPI                                           **/

//ガチャ処理／バナー導線整理（ガチャバナー処理） >> システム >> WEBAPI ガチャ実行（WEBAPI・コモンクラス）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ExecGachaAPI ( System.Action<ExecGachaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seven slots: int, two strings, then ints for the gacha id, given limit, owned point and
		// owned stone at 3 to 6.
		return ExecGachaAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator ExecGachaAPI ( int uSERID, string uUID, string tRANSACTIONID, int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE, System.Action<ExecGachaAPIResponse> success ) {
		return ExecGachaAPI ( uSERID, uUID, tRANSACTIONID, gACHAID, gIVENLIMIT, oWNEDPOINT, oWNEDSTONE, success, null, null, null );
	}

	/// <summary>
	/// ガチャ実行APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ExecGachaAPI ( int uSERID, string uUID, string tRANSACTIONID, int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE, System.Action<ExecGachaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ExecGachaAPI" );
			// Seven slots: int, L_BOOK list, L_CARD list, ID_LIST list, U_STATUS at 4, int error
			// code at 5 and RESULT at 6. The pulled cards are whatever was registered, independent
			// of gACHAID.
			ExecGachaAPIResponse response = new ExecGachaAPIResponse {
				USERID = ( int )arguments [0],
				LBOOK = ( ( List<L_BOOK> )arguments [1] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [2] ).ToArray ( ),
				IDLIST = ( ( List<ID_LIST> )arguments [3] ).ToArray ( ),
				USTATUS = ( U_STATUS )arguments [4],
				ERRCODE = ( int )arguments [5],
				RESULT = ( RESULT )arguments [6],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}


/******************************************************************/
/** EditProfileAPI                                           **/

//「プロフィール変更画面」に所有見習いドレス・礼装一覧を追加 >> システム >> WEBAPI >> プロフィール変更API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator EditProfileAPI ( System.Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a string comment at 3.
		return EditProfileAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator EditProfileAPI ( int uSERID, string uUID, string tRANSACTIONID, string cOMMENT, System.Action<EditProfileAPIResponse> success ) {
		return EditProfileAPI ( uSERID, uUID, tRANSACTIONID, cOMMENT, success, null, null, null );
	}

	/// <summary>
	/// プロフィール変更APIのサービスを呼び出す
	/// </summary>
	public IEnumerator EditProfileAPI ( int uSERID, string uUID, string tRANSACTIONID, string cOMMENT, System.Action<EditProfileAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "EditProfileAPI" );
			// Three slots: U_STATUS, a boxed int status and RESULT.
			EditProfileAPIResponse response = new EditProfileAPIResponse {
				USTATUS = ( U_STATUS )arguments [0],
				STATUS = ( int )arguments [1],
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
		/** GetMissionListAPI                                           **/

	//ミッション報酬受け取り >> システム >> WEBAPI >> ミッションリスト取得API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator GetMissionListAPI ( System.Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Five slots: int, two strings, int last mission id at 3 and a string last-update
			// value at 4.
			return GetMissionListAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (string)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// ミッションリスト取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetMissionListAPI ( int uSERID, string uUID, string tRANSACTIONID, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMissionListAPIResponse> success ) {
			// Forwards with nulls.
			return GetMissionListAPI ( uSERID, uUID, tRANSACTIONID, lASTMISSIONID, lASTUPDATEDATE, success, null, null, null );
		}

		/// <summary>
		/// ミッションリスト取得APIのサービスを呼び出す
		/// </summary>
		public IEnumerator GetMissionListAPI ( int uSERID, string uUID, string tRANSACTIONID, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMissionListAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "GetMissionListAPI" );
				// Three slots: L_MISSION list, L_REWARD list, RESULT.
				GetMissionListAPIResponse response = new GetMissionListAPIResponse {
					LMISSION = ( ( List<L_MISSION> )arguments [0] ).ToArray ( ),
					LREWARD = ( ( List<L_REWARD> )arguments [1] ).ToArray ( ),
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** ReceiveMissionRewardAPI                                           **/

	//ミッション報酬受け取り >> システム >> WEBAPI >> ミッション報酬受取API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI ( System.Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with the int mission id at 3.
			return ReceiveMissionRewardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// ミッション報酬受取APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, System.Action<ReceiveMissionRewardAPIResponse> success ) {
			// Null handler.
			return ReceiveMissionRewardAPI ( uSERID, uUID, tRANSACTIONID, mISSIONID, success, null, null, null );
		}

		/// <summary>
		/// ミッション報酬受取APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceiveMissionRewardAPI ( int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, System.Action<ReceiveMissionRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ReceiveMissionRewardAPI" );
				// Ten slots: a boxed bool at 0, ints for the status and mission id at 1 and 2,
				// U_STATUS at 3, five lists at 4 to 8 and RESULT at 9.
				ReceiveMissionRewardAPIResponse response = new ReceiveMissionRewardAPIResponse {
					ISSUCCESS = ( bool )arguments [0],
					STATUS = ( int )arguments [1],
					MISSIONID = ( int )arguments [2],
					USTATUS = ( U_STATUS )arguments [3],
					LBOOK = ( ( List<L_BOOK> )arguments [4] ).ToArray ( ),
					LCARD = ( ( List<L_CARD> )arguments [5] ).ToArray ( ),
					LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [6] ).ToArray ( ),
					LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [7] ).ToArray ( ),
					LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [8] ).ToArray ( ),
					RESULT = ( RESULT )arguments [9],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

		/******************************************************************/
		/** ClearMissionAPI                                           **/

	//ミッション報酬受け取り >> システム >> WEBAPI >> ミッションクリアAPI
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ClearMissionAPI ( System.Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Six slots: int, two strings, then ints for the mission id, mission type and platform
			// type.
			return ClearMissionAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// ミッションクリアAPIのサービスを呼び出す
		/// </summary>
		public IEnumerator ClearMissionAPI ( int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, System.Action<ClearMissionAPIResponse> success ) {
			// No handler passed.
			return ClearMissionAPI ( uSERID, uUID, tRANSACTIONID, mISSIONID, mISSIONTYPE, pLATFORMTYPE, success, null, null, null );
		}

		/// <summary>
		/// ミッションクリアAPIのサービスを呼び出す
		/// </summary>
		public IEnumerator ClearMissionAPI ( int uSERID, string uUID, string tRANSACTIONID, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE, System.Action<ClearMissionAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ClearMissionAPI" );
				// Four slots: ints for the mission id and clear flag, a move URL string at 2 and
				// RESULT at 3.
				ClearMissionAPIResponse response = new ClearMissionAPIResponse {
					MISSIONID = ( int )arguments [0],
					ISCLEAR = ( int )arguments [1],
					MOVEURL = ( string )arguments [2],
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

	/******************************************************************/
		/** AcceptInvitationAPI                                           **/

	//招待コード入力画面表示 >> システム >> WEBAPI >> 招待コード入力API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator AcceptInvitationAPI ( System.Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a string invite code at 3.
			return AcceptInvitationAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 招待コード入力APIのサービスを呼び出す
		/// </summary>
		public IEnumerator AcceptInvitationAPI ( int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, System.Action<AcceptInvitationAPIResponse> success ) {
			// Forwards with nulls.
			return AcceptInvitationAPI ( uSERID, uUID, tRANSACTIONID, iNVITECODE, success, null, null, null );
		}

		/// <summary>
		/// 招待コード入力APIのサービスを呼び出す
		/// </summary>
		public IEnumerator AcceptInvitationAPI ( int uSERID, string uUID, string tRANSACTIONID, string iNVITECODE, System.Action<AcceptInvitationAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "AcceptInvitationAPI" );
				// Five slots: a boxed bool, a message string, U_STATUS, an L_REWARD list and
				// RESULT.
				AcceptInvitationAPIResponse response = new AcceptInvitationAPIResponse {
					ISSUCCESS = ( bool )arguments [0],
					MESSAGE = ( string )arguments [1],
					USTATUS = ( U_STATUS )arguments [2],
					LREWARD = ( ( List<L_REWARD> )arguments [3] ).ToArray ( ),
					RESULT = ( RESULT )arguments [4],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

		/******************************************************************/
		/** ReceiveCampaignRewardAPI                                           **/

	//招待コード入力画面表示 >> システム >> WEBAPI >> キャンペーン報酬付与API
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator ReceiveCampaignRewardAPI ( System.Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a string serial code at 3.
			return ReceiveCampaignRewardAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// キャンペーン報酬付与APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceiveCampaignRewardAPI ( int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, System.Action<ReceiveCampaignRewardAPIResponse> success ) {
			// Null handler.
			return ReceiveCampaignRewardAPI ( uSERID, uUID, tRANSACTIONID, sERIALCODE, success, null, null, null );
		}

		/// <summary>
		/// キャンペーン報酬付与APIのサービスを呼び出す
		/// </summary>
		public IEnumerator ReceiveCampaignRewardAPI ( int uSERID, string uUID, string tRANSACTIONID, string sERIALCODE, System.Action<ReceiveCampaignRewardAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "ReceiveCampaignRewardAPI" );
				// Same five-slot layout as AcceptInvitationAPI: bool, string, U_STATUS, reward
				// list, RESULT.
				ReceiveCampaignRewardAPIResponse response = new ReceiveCampaignRewardAPIResponse {
					ISSUCCESS = ( bool )arguments [0],
					MESSAGE = ( string )arguments [1],
					USTATUS = ( U_STATUS )arguments [2],
					LREWARD = ( ( List<L_REWARD> )arguments [3] ).ToArray ( ),
					RESULT = ( RESULT )arguments [4],
					};
				success ( response );
			}
			// Yields once.
			yield return null;
		}

	/******************************************************************/
	/** ChangeUserTutorialAPI                                           **/

//チュートリアルを「見習いドレス・礼装のテーブル移行に伴う」修正を行う >> システム >> システム >> サーバー >> WEBAPI >> チュートリアル変更API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator ChangeUserTutorialAPI ( System.Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a List<U_TUTORIAL> at 3.
		return ChangeUserTutorialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_TUTORIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator ChangeUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, System.Action<ChangeUserTutorialAPIResponse> success ) {
		return ChangeUserTutorialAPI ( uSERID, uUID, tRANSACTIONID, uTUTORIAL, success, null, null, null );
	}

	/// <summary>
	/// チュートリアル変更APIのサービスを呼び出す
	/// </summary>
	public IEnumerator ChangeUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, System.Action<ChangeUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "ChangeUserTutorialAPI" );
			// Three slots: int, U_TUTORIAL list, RESULT. The tutorial list returned is the
			// registered one, not the uTUTORIAL argument.
			ChangeUserTutorialAPIResponse response = new ChangeUserTutorialAPIResponse {
				USERID = ( int )arguments [0],
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** SetUserTutorialAPI                                           **/

//チュートリアルを「見習いドレス・礼装のテーブル移行に伴う」修正を行う　スマホびっくり箱　スマホ感謝祭>>システム >> WEBAPI>>SetUserTutorial
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator SetUserTutorialAPI ( System.Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a List<U_TUTORIAL> at 3.
		return SetUserTutorialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (List<U_TUTORIAL>)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator SetUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, System.Action<SetUserTutorialAPIResponse> success ) {
		return SetUserTutorialAPI ( uSERID, uUID, tRANSACTIONID, uTUTORIAL, success, null, null, null );
	}

	/// <summary>
	/// SetUserTutorialAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator SetUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, List<U_TUTORIAL> uTUTORIAL, System.Action<SetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "SetUserTutorialAPI" );
			// Int, U_TUTORIAL list, RESULT.
			SetUserTutorialAPIResponse response = new SetUserTutorialAPIResponse {
				USERID = ( int )arguments [0],
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

	/******************************************************************/
	/** GetUserTutorialAPI                                           **/

//チュートリアルを「見習いドレス・礼装のテーブル移行に伴う」修正を行う　スマホびっくり箱　スマホ感謝祭>>システム >> WEBAPI>>GetUserTutorial
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserTutorialAPI ( System.Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Three slots.
		return GetUserTutorialAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator GetUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserTutorialAPIResponse> success ) {
		return GetUserTutorialAPI ( uSERID, uUID, tRANSACTIONID, success, null, null, null );
	}

	/// <summary>
	/// GetUserTutorialAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserTutorialAPI ( int uSERID, string uUID, string tRANSACTIONID, System.Action<GetUserTutorialAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserTutorialAPI" );
			// Int, U_TUTORIAL list, RESULT, the same layout as the two tutorial calls above.
			GetUserTutorialAPIResponse response = new GetUserTutorialAPIResponse {
				USERID = ( int )arguments [0],
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [1] ).ToArray ( ),
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
		/** SetUserNameAPI                                           **/

	//チュートリアル関連 >> システム >> WEBAPI・Common・テーブル間紐付け >> チュートリアル用ユーザー名登録API（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserNameAPI ( System.Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with a string user name at 3.
			return SetUserNameAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserNameAPI ( int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, System.Action<SetUserNameAPIResponse> success ) {
			// No handler passed.
			return SetUserNameAPI ( uSERID, uUID, tRANSACTIONID, uSERNAME, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator SetUserNameAPI ( int uSERID, string uUID, string tRANSACTIONID, string uSERNAME, System.Action<SetUserNameAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "SetUserNameAPI" );
				// Four slots: int, U_STATUS, a boxed int error code and RESULT.
				SetUserNameAPIResponse response = new SetUserNameAPIResponse {
					USERID = ( int )arguments [0],
					USTATUS = ( U_STATUS )arguments [1],
					ERRCODE = ( int )arguments [2],
					RESULT = ( RESULT )arguments [3],
					};
				success ( response );
			}
			// Single yield.
			yield return null;
		}

		/******************************************************************/
		/** RecoveryUserStaminaAPI                                           **/

	//チュートリアル関連 >> システム >> WEBAPI・Common・テーブル間紐付け >> スタミナ回復API（WEBAPI・コモンクラス）
		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator RecoveryUserStaminaAPI ( System.Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
			// Four slots, with the int stone count at 3.
			return RecoveryUserStaminaAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator RecoveryUserStaminaAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, System.Action<RecoveryUserStaminaAPIResponse> success ) {
			// Forwards with nulls.
			return RecoveryUserStaminaAPI ( uSERID, uUID, tRANSACTIONID, sTONECNT, success, null, null, null );
		}

		/// <summary>
		/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
		/// </summary>
		public IEnumerator RecoveryUserStaminaAPI ( int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, System.Action<RecoveryUserStaminaAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
			if ( !HandleError ( error ) ) {
				ArrayList arguments = GetDummySuccess ( "RecoveryUserStaminaAPI" );
				// Three slots: U_STATUS, a boxed int error code and RESULT.
				RecoveryUserStaminaAPIResponse response = new RecoveryUserStaminaAPIResponse {
					USTATUS = ( U_STATUS )arguments [0],
					ERRCODE = ( int )arguments [1],
					RESULT = ( RESULT )arguments [2],
					};
				success ( response );
			}
			// One yield.
			yield return null;
		}

/******************************************************************/
/** StartAppAPI                                           **/

//起動時のマスター更新でファイル形式にファイル名を追加 >> システム >> WEBAPI >> アプリ起動API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator StartAppAPI ( System.Action<StartAppAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Five slots: int, three strings (the last is the app version) and int platform type at 4.
		return StartAppAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator StartAppAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, System.Action<StartAppAPIResponse> success ) {
		return StartAppAPI ( uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, null, null, null );
	}

	/// <summary>
	/// アプリ起動APIのサービスを呼び出す
	/// </summary>
	public IEnumerator StartAppAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, System.Action<StartAppAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "StartAppAPI" );
			// Three slots: two boxed bools for the new-version and init-data flags, then RESULT.
			// Registering ints instead of bools throws InvalidCastException on unboxing.
			StartAppAPIResponse response = new StartAppAPIResponse {
				EXISTNEWVERSION = ( bool )arguments [0],
				ISINITDATA = ( bool )arguments [1],
				RESULT = ( RESULT )arguments [2],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

/******************************************************************/
/** GetUserTableAPI                                           **/

//事前ダウンロード >> ユーザテ＞ブルの通信を、事前ダウンロードのみに使われるクエスト・クエストデータ以外全てのテーブルの通信に変更 >> WEBAPI >> IUserTable作成 >> GETテーブル記述（セーブ・ロードのテーブル処理概念に破門しないよう記述する。）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetUserTableAPI ( System.Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with a string table id at 3.
		return GetUserTableAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetUserTableAPI ( int uSERID, string uUID, string tRANSACTIONID, string tABLEID, System.Action<GetUserTableAPIResponse> success ) {
		return GetUserTableAPI ( uSERID, uUID, tRANSACTIONID, tABLEID, success, null, null, null );
	}

	/// <summary>
	/// GetUserTableAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetUserTableAPI ( int uSERID, string uUID, string tRANSACTIONID, string tABLEID, System.Action<GetUserTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetUserTableAPI" );
			// Eighteen slots: lists at 0 to 15, where slot 9 is a List<U_QUEST> and slot 11 a
			// List<U_STATUS> (lists here, single objects elsewhere), a table id string at 16 and
			// RESULT at 17. The table id returned is the registered string, not the tABLEID
			// argument.
			GetUserTableAPIResponse response = new GetUserTableAPIResponse {
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [0] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [1] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [2] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [3] ).ToArray ( ),
				LBOOK = ( ( List<L_BOOK> )arguments [4] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [5] ).ToArray ( ),
				UDECK = ( ( List<U_DECK> )arguments [6] ).ToArray ( ),
				UDECKSTATUS = ( ( List<U_DECK_STATUS> )arguments [7] ).ToArray ( ),
				UMATERIAL = ( ( List<U_MATERIAL> )arguments [8] ).ToArray ( ),
				UQUEST = ( ( List<U_QUEST> )arguments [9] ).ToArray ( ),
				UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [10] ).ToArray ( ),
				USTATUS = ( ( List<U_STATUS> )arguments [11] ).ToArray ( ),
				UTUTORIAL = ( ( List<U_TUTORIAL> )arguments [12] ).ToArray ( ),
				LFRIEND = ( ( List<L_FRIEND> )arguments [13] ).ToArray ( ),
				UEVENT = ( ( List<U_EVENT> )arguments [14] ).ToArray ( ),
				UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [15] ).ToArray ( ),
				TABLEID = ( string )arguments [16],
				RESULT = ( RESULT )arguments [17],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

/******************************************************************/
/** GetMasterTableAPI                                           **/

//フレンド関連 >> フレンド貸し出し（サーバ） >> オブジェクトテーブル一括取得APIクラス製作（Commond層・Api層） >> GetMasterTableAPI作成
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMasterTableAPI ( System.Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seven slots: int, two strings, strings for the category and table id at 3 and 4, and
		// ints for the platform and download count at 5 and 6.
		return GetMasterTableAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (string)paramaters [4], (int)paramaters [5], (int)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator GetMasterTableAPI ( int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, System.Action<GetMasterTableAPIResponse> success ) {
		return GetMasterTableAPI ( uSERID, uUID, tRANSACTIONID, cATEGORY, tABLEID, pLATFORM, dOWNLOADCNT, success, null, null, null );
	}

	/// <summary>
	/// GetMasterTableAPIのサービスを呼び出す
	/// </summary>
	public IEnumerator GetMasterTableAPI ( int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, System.Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMasterTableAPI" );
			// Forty-one slots. Slot 0 is a single U_QUEST, slots 1 to 36 are lists, 37 and 38 are
			// boxed ints for the download count and maximum, 39 is the table id string and 40 is
			// RESULT. For example, registering 2 and 5 at 37 and 38 reports download 2 of 5 on
			// every call, because nothing advances the count.
			GetMasterTableAPIResponse response = new GetMasterTableAPIResponse {
				UQUEST = ( U_QUEST )arguments [0],
				UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [1] ).ToArray ( ),
				LBOOK = ( ( List<L_BOOK> )arguments [2] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [3] ).ToArray ( ),
				LGACHARATE = ( ( List<L_GACHA_RATE> )arguments [4] ).ToArray ( ),
				LMISSION = ( ( List<L_MISSION> )arguments [5] ).ToArray ( ),
				LREWARD = ( ( List<L_REWARD> )arguments [6] ).ToArray ( ),
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [7] ).ToArray ( ),
				LUSERAVATARBOOK = ( ( List<L_USER_AVATAR_BOOK> )arguments [8] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [9] ).ToArray ( ),
				LUSERAVATARMATERIAL = ( ( List<L_USER_AVATAR_MATERIAL> )arguments [10] ).ToArray ( ),
				MAREA = ( ( List<M_AREA> )arguments [11] ).ToArray ( ),
				MATTRIBUTE = ( ( List<M_ATTRIBUTE> )arguments [12] ).ToArray ( ),
				MAVATARITEMRANKUPMATERIALITEM = ( ( List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> )arguments [13] ).ToArray ( ),
				MBATTLESOUND = ( ( List<M_BATTLE_SOUND> )arguments [14] ).ToArray ( ),
				MCARD = ( ( List<M_CARD> )arguments [15] ).ToArray ( ),
				MCHARACTER = ( ( List<M_CHARACTER> )arguments [16] ).ToArray ( ),
				MEFFECT = ( ( List<M_EFFECT> )arguments [17] ).ToArray ( ),
				MEVENT = ( ( List<M_EVENT> )arguments [18] ).ToArray ( ),
				MEVENTQUEST = ( ( List<M_EVENT_QUEST> )arguments [19] ).ToArray ( ),
				MGACHALIST = ( ( List<M_GACHA_LIST> )arguments [20] ).ToArray ( ),
				MHOMEBANNER = ( ( List<M_HOME_BANNER> )arguments [21] ).ToArray ( ),
				MINFORMATION = ( ( List<M_INFORMATION> )arguments [22] ).ToArray ( ),
				MMUSIC = ( ( List<M_MUSIC> )arguments [23] ).ToArray ( ),
				MQUEST = ( ( List<M_QUEST> )arguments [24] ).ToArray ( ),
				MSETTING = ( ( List<M_SETTING> )arguments [25] ).ToArray ( ),
				MSKILL = ( ( List<M_SKILL> )arguments [26] ).ToArray ( ),
				MSKILLDETAIL = ( ( List<M_SKILL_DETAIL> )arguments [27] ).ToArray ( ),
				MSKILLGROWTH = ( ( List<M_SKILL_GROWTH> )arguments [28] ).ToArray ( ),
				MSKILLTARGET = ( ( List<M_SKILL_TARGET> )arguments [29] ).ToArray ( ),
				MSOUND = ( ( List<M_SOUND> )arguments [30] ).ToArray ( ),
				MSTAGE = ( ( List<M_STAGE> )arguments [31] ).ToArray ( ),
				MTARGET = ( ( List<M_TARGET> )arguments [32] ).ToArray ( ),
				MTARGETCHARACTER = ( ( List<M_TARGET_CHARACTER> )arguments [33] ).ToArray ( ),
				MTARGETSET = ( ( List<M_TARGET_SET> )arguments [34] ).ToArray ( ),
				MTEXT = ( ( List<M_TEXT> )arguments [35] ).ToArray ( ),
				MTUTORIALNAVILIST = ( ( List<M_TUTORIAL_NAVI_LIST> )arguments [36] ).ToArray ( ),
				DOWNLOADCNT = ( int )arguments [37],
				DOWNLOADMAXCNT = ( int )arguments [38],
				TABLEID = ( string )arguments [39],
				RESULT = ( RESULT )arguments [40],
				};
			success ( response );
		}
		// One yield.
		yield return null;
	}

/******************************************************************/
/** CheckMasterTableAPI                                           **/

//システム共通 >> システム >> WEBAPI  >> マスターテーブル更新チェック API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator CheckMasterTableAPI ( System.Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Four slots, with the int platform at 3.
		return CheckMasterTableAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Null handler.
	/// </summary>
	public IEnumerator CheckMasterTableAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<CheckMasterTableAPIResponse> success ) {
		return CheckMasterTableAPI ( uSERID, uUID, tRANSACTIONID, pLATFORM, success, null, null, null );
	}

	/// <summary>
	/// マスターテーブル更新チェック APIのサービスを呼び出す
	/// </summary>
	public IEnumerator CheckMasterTableAPI ( int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "CheckMasterTableAPI" );
			// Two slots: an M_MASTER_MANAGEMENT list and RESULT, the same layout as
			// GetMasterManagementAPI.
			CheckMasterTableAPIResponse response = new CheckMasterTableAPIResponse {
				MMASTERMANAGEMENT = ( ( List<M_MASTER_MANAGEMENT> )arguments [0] ).ToArray ( ),
				RESULT = ( RESULT )arguments [1],
				};
			success ( response );
		}
		// Yields once.
		yield return null;
	}

	/******************************************************************/
	/** GetMainSceneDataAPI                                           **/

//ミッション受取 >> システム >> WEBAPI >> メインシーンデータ取得API
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator GetMainSceneDataAPI ( System.Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Seven slots: int, two strings, string app version at 3, ints for the platform type and
		// last mission id at 4 and 5, and a string last-update value at 6.
		return GetMainSceneDataAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (string)paramaters [3], (int)paramaters [4], (int)paramaters [5], (string)paramaters [6], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// No handler passed.
	/// </summary>
	public IEnumerator GetMainSceneDataAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMainSceneDataAPIResponse> success ) {
		return GetMainSceneDataAPI ( uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, lASTMISSIONID, lASTUPDATEDATE, success, null, null, null );
	}

	/// <summary>
	/// Twelve slots: int 0, U_STATUS 1, avatar and item lists 2 and 3, friend, mission and reward
	/// lists 4 to 6, four event lists 7 to 10 and RESULT 11. In error mode nothing is read.
	/// </summary>
	public IEnumerator GetMainSceneDataAPI ( int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "GetMainSceneDataAPI" );
			GetMainSceneDataAPIResponse response = new GetMainSceneDataAPIResponse {
				USERID = ( int )arguments [0],
				USTATUS = ( U_STATUS )arguments [1],
				LUSERAVATAR = ( ( List<L_USER_AVATAR> )arguments [2] ).ToArray ( ),
				LUSERAVATARITEM = ( ( List<L_USER_AVATAR_ITEM> )arguments [3] ).ToArray ( ),
				LFRIEND = ( ( List<L_FRIEND> )arguments [4] ).ToArray ( ),
				LMISSION = ( ( List<L_MISSION> )arguments [5] ).ToArray ( ),
				LREWARD = ( ( List<L_REWARD> )arguments [6] ).ToArray ( ),
				MEVENT = ( ( List<M_EVENT> )arguments [7] ).ToArray ( ),
				MEVENTQUEST = ( ( List<M_EVENT_QUEST> )arguments [8] ).ToArray ( ),
				UEVENT = ( ( List<U_EVENT> )arguments [9] ).ToArray ( ),
				UEVENTDETAIL = ( ( List<U_EVENT_DETAIL> )arguments [10] ).ToArray ( ),
				RESULT = ( RESULT )arguments [11],
				};
			success ( response );
		}
		// Single yield.
		yield return null;
	}

	/******************************************************************/
	/** DebugStageSelectAPI                                           **/

//再生機能（遷移しない）
	/// <summary>
	/// 指定数文のWebAPIを並行動作する、<PARALLEL>対応関数
	/// </summary>
	public IEnumerator DebugStageSelectAPI ( System.Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters ) {
		// Six slots: int, two strings, then ints for the area, stage and quest at 3 to 5.
		return DebugStageSelectAPI ( (int)paramaters [0], (string)paramaters [1], (string)paramaters [2], (int)paramaters [3], (int)paramaters [4], (int)paramaters [5], success, error, throwIfCancelRequested, reportProgress );
	}

	/// <summary>
	/// Forwards with nulls.
	/// </summary>
	public IEnumerator DebugStageSelectAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, System.Action<DebugStageSelectAPIResponse> success ) {
		return DebugStageSelectAPI ( uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, success, null, null, null );
	}

	/// <summary>
	/// ステージ選択デバッグ用APIを呼び出す
	/// </summary>
	public IEnumerator DebugStageSelectAPI ( int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, System.Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress ) {
		if ( !HandleError ( error ) ) {
			ArrayList arguments = GetDummySuccess ( "DebugStageSelectAPI" );
			// Five slots: a single U_QUEST at 0, U_QUEST_DETAIL, L_CARD and U_DECK lists at 1 to 3
			// and RESULT at 4.
			DebugStageSelectAPIResponse response = new DebugStageSelectAPIResponse {
				UQUEST = ( U_QUEST )arguments [0],
				UQUESTDETAIL = ( ( List<U_QUEST_DETAIL> )arguments [1] ).ToArray ( ),
				LCARD = ( ( List<L_CARD> )arguments [2] ).ToArray ( ),
				UDECK = ( ( List<U_DECK> )arguments [3] ).ToArray ( ),
				RESULT = ( RESULT )arguments [4],
				};
			success ( response );
		}
		// One null yield ends the enumerator after the callback has run.
		yield return null;
	}
	}
}
