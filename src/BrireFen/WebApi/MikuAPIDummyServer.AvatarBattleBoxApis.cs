/*
 * Sends each avatar, battle and box endpoint either to a handler that can be swapped in or to the
 * wrapped _api client, so single endpoints can return made-up responses while the others still
 * reach _api. Each endpoint shown with methods has three entry points. A params object[] form
 * casts positional arguments. A short form passes null for the optional callbacks. A full form
 * does the actual routing. When the endpoint's Logic property is set, the full form builds a
 * request object holding the arguments plus wrapped success and error callbacks, runs the returned
 * enumerator through RunWithCancellationToken, and re-raises each successful response as JSON
 * through IResponseRaiser; when the property is null, the call goes straight to _api.
 */
namespace BrireFen.WebApi {               
    using System;                             
    using System.Collections;                 
    using System.Collections.Generic;         
                                              
    using LitJson;                            

    public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser {
        
        /// <summary>
        /// Full routing form. A non-null GetMasterTargetAPILogic takes priority over _api, so
        /// assigning that property is enough to replace this endpoint's behavior without changing
        /// any caller.
        /// </summary>
        public IEnumerator GetMasterTargetAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterTargetAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The property is read at call time, so setting or clearing it between calls moves the
            // next call between the custom handler and _api. A call already under way keeps the
            // enumerator it was given.
            if(GetMasterTargetAPILogic != null) {
                // The Success wrapper calls the caller's success first and only then raises
                // Responded, so an exception thrown by success skips the notification. success
                // must be non-null on this path because it is invoked without a check. The
                // response is written to a JSON string and parsed back with JsonMapper.ToObject,
                // so listeners receive a JsonData tree rather than the typed response. A null
                // error falls back to ErrorHandler.
                var op = GetMasterTargetAPILogic(new GetMasterTargetAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                // The handler's enumerator is not returned as it is; it is passed to
                // RunWithCancellationToken together with throwIfCancelRequested. reportProgress is
                // not handed to this branch, and only the _api call below receives it.
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            // Fallback path. The arguments pass through unchanged, and a null error is replaced by
            // ErrorHandler, as in the handler branch, so both paths report failures the same way
            // by default.
            return _api.GetMasterTargetAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Optional override for GetMasterBattleSoundAPI; while it is null, the endpoint forwards
        /// to _api. The Func receives the filled-in request, including its Success and Error
        /// callbacks, and returns the enumerator that does the work. Responded listeners are only
        /// notified if that work invokes request.Success.
        /// </summary>
        public Func<GetMasterBattleSoundAPIRequest, IEnumerator> GetMasterBattleSoundAPILogic {get; set;}
        
        /// <summary>
        /// Positional form: paramaters must hold, in order, the int user id, the uUID string and
        /// the transaction string. The casts are unchecked. A boxed long in slot 0 throws
        /// InvalidCastException, a null there throws NullReferenceException on unboxing, and fewer
        /// than three elements throw IndexOutOfRangeException. Extra elements are ignored, and a
        /// null in either string slot is passed through.
        /// </summary>
        public IEnumerator GetMasterBattleSoundAPI(Action<GetMasterBattleSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetMasterBattleSoundAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Short form for callers that only have a success callback. error, throwIfCancelRequested
        /// and reportProgress go in as null, and the full form then uses ErrorHandler in place of
        /// the null error.
        /// </summary>
        public IEnumerator GetMasterBattleSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterBattleSoundAPIResponse> success)
        {
            return GetMasterBattleSoundAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        /// <summary>
        /// Routes the same way as GetMasterTargetAPI; only the request and response types differ.
        /// </summary>
        public IEnumerator GetMasterBattleSoundAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterBattleSoundAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetMasterBattleSoundAPILogic != null) {
                var op = GetMasterBattleSoundAPILogic(new GetMasterBattleSoundAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetMasterBattleSoundAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for ContinueBattleAPI; its request adds STONECNT to the three common
        /// fields.
        /// </summary>
        public Func<ContinueBattleAPIRequest, IEnumerator> ContinueBattleAPILogic {get; set;}
        
        public IEnumerator ContinueBattleAPI(Action<ContinueBattleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Four positional slots. For example, { 7, "u", "t", 3 } calls the typed form with
            // uSERID 7 and sTONECNT 3. Both ints must be boxed as exactly int, because unboxing
            // does not convert from other numeric types such as short or long.
            return ContinueBattleAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator ContinueBattleAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<ContinueBattleAPIResponse> success)
        {
            // The nulls passed here for cancellation and progress reach either
            // RunWithCancellationToken or _api as they are; only error gets a substitute.
            return ContinueBattleAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, success, null, null, null);
        }
        public IEnumerator ContinueBattleAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, Action<ContinueBattleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(ContinueBattleAPILogic != null) {
                // STONECNT joins the common fields in the request. The Success wrapper and the
                // ErrorHandler fallback match every other endpoint in this class.
                var op = ContinueBattleAPILogic(new ContinueBattleAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 STONECNT = sTONECNT, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            // sTONECNT is forwarded in the same position it holds in the public signature.
            return _api.ContinueBattleAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for ExpandCardBoxAPI; its requests carry STONECNT, POSSESSIONLIMIT and
        /// OWNEDSTONE in addition to the common fields.
        /// </summary>
        public Func<ExpandCardBoxAPIRequest, IEnumerator> ExpandCardBoxAPILogic {get; set;}
        
        public IEnumerator ExpandCardBoxAPI(Action<ExpandCardBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Six positional slots; indices 3 to 5 are sTONECNT, pOSSESSIONLIMIT and oWNEDSTONE,
            // in that order. For { 7, "u", "t", 10, 200, 50 } the typed form gets sTONECNT 10,
            // pOSSESSIONLIMIT 200 and oWNEDSTONE 50. Swapping two of these still passes the casts
            // because all three are int, so position in the array is the only thing that ties a
            // value to its meaning.
            return ExpandCardBoxAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator ExpandCardBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCardBoxAPIResponse> success)
        {
            return ExpandCardBoxAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, null, null, null);
        }
        public IEnumerator ExpandCardBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCardBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(ExpandCardBoxAPILogic != null) {
                // The three counts are copied into the request as given. Nothing here checks or
                // relates them, so any range checks belong to the handler or to _api.
                var op = ExpandCardBoxAPILogic(new ExpandCardBoxAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 STONECNT = sTONECNT, POSSESSIONLIMIT = pOSSESSIONLIMIT, OWNEDSTONE = oWNEDSTONE, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            // Without a handler, the same three counts go to _api in signature order, together
            // with reportProgress.
            return _api.ExpandCardBoxAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for ExpandCostumeBoxAPI. It has the same shape as the card box hook but
        /// its own request and response types, so setting one hook does not affect the other
        /// endpoint.
        /// </summary>
        public Func<ExpandCostumeBoxAPIRequest, IEnumerator> ExpandCostumeBoxAPILogic {get; set;}
        
        public IEnumerator ExpandCostumeBoxAPI(Action<ExpandCostumeBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Uses the same six-slot layout as the ExpandCardBoxAPI positional form, with the same
            // rule that slots 3 to 5 must be boxed ints.
            return ExpandCostumeBoxAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], (int)paramaters[5], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator ExpandCostumeBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCostumeBoxAPIResponse> success)
        {
            return ExpandCostumeBoxAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, null, null, null);
        }
        public IEnumerator ExpandCostumeBoxAPI(int uSERID, string uUID, string tRANSACTIONID, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE, Action<ExpandCostumeBoxAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(ExpandCostumeBoxAPILogic != null) {
                var op = ExpandCostumeBoxAPILogic(new ExpandCostumeBoxAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 STONECNT = sTONECNT, POSSESSIONLIMIT = pOSSESSIONLIMIT, OWNEDSTONE = oWNEDSTONE, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.ExpandCostumeBoxAPI(uSERID, uUID, tRANSACTIONID, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for GetMasterEffectAPI; the request holds only the common user id, uUID
        /// and transaction fields.
        /// </summary>
        public Func<GetMasterEffectAPIRequest, IEnumerator> GetMasterEffectAPILogic {get; set;}
        
        public IEnumerator GetMasterEffectAPI(Action<GetMasterEffectAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Three slots, as in the other read-only endpoints; a missing transaction string
            // throws IndexOutOfRangeException before any routing happens.
            return GetMasterEffectAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator GetMasterEffectAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterEffectAPIResponse> success)
        {
            return GetMasterEffectAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        public IEnumerator GetMasterEffectAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetMasterEffectAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetMasterEffectAPILogic != null) {
                var op = GetMasterEffectAPILogic(new GetMasterEffectAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetMasterEffectAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for SetUserCardFavoriteAPI; its requests add ID and FAVORITE.
        /// </summary>
        public Func<SetUserCardFavoriteAPIRequest, IEnumerator> SetUserCardFavoriteAPILogic {get; set;}
        
        public IEnumerator SetUserCardFavoriteAPI(Action<SetUserCardFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Slot 3 is iD and slot 4 is fAVORITE, both unboxed as int. For { 7, "u", "t", 42, 1 }
            // the request gets ID 42 and FAVORITE 1.
            return SetUserCardFavoriteAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (int)paramaters[3], (int)paramaters[4], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator SetUserCardFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, Action<SetUserCardFavoriteAPIResponse> success)
        {
            return SetUserCardFavoriteAPI(uSERID, uUID, tRANSACTIONID, iD, fAVORITE, success, null, null, null);
        }
        public IEnumerator SetUserCardFavoriteAPI(int uSERID, string uUID, string tRANSACTIONID, int iD, int fAVORITE, Action<SetUserCardFavoriteAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(SetUserCardFavoriteAPILogic != null) {
                // ID and FAVORITE are forwarded as plain ints; this class does not interpret the
                // FAVORITE value.
                var op = SetUserCardFavoriteAPILogic(new SetUserCardFavoriteAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 ID = iD, FAVORITE = fAVORITE, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            // Both paths receive the same five values; only the fallback also gets reportProgress.
            return _api.SetUserCardFavoriteAPI(uSERID, uUID, tRANSACTIONID, iD, fAVORITE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for GetUserAvatarAPI; the request has only the common three fields.
        /// </summary>
        public Func<GetUserAvatarAPIRequest, IEnumerator> GetUserAvatarAPILogic {get; set;}
        
        public IEnumerator GetUserAvatarAPI(Action<GetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetUserAvatarAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator GetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarAPIResponse> success)
        {
            return GetUserAvatarAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        public IEnumerator GetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetUserAvatarAPILogic != null) {
                var op = GetUserAvatarAPILogic(new GetUserAvatarAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetUserAvatarAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// The item, material and book read endpoints that follow use the same three-argument
        /// pattern, each with its own hook, request type and response type.
        /// </summary>
        public Func<GetUserAvatarItemAPIRequest, IEnumerator> GetUserAvatarItemAPILogic {get; set;}
        
        public IEnumerator GetUserAvatarItemAPI(Action<GetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetUserAvatarItemAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator GetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarItemAPIResponse> success)
        {
            return GetUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        public IEnumerator GetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetUserAvatarItemAPILogic != null) {
                // Responded fires with the item response's JSON, so listeners that handle several
                // endpoints have to tell them apart from the JSON content alone.
                var op = GetUserAvatarItemAPILogic(new GetUserAvatarItemAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for GetUserAvatarMaterialAPI.
        /// </summary>
        public Func<GetUserAvatarMaterialAPIRequest, IEnumerator> GetUserAvatarMaterialAPILogic {get; set;}
        
        public IEnumerator GetUserAvatarMaterialAPI(Action<GetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetUserAvatarMaterialAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator GetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarMaterialAPIResponse> success)
        {
            return GetUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        public IEnumerator GetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetUserAvatarMaterialAPILogic != null) {
                var op = GetUserAvatarMaterialAPILogic(new GetUserAvatarMaterialAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for GetUserAvatarBookAPI.
        /// </summary>
        public Func<GetUserAvatarBookAPIRequest, IEnumerator> GetUserAvatarBookAPILogic {get; set;}
        
        public IEnumerator GetUserAvatarBookAPI(Action<GetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            return GetUserAvatarBookAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator GetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarBookAPIResponse> success)
        {
            return GetUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, success, null, null, null);
        }
        public IEnumerator GetUserAvatarBookAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserAvatarBookAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(GetUserAvatarBookAPILogic != null) {
                var op = GetUserAvatarBookAPILogic(new GetUserAvatarBookAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.GetUserAvatarBookAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for SetUserAvatarAPI. Unlike the read endpoints, its request carries a
        /// list of U_AVATAR records.
        /// </summary>
        public Func<SetUserAvatarAPIRequest, IEnumerator> SetUserAvatarAPILogic {get; set;}
        
        public IEnumerator SetUserAvatarAPI(Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Slot 3 is cast to List<U_AVATAR>. A null there passes through as a null list, while
            // any other collection type, including a U_AVATAR array, throws InvalidCastException.
            return SetUserAvatarAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (List<U_AVATAR>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator SetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success)
        {
            return SetUserAvatarAPI(uSERID, uUID, tRANSACTIONID, uAVATAR, success, null, null, null);
        }
        public IEnumerator SetUserAvatarAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR> uAVATAR, Action<SetUserAvatarAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(SetUserAvatarAPILogic != null) {
                var op = SetUserAvatarAPILogic(new SetUserAvatarAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 UAVATAR = uAVATAR, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            // Without a handler, the list argument goes to _api as the fourth argument, ahead of
            // the callbacks.
            return _api.SetUserAvatarAPI(uSERID, uUID, tRANSACTIONID, uAVATAR, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for SetUserAvatarItemAPI; the request carries a List&lt;U_AVATAR_ITEM&gt;
        /// in UAVATARITEM.
        /// </summary>
        public Func<SetUserAvatarItemAPIRequest, IEnumerator> SetUserAvatarItemAPILogic {get; set;}
        
        public IEnumerator SetUserAvatarItemAPI(Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Slot 3 must be a List<U_AVATAR_ITEM>. A List<U_AVATAR> fails the cast here, even
            // though SetUserAvatarAPI accepts it.
            return SetUserAvatarItemAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (List<U_AVATAR_ITEM>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator SetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success)
        {
            return SetUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, null, null, null);
        }
        public IEnumerator SetUserAvatarItemAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_ITEM> uAVATARITEM, Action<SetUserAvatarItemAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(SetUserAvatarItemAPILogic != null) {
                var op = SetUserAvatarItemAPILogic(new SetUserAvatarItemAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 UAVATARITEM = uAVATARITEM, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.SetUserAvatarItemAPI(uSERID, uUID, tRANSACTIONID, uAVATARITEM, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for SetUserAvatarMaterialAPI; the request carries a
        /// List&lt;U_AVATAR_MATERIAL&gt; in UAVATARMATERIAL.
        /// </summary>
        public Func<SetUserAvatarMaterialAPIRequest, IEnumerator> SetUserAvatarMaterialAPILogic {get; set;}
        
        public IEnumerator SetUserAvatarMaterialAPI(Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress, params object[] paramaters)
        {
            // Slot 3 must be exactly a List<U_AVATAR_MATERIAL>. As in the other list endpoints, a
            // null is accepted and passed on.
            return SetUserAvatarMaterialAPI((int)paramaters[0], (string)paramaters[1], (string)paramaters[2], (List<U_AVATAR_MATERIAL>)paramaters[3], success, error, throwIfCancelRequested, reportProgress);
        }

        public IEnumerator SetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success)
        {
            return SetUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, null, null, null);
        }
        public IEnumerator SetUserAvatarMaterialAPI(int uSERID, string uUID, string tRANSACTIONID, List<U_AVATAR_MATERIAL> uAVATARMATERIAL, Action<SetUserAvatarMaterialAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if(SetUserAvatarMaterialAPILogic != null) {
                var op = SetUserAvatarMaterialAPILogic(new SetUserAvatarMaterialAPIRequest {USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID,                 UAVATARMATERIAL = uAVATARMATERIAL, 
                Success = (x) =>  { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error ?? ErrorHandler});
                return RunWithCancellationToken(op, throwIfCancelRequested);
            }
            return _api.SetUserAvatarMaterialAPI(uSERID, uUID, tRANSACTIONID, uAVATARMATERIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }                       
        /// <summary>
        /// Override hook for SetUserAvatarBookAPI, declared like the other Logic properties. It is
        /// null until assigned.
        /// </summary>
        public Func<SetUserAvatarBookAPIRequest, IEnumerator> SetUserAvatarBookAPILogic {get; set;}       
    }                                      
}                                          
