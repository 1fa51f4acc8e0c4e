/*
 * Routes a set of game API calls either to a pluggable handler delegate or to the wrapped _api
 * object, and defines the request objects those handlers receive. Each API has three entry points
 * that narrow into one full overload: a positional object array, a short form with only the
 * success callback, and the full form with error, cancellation and progress hooks. The full form
 * builds a request when the matching Logic delegate is set, wraps its Success so every handled
 * response is also raised as LitJson JsonData, and runs the delegate's coroutine under
 * RunWithCancellationToken. Otherwise it forwards all arguments to _api, using ErrorHandler
 * whenever the caller gave no error handler.
 */
namespace BrireFen.WebApi
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using LitJson;

	public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
	{
		/// <summary>
		/// Untyped entry point. The object array must hold exactly the seven positional values in
		/// the order of the typed overload. A short array throws IndexOutOfRangeException. A value
		/// of the wrong boxed type throws InvalidCastException.
		/// </summary>
		public System.Collections.IEnumerator GetMasterTableAPI(System.Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters) {
			// Each cast unboxes or casts by position: 0 is the user id, 1 to 4 are strings, 5 and
			// 6 are ints. A null at an int slot throws NullReferenceException on unboxing. A null
			// at a string slot passes through as null.
			return GetMasterTableAPI((int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (string)paramaters[3]
				, (string)paramaters[4]
				, (int)paramaters[5]
				, (int)paramaters[6]
				, success, error, throwIfCancelRequested, reportProgress);
		}
		
		/// <summary>
		/// Short form for callers that only want the result. Passing null for error makes the full
		/// overload fall back to ErrorHandler. Cancellation and progress reporting are left unset.
		/// </summary>
		public System.Collections.IEnumerator GetMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, System.Action<GetMasterTableAPIResponse> success)
		{
			return GetMasterTableAPI(uSERID, uUID, tRANSACTIONID, cATEGORY, tABLEID, pLATFORM, dOWNLOADCNT, success, null, null, null);
		}
			
		/// <summary>
		/// Full form that every other overload reaches. Both branches pick the error handler the
		/// same way, so a null error always resolves to ErrorHandler. reportProgress is forwarded
		/// only on the _api branch; the request object has no slot for it.
		/// </summary>
		public System.Collections.IEnumerator GetMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, string cATEGORY, string tABLEID, int pLATFORM, int dOWNLOADCNT, System.Action<GetMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// A non-null GetMasterTableAPILogic takes the place of the _api call entirely for this
			// request. Setting it back to null restores forwarding to _api.
			if (GetMasterTableAPILogic != null) {
				// The request carries the call's arguments plus two callbacks. Success first hands
				// the response to the caller's callback. It then serialises the response, parses
				// it back with JsonMapper.ToObject, and passes the result to RaiseResponded
				// through the IResponseRaiser interface, so listeners see each handled response
				// after the caller does.
				var routine = GetMasterTableAPILogic(new GetMasterTableAPIRequest {
					USERID = uSERID,
					UUID = uUID,
					TRANSACTIONID = tRANSACTIONID,
					CATEGORY = cATEGORY,
					TABLEID = tABLEID,
					PLATFORM = pLATFORM,
					DOWNLOADCNT = dOWNLOADCNT,
					Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
					Error = error != null ? error : ErrorHandler
				});
				// The routine the handler returned is not handed back directly. It is wrapped
				// together with the caller's cancellation check, so the caller still receives one
				// IEnumerator to drive either way.
				return this.RunWithCancellationToken(routine, throwIfCancelRequested);
			} else return _api.GetMasterTableAPI(uSERID, uUID, tRANSACTIONID, cATEGORY, tABLEID, pLATFORM, dOWNLOADCNT, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		/// <summary>
		/// Optional handler for CheckMasterTableAPI. It receives the built request and returns the
		/// coroutine to run. The handler reports its outcome by invoking the request's Success or
		/// Error.
		/// </summary>
		public Func<CheckMasterTableAPIRequest, System.Collections.IEnumerator> CheckMasterTableAPILogic {get;set;}
		/// <summary>
		/// Untyped entry point for CheckMasterTableAPI. It expects four values in order: int user
		/// id, the uuid and transaction id strings, then the int platform.
		/// </summary>
		public System.Collections.IEnumerator CheckMasterTableAPI(System.Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters) {
			return CheckMasterTableAPI((int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (int)paramaters[3]
				, success, error, throwIfCancelRequested, reportProgress);
		}
		
		/// <summary>
		/// Success-only form. It passes null for error, cancellation and progress, so errors go to
		/// ErrorHandler.
		/// </summary>
		public System.Collections.IEnumerator CheckMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<CheckMasterTableAPIResponse> success)
		{
			return CheckMasterTableAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, success, null, null, null);
		}
			
		/// <summary>
		/// Same dispatch rule as GetMasterTableAPI, over the smaller set of arguments: user id,
		/// uuid, transaction id and platform.
		/// </summary>
		public System.Collections.IEnumerator CheckMasterTableAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, System.Action<CheckMasterTableAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			// When the handler is null, the else branch forwards to _api.CheckMasterTableAPI with
			// the resolved error handler.
			if (CheckMasterTableAPILogic != null) {
				// Success raises the round-tripped JsonData only after the caller's callback has
				// run. If that callback throws, no Responded event is raised for the response.
				var routine = CheckMasterTableAPILogic(new CheckMasterTableAPIRequest {
					USERID = uSERID,
					UUID = uUID,
					TRANSACTIONID = tRANSACTIONID,
					PLATFORM = pLATFORM,
					Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
					Error = error != null ? error : ErrorHandler
				});
				// The cancellation check passed here may be null when the short overload was used.
				return this.RunWithCancellationToken(routine, throwIfCancelRequested);
			} else return _api.CheckMasterTableAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		/// <summary>
		/// Optional handler for GetMainSceneDataAPI. When it is null, the call goes to _api.
		/// </summary>
		public Func<GetMainSceneDataAPIRequest, System.Collections.IEnumerator> GetMainSceneDataAPILogic {get;set;}
		/// <summary>
		/// Untyped entry point for GetMainSceneDataAPI. It takes seven values: int, three strings,
		/// two ints, and a final string for the last update date. Swapping the two int slots
		/// compiles and runs, but silently exchanges platform type and last mission id.
		/// </summary>
		public System.Collections.IEnumerator GetMainSceneDataAPI(System.Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters) {
			return GetMainSceneDataAPI((int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (string)paramaters[3]
				, (int)paramaters[4]
				, (int)paramaters[5]
				, (string)paramaters[6]
				, success, error, throwIfCancelRequested, reportProgress);
		}
		
		/// <summary>
		/// Success-only form. Errors resolve to ErrorHandler, and no cancellation check is
		/// attached.
		/// </summary>
		public System.Collections.IEnumerator GetMainSceneDataAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMainSceneDataAPIResponse> success)
		{
			return GetMainSceneDataAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, lASTMISSIONID, lASTUPDATEDATE, success, null, null, null);
		}
			
		/// <summary>
		/// Full form for GetMainSceneDataAPI. The last-update value stays a string and is passed on
		/// without parsing, both into the request and to _api.
		/// </summary>
		public System.Collections.IEnumerator GetMainSceneDataAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE, System.Action<GetMainSceneDataAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (GetMainSceneDataAPILogic != null) {
				// The request keeps the same field order as the parameters. Success both completes
				// the call and notifies Responded listeners.
				var routine = GetMainSceneDataAPILogic(new GetMainSceneDataAPIRequest {
					USERID = uSERID,
					UUID = uUID,
					TRANSACTIONID = tRANSACTIONID,
					APPVERSION = aPPVERSION,
					PLATFORMTYPE = pLATFORMTYPE,
					LASTMISSIONID = lASTMISSIONID,
					LASTUPDATEDATE = lASTUPDATEDATE,
					Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
					Error = error != null ? error : ErrorHandler
				});
				// The handler's routine runs under the caller's cancellation check. The _api
				// branch receives that check as an argument instead.
				return this.RunWithCancellationToken(routine, throwIfCancelRequested);
			} else return _api.GetMainSceneDataAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, lASTMISSIONID, lASTUPDATEDATE, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		/// <summary>
		/// Optional handler for DebugStageSelectAPI. It follows the same replace-or-forward rule as
		/// the other Logic properties.
		/// </summary>
		public Func<DebugStageSelectAPIRequest, System.Collections.IEnumerator> DebugStageSelectAPILogic {get;set;}
		/// <summary>
		/// Untyped entry point for DebugStageSelectAPI. It takes six values: int user id, two
		/// strings, then the area, stage and quest ids as ints in that order.
		/// </summary>
		public System.Collections.IEnumerator DebugStageSelectAPI(System.Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress, params object[] paramaters) {
			return DebugStageSelectAPI((int)paramaters[0]
				, (string)paramaters[1]
				, (string)paramaters[2]
				, (int)paramaters[3]
				, (int)paramaters[4]
				, (int)paramaters[5]
				, success, error, throwIfCancelRequested, reportProgress);
		}
		
		/// <summary>
		/// Success-only form. It forwards with null error, cancellation and progress hooks.
		/// </summary>
		public System.Collections.IEnumerator DebugStageSelectAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, System.Action<DebugStageSelectAPIResponse> success)
		{
			return DebugStageSelectAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, success, null, null, null);
		}
			
		/// <summary>
		/// Full form. It uses the same handler-or-_api choice, and it resolves a null error to
		/// ErrorHandler in both branches.
		/// </summary>
		public System.Collections.IEnumerator DebugStageSelectAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, System.Action<DebugStageSelectAPIResponse> success, RpcoderErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if (DebugStageSelectAPILogic != null) {
				// Area, stage and quest ids are copied unchanged into the request. Nothing here
				// checks their range.
				var routine = DebugStageSelectAPILogic(new DebugStageSelectAPIRequest {
					USERID = uSERID,
					UUID = uUID,
					TRANSACTIONID = tRANSACTIONID,
					AREAID = aREAID,
					STAGEID = sTAGEID,
					QUESTID = qUESTID,
					Success = (x) => { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(x.ToJson())); },
					Error = error != null ? error : ErrorHandler
				});
				// The handler path returns the wrapped routine. The _api path returns whatever
				// _api.DebugStageSelectAPI yields.
				return this.RunWithCancellationToken(routine, throwIfCancelRequested);
			} else return _api.DebugStageSelectAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, success, error != null ? error : ErrorHandler, throwIfCancelRequested, reportProgress);
		}
		/// <summary>
		/// Request handed to a GetDomainServerAPI handler. It holds the call arguments plus the
		/// Success and Error callbacks the handler must invoke to finish the call.
		/// </summary>
		public class GetDomainServerAPIRequest : IDummyRequest<GetDomainServerAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public string APPVERSION { get; set; }
			public Action<GetDomainServerAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// Renders the arguments as a JSON-style object for display or logging. The Success and
			/// Error callbacks are left out.
			/// </summary>
			public override string ToString ()
			{
				// Each fragment pairs a fixed key with the field's ToJson output. The keys carry
				// underscores, so USERID appears as USER_ID and APPVERSION as APP_VERSION, while
				// TRANSACTIONID stays unsplit.
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"APP_VERSION\":" + this.APPVERSION.ToJson()
				};
				// The fragments are joined with commas and wrapped in braces. For three fragments
				// a, b and c the result is "{" + a + "," + b + "," + c + "}". Keys appear in array
				// order.
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a GetMasterAssetBundleAPI handler. PLATFORM and DOWNLOADTYPE are plain ints
		/// and are emitted under PLATFORM and DOWNLOAD_TYPE.
		/// </summary>
		public class GetMasterAssetBundleAPIRequest : IDummyRequest<GetMasterAssetBundleAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int PLATFORM { get; set; }
			public int DOWNLOADTYPE { get; set; }
			public Action<GetMasterAssetBundleAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			/// <summary>
			/// Builds five fragments in field order and joins them the same way as the other
			/// request types.
			/// </summary>
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"PLATFORM\":" + this.PLATFORM.ToJson(), 
					"\"DOWNLOAD_TYPE\":" + this.DOWNLOADTYPE.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a GetUserInfoAPI handler. It carries only the three identity fields and the
		/// two callbacks.
		/// </summary>
		public class GetUserInfoAPIRequest : IDummyRequest<GetUserInfoAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public Action<GetUserInfoAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a ClearUserQuestAPI handler. Besides the identity fields, it carries the
		/// quest location, the reward counts and several lists.
		/// </summary>
		public class ClearUserQuestAPIRequest : IDummyRequest<ClearUserQuestAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int AREAID { get; set; }
			public int STAGEID { get; set; }
			public int QUESTID { get; set; }
			public int EXP { get; set; }
			public int GP { get; set; }
			public int NOTECOUNT { get; set; }
			public int TREASURECOUNT { get; set; }
			public int MIKUCOINCOUNT { get; set; }
			public int FRIENDID { get; set; }
			/// <summary>
			/// The id lists are serialised with ToJson&lt;int&gt;. Their elements are not checked
			/// for duplicates or range here.
			/// </summary>
			public List<int> CARDIDLIST { get; set; }
			public List<int> AVATARIDLIST { get; set; }
			public List<int> MATERIALIDLIST { get; set; }
			/// <summary>
			/// The temporary-treasure and tutorial lists are serialised with the generic ToJson
			/// over their element types. Each element's shape comes from those types.
			/// </summary>
			public List<L_TEMP_TREASURE> LTEMPTREASURE { get; set; }
			public List<U_TUTORIAL> UTUTORIAL { get; set; }
			public Action<ClearUserQuestAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				// Seventeen fragments in fixed order. The keys split compound names with
				// underscores, for example NOTECOUNT becomes NOTE_COUNT and MIKUCOINCOUNT becomes
				// MIKU_COIN_COUNT.
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"AREA_ID\":" + this.AREAID.ToJson(), 
					"\"STAGE_ID\":" + this.STAGEID.ToJson(), 
					"\"QUEST_ID\":" + this.QUESTID.ToJson(), 
					"\"EXP\":" + this.EXP.ToJson(), 
					"\"GP\":" + this.GP.ToJson(), 
					"\"NOTE_COUNT\":" + this.NOTECOUNT.ToJson(), 
					"\"TREASURE_COUNT\":" + this.TREASURECOUNT.ToJson(), 
					"\"MIKU_COIN_COUNT\":" + this.MIKUCOINCOUNT.ToJson(), 
					"\"FRIEND_ID\":" + this.FRIENDID.ToJson(), 
					"\"CARD_ID_LIST\":" + this.CARDIDLIST.ToJson<int>(), 
					"\"AVATAR_ID_LIST\":" + this.AVATARIDLIST.ToJson<int>(), 
					"\"MATERIAL_ID_LIST\":" + this.MATERIALIDLIST.ToJson<int>(), 
					"\"L_TEMP_TREASURE\":" + this.LTEMPTREASURE.ToJson<L_TEMP_TREASURE>(), 
					"\"U_TUTORIAL\":" + this.UTUTORIAL.ToJson<U_TUTORIAL>()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a ClearUserEventQuestAPI handler. It identifies the quest by event id, event
		/// quest id and sub id, and otherwise mirrors ClearUserQuestAPIRequest.
		/// </summary>
		public class ClearUserEventQuestAPIRequest : IDummyRequest<ClearUserEventQuestAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int EVENTID { get; set; }
			public int EVENTQUESTID { get; set; }
			public int EVENTQUESTSUBID { get; set; }
			public int EXP { get; set; }
			public int GP { get; set; }
			public int NOTECOUNT { get; set; }
			public int TREASURECOUNT { get; set; }
			public int MIKUCOINCOUNT { get; set; }
			public int FRIENDID { get; set; }
			public List<int> CARDIDLIST { get; set; }
			public List<int> AVATARIDLIST { get; set; }
			public List<int> MATERIALIDLIST { get; set; }
			/// <summary>
			/// CONTINUECOUNT appears only in this request type and is emitted as CONTINUE_COUNT,
			/// between the material list and the treasure list.
			/// </summary>
			public int CONTINUECOUNT { get; set; }
			public List<L_TEMP_TREASURE> LTEMPTREASURE { get; set; }
			public List<U_TUTORIAL> UTUTORIAL { get; set; }
			public Action<ClearUserEventQuestAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"EVENT_ID\":" + this.EVENTID.ToJson(), 
					"\"EVENT_QUEST_ID\":" + this.EVENTQUESTID.ToJson(), 
					"\"EVENT_QUEST_SUB_ID\":" + this.EVENTQUESTSUBID.ToJson(), 
					"\"EXP\":" + this.EXP.ToJson(), 
					"\"GP\":" + this.GP.ToJson(), 
					"\"NOTE_COUNT\":" + this.NOTECOUNT.ToJson(), 
					"\"TREASURE_COUNT\":" + this.TREASURECOUNT.ToJson(), 
					"\"MIKU_COIN_COUNT\":" + this.MIKUCOINCOUNT.ToJson(), 
					"\"FRIEND_ID\":" + this.FRIENDID.ToJson(), 
					"\"CARD_ID_LIST\":" + this.CARDIDLIST.ToJson<int>(), 
					"\"AVATAR_ID_LIST\":" + this.AVATARIDLIST.ToJson<int>(), 
					"\"MATERIAL_ID_LIST\":" + this.MATERIALIDLIST.ToJson<int>(), 
					"\"CONTINUE_COUNT\":" + this.CONTINUECOUNT.ToJson(), 
					"\"L_TEMP_TREASURE\":" + this.LTEMPTREASURE.ToJson<L_TEMP_TREASURE>(), 
					"\"U_TUTORIAL\":" + this.UTUTORIAL.ToJson<U_TUTORIAL>()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a CreateUserAPI handler. It carries the app version string and the int
		/// platform type alongside the identity fields.
		/// </summary>
		public class CreateUserAPIRequest : IDummyRequest<CreateUserAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public string APPVERSION { get; set; }
			public int PLATFORMTYPE { get; set; }
			public Action<CreateUserAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"APP_VERSION\":" + this.APPVERSION.ToJson(), 
					"\"PLATFORM_TYPE\":" + this.PLATFORMTYPE.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a ChangeDeckAPI handler. It names a single deck through MAINDECKID, emitted
		/// as MAIN_DECK_ID.
		/// </summary>
		public class ChangeDeckAPIRequest : IDummyRequest<ChangeDeckAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int MAINDECKID { get; set; }
			public Action<ChangeDeckAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"MAIN_DECK_ID\":" + this.MAINDECKID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a SetUserDeckAPI handler. It describes one card move as a before position
		/// and an after position, each given by deck id, slot order and user card id.
		/// </summary>
		public class SetUserDeckAPIRequest : IDummyRequest<SetUserDeckAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			/// <summary>
			/// The BEFORE fields are rendered ahead of the AFTER fields. Both triples use
			/// underscored keys such as BEFORE_U_CARD_ID.
			/// </summary>
			public int BEFOREDECKID { get; set; }
			public int BEFOREDECKORDER { get; set; }
			public int BEFOREUCARDID { get; set; }
			public int AFTERDECKID { get; set; }
			public int AFTERDECKORDER { get; set; }
			public int AFTERUCARDID { get; set; }
			public Action<SetUserDeckAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"BEFORE_DECK_ID\":" + this.BEFOREDECKID.ToJson(), 
					"\"BEFORE_DECK_ORDER\":" + this.BEFOREDECKORDER.ToJson(), 
					"\"BEFORE_U_CARD_ID\":" + this.BEFOREUCARDID.ToJson(), 
					"\"AFTER_DECK_ID\":" + this.AFTERDECKID.ToJson(), 
					"\"AFTER_DECK_ORDER\":" + this.AFTERDECKORDER.ToJson(), 
					"\"AFTER_U_CARD_ID\":" + this.AFTERUCARDID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a SetUserDeckMultiAPI handler. It assigns a whole list of card ids to one
		/// deck in a single call.
		/// </summary>
		public class SetUserDeckMultiAPIRequest : IDummyRequest<SetUserDeckMultiAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int DECKID { get; set; }
			/// <summary>
			/// Serialised with ToJson&lt;int&gt; under CARD_ID_LIST. The list order is kept in the
			/// output.
			/// </summary>
			public List<int> CARDIDLIST { get; set; }
			public Action<SetUserDeckMultiAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"DECK_ID\":" + this.DECKID.ToJson(), 
					"\"CARD_ID_LIST\":" + this.CARDIDLIST.ToJson<int>()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for an AutoUserDeckAPI handler. It names only the target deck id.
		/// </summary>
		public class AutoUserDeckAPIRequest : IDummyRequest<AutoUserDeckAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int DECKID { get; set; }
			public Action<AutoUserDeckAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"DECK_ID\":" + this.DECKID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a GetUserFriendAPI handler. It carries only the identity fields.
		/// </summary>
		public class GetUserFriendAPIRequest : IDummyRequest<GetUserFriendAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public Action<GetUserFriendAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a GetUserFriendQuestAPI handler. Its fields and ToString output match
		/// GetUserFriendAPIRequest; only the response type differs.
		/// </summary>
		public class GetUserFriendQuestAPIRequest : IDummyRequest<GetUserFriendQuestAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public Action<GetUserFriendQuestAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a PermitUserFriendAPI handler. It takes a batch of friend ids rather than
		/// one.
		/// </summary>
		public class PermitUserFriendAPIRequest : IDummyRequest<PermitUserFriendAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			/// <summary>
			/// Emitted under FRIEND_ID_LIST through ToJson&lt;int&gt;. RefuseUserFriendAPIRequest
			/// uses the same key.
			/// </summary>
			public List<int> FRIENDIDLIST { get; set; }
			public Action<PermitUserFriendAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"FRIEND_ID_LIST\":" + this.FRIENDIDLIST.ToJson<int>()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a RefuseUserFriendAPI handler. It has the same shape as the permit request,
		/// so only the response type tells the two apart.
		/// </summary>
		public class RefuseUserFriendAPIRequest : IDummyRequest<RefuseUserFriendAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public List<int> FRIENDIDLIST { get; set; }
			public Action<RefuseUserFriendAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"FRIEND_ID_LIST\":" + this.FRIENDIDLIST.ToJson<int>()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		/// <summary>
		/// Request for a SearchUserFriendAPI handler. It looks up a single friend id, emitted as
		/// FRIEND_ID.
		/// </summary>
		public class SearchUserFriendAPIRequest : IDummyRequest<SearchUserFriendAPIResponse>
		{
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int FRIENDID { get; set; }
			public Action<SearchUserFriendAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
			public override string ToString ()
			{
				var sb = new string[] { 
					"\"USER_ID\":" + this.USERID.ToJson(), 
					"\"UUID\":" + this.UUID.ToJson(), 
					"\"TRANSACTIONID\":" + this.TRANSACTIONID.ToJson(), 
					"\"FRIEND_ID\":" + this.FRIENDID.ToJson()
				};
				return "{" + String.Join(",", sb) + "}";
				
			}
			
		}
		public partial class ApplyUserFriendAPIRequest : IDummyRequest<ApplyUserFriendAPIResponse>
		{
			/// <summary>
			/// Identity fields for an ApplyUserFriendAPI handler. Together with FRIENDID and
			/// STATEID below, they form the arguments that handler receives.
			/// </summary>
			public int USERID { get; set; }
			public string UUID { get; set; }
			public string TRANSACTIONID { get; set; }
			public int FRIENDID { get; set; }
			/// <summary>
			/// STATEID is a plain int passed through to the handler. Nothing here gives meaning to
			/// particular values.
			/// </summary>
			public int STATEID { get; set; }
			public Action<ApplyUserFriendAPIResponse> Success { get; set; }
			public RpcoderErrorHandler Error { get; set; }
		}
	}
}
