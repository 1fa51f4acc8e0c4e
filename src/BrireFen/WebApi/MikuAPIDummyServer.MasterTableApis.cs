/*
 * Serves master-table and management endpoints through a two-way switch: when an endpoint's Logic
 * delegate is set, the request is built locally, handed to that delegate, and its success is
 * echoed as a JSON event; otherwise the call is forwarded to the wrapped _api. Each endpoint's
 * overloads funnel into one full overload: an untyped params form that unpacks arguments by
 * position, a short typed form that fills in null for error, cancel and progress, and the full
 * form that picks the route. The shared state is the Logic properties, the fallback ErrorHandler
 * and _api. Routing is decided when the method is called, not when the returned enumerator runs.
 * Warning CS0108, raised when a member hides an inherited one without the new keyword, is turned
 * off for the file.
 */
#pragma warning disable 0108
namespace BrireFen.WebApi
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using LitJson;

    public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
    {
        /// <summary>
        /// Unpacks paramaters by position as user id, UUID and transaction id. For example, { 42,
        /// "abc", "tx1" } gives uSERID 42. The int cast unboxes, so a boxed long in slot 0 throws
        /// InvalidCastException. Fewer than three entries throws IndexOutOfRangeException, and a
        /// null array throws NullReferenceException, all before any request exists. Extra entries
        /// are ignored.
        /// </summary>
        public IEnumerator GetMasterManagementAPI(Action<GetMasterManagementAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterManagementAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        /// <summary>
        /// Short form for callers that only have a success callback. The null error makes the full
        /// overload fall back to ErrorHandler. The null cancel and progress callbacks are passed on
        /// unchanged.
        /// </summary>
        public IEnumerator GetMasterManagementAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterManagementAPIResponse> success)
        {
            return GetMasterManagementAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// Chooses one of two routes and returns that route's enumerator. The caller must still run
        /// the enumerator, for example as a coroutine, for the work to proceed.
        /// </summary>
        public IEnumerator GetMasterManagementAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterManagementAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            // The hook is read at call time. Installing or clearing it after this call does not
            // change the enumerator already returned.
            if (GetMasterManagementAPILogic != null)
            {
                // The Logic delegate runs immediately. The success wrapper calls the caller's
                // callback first, then raises Responded with the response turned into JSON text
                // and parsed back into LitJson JsonData, so listeners see a generic tree rather
                // than the typed object. If the callback throws, the event is not raised. Success
                // must not be null on this path.
                var geted = GetMasterManagementAPILogic(new GetMasterManagementAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                // Only the hook's enumerator and throwIfCancelRequested go to
                // RunWithCancellationToken. reportProgress is not passed along this route.
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // On the forwarding path, success goes to _api unwrapped, so this method raises no
                // Responded event itself. The only argument changed is error, where null is
                // replaced by ErrorHandler.
                return _api.GetMasterManagementAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// A non-null value diverts GetUserManagementAPI away from _api. The delegate receives a
        /// request whose Success and Error are already set and returns the enumerator to run.
        /// Setting it back to null restores forwarding.
        /// </summary>
        public Func<GetUserManagementAPIRequest, IEnumerator> GetUserManagementAPILogic { get; set; }
        public IEnumerator GetUserManagementAPI(Action<GetUserManagementAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            // Uses the same positional layout as the master-management call: slot 0 int, slots 1
            // and 2 string. A string id in slot 0 fails the unboxing cast.
            return GetUserManagementAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetUserManagementAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetUserManagementAPIResponse> success)
        {
            // The three null arguments are cast to their delegate types so the call resolves to
            // the seven-argument overload rather than this one or the params form.
            return GetUserManagementAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetUserManagementAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetUserManagementAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            // The hook check and the error fallback are both worked out once per call, so a later
            // change to ErrorHandler does not reach a call already in progress.
            if (GetUserManagementAPILogic != null)
            {
                // The Error field gets the caller's handler when one was given. Otherwise it gets
                // ErrorHandler, so the hook always receives a non-null handler unless ErrorHandler
                // itself is null.
                var geted = GetUserManagementAPILogic(new GetUserManagementAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // _api receives the original success and progress delegates, so progress reporting
                // exists only on this route.
                return _api.GetUserManagementAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Replaces the skill master call with local logic. Tests can set it to a delegate that
        /// calls request.Success with a built response and then yields, with no network involved.
        /// </summary>
        public Func<GetMasterSkillAPIRequest, IEnumerator> GetMasterSkillAPILogic { get; set; }
        /// <summary>
        /// For example, paramaters { 7, "u", "t" } reaches the full overload as uSERID 7, uUID "u",
        /// tRANSACTIONID "t", with the caller's callbacks passed through unchanged.
        /// </summary>
        public IEnumerator GetMasterSkillAPI(Action<GetMasterSkillAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterSkillAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterSkillAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillAPIResponse> success)
        {
            return GetMasterSkillAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// Same two-way routing as the other endpoints. The return value is the hook's enumerator
        /// wrapped for cancellation, or _api's enumerator as it is.
        /// </summary>
        public IEnumerator GetMasterSkillAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterSkillAPILogic != null)
            {
                // Because the response is serialized with ToJson and then parsed, a listener's
                // JsonData holds only what ToJson writes for the response.
                var geted = GetMasterSkillAPILogic(new GetMasterSkillAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // The caller's error handler wins over ErrorHandler. Passing null is the way to
                // get the shared fallback.
                return _api.GetMasterSkillAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// The skill detail hook has the same contract as the other hooks: setting it makes every
        /// call to the full overload run locally.
        /// </summary>
        public Func<GetMasterSkillDetailAPIRequest, IEnumerator> GetMasterSkillDetailAPILogic { get; set; }
        public IEnumerator GetMasterSkillDetailAPI(Action<GetMasterSkillDetailAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            // A missing UUID or transaction id can be passed as a null string in slots 1 or 2.
            // Reference casts accept null, so only slot 0 must hold a real int.
            return GetMasterSkillDetailAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterSkillDetailAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillDetailAPIResponse> success)
        {
            return GetMasterSkillDetailAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetMasterSkillDetailAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillDetailAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            // When the hook is null, control goes straight to _api and no request object is built.
            if (GetMasterSkillDetailAPILogic != null)
            {
                // The request copies the three scalar arguments into USERID, UUID and
                // TRANSACTIONID, so the hook reads them from the request rather than from this
                // method's parameters.
                var geted = GetMasterSkillDetailAPILogic(new GetMasterSkillDetailAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterSkillDetailAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Setting this hook routes skill growth lookups to local code. Clearing it sends later
        /// calls back to _api.
        /// </summary>
        public Func<GetMasterSkillGrowthAPIRequest, IEnumerator> GetMasterSkillGrowthAPILogic { get; set; }
        public IEnumerator GetMasterSkillGrowthAPI(Action<GetMasterSkillGrowthAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterSkillGrowthAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterSkillGrowthAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillGrowthAPIResponse> success)
        {
            return GetMasterSkillGrowthAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// If success is null and the hook later reports a result, the wrapper throws
        /// NullReferenceException before raising Responded.
        /// </summary>
        public IEnumerator GetMasterSkillGrowthAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillGrowthAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterSkillGrowthAPILogic != null)
            {
                // The event goes out after the caller's callback, so a listener sees the response
                // only after the caller has already handled it.
                var geted = GetMasterSkillGrowthAPILogic(new GetMasterSkillGrowthAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // The forwarding call's arguments keep the order of the full overload's
                // parameters, with only error substituted.
                return _api.GetMasterSkillGrowthAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// The skill target hook follows the same rule: non-null means local logic, null means
        /// forwarding to _api.
        /// </summary>
        public Func<GetMasterSkillTargetAPIRequest, IEnumerator> GetMasterSkillTargetAPILogic { get; set; }
        public IEnumerator GetMasterSkillTargetAPI(Action<GetMasterSkillTargetAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            // A boxed long or short in slot 0 throws InvalidCastException here, even though its
            // value would fit in an int.
            return GetMasterSkillTargetAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterSkillTargetAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillTargetAPIResponse> success)
        {
            return GetMasterSkillTargetAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetMasterSkillTargetAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSkillTargetAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            // Routing is chosen before any enumeration, so the returned object already belongs to
            // one route.
            if (GetMasterSkillTargetAPILogic != null)
            {
                // Each call builds a new request and a new success closure. The closure captures
                // this call's success delegate, so separate calls never share callbacks.
                var geted = GetMasterSkillTargetAPILogic(new GetMasterSkillTargetAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterSkillTargetAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Avatar item master lookups go to this delegate when it is set.
        /// </summary>
        public Func<GetMasterAvatarItemAPIRequest, IEnumerator> GetMasterAvatarItemAPILogic { get; set; }
        public IEnumerator GetMasterAvatarItemAPI(Action<GetMasterAvatarItemAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterAvatarItemAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterAvatarItemAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAvatarItemAPIResponse> success)
        {
            return GetMasterAvatarItemAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// Same route choice as the other endpoints, with the same three identifying fields.
        /// </summary>
        public IEnumerator GetMasterAvatarItemAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAvatarItemAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterAvatarItemAPILogic != null)
            {
                // The JsonData given to Responded is built from x at the moment of success.
                // Changes a callback makes to x before returning are included, because the
                // conversion runs after success(x).
                var geted = GetMasterAvatarItemAPILogic(new GetMasterAvatarItemAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // The forwarding route is unchanged apart from the error fallback.
                return _api.GetMasterAvatarItemAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Controls the rank-up material master lookup. It uses the same three-field request shape
        /// as the other master tables.
        /// </summary>
        public Func<GetMasterAvatarItemRankUpMaterialItemAPIRequest, IEnumerator> GetMasterAvatarItemRankUpMaterialItemAPILogic { get; set; }
        public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterAvatarItemRankUpMaterialItemAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success)
        {
            return GetMasterAvatarItemRankUpMaterialItemAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// Apart from the request type, it behaves the same as the avatar item overload.
        /// </summary>
        public IEnumerator GetMasterAvatarItemRankUpMaterialItemAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAvatarItemRankUpMaterialItemAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterAvatarItemRankUpMaterialItemAPILogic != null)
            {
                var geted = GetMasterAvatarItemRankUpMaterialItemAPILogic(new GetMasterAvatarItemRankUpMaterialItemAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterAvatarItemRankUpMaterialItemAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// The only hook in this group whose request carries item and rank fields as well as the
        /// usual identifiers.
        /// </summary>
        public Func<RequireRankUpMaterialListAPIRequest, IEnumerator> RequireRankUpMaterialListAPILogic { get; set; }
        public IEnumerator RequireRankUpMaterialListAPI(Action<RequireRankUpMaterialListAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            // Six positional slots: user id, item id, avatar item id and rank as ints, then UUID
            // and transaction id as strings. For example, { 1001, 5, 20, 3, "u", "t" } gives
            // uSERID 1001, uITEMID 5, mAVATARITEMID 20, rANK 3. Fewer than six entries throws
            // IndexOutOfRangeException.
            return RequireRankUpMaterialListAPI((int)paramaters[0],(int)paramaters[1],(int)paramaters[2],(int)paramaters[3],(string)paramaters[4],(string)paramaters[5],success,error,throwIfCancelRequested,reportProgress);
        }
        /// <summary>
        /// The four int parameters come before the two strings, which differs from the other
        /// endpoints where the strings follow the single user id.
        /// </summary>
        public IEnumerator RequireRankUpMaterialListAPI(int uSERID,int uITEMID,int mAVATARITEMID,int rANK,string uUID,string tRANSACTIONID,Action<RequireRankUpMaterialListAPIResponse> success)
        {
            return RequireRankUpMaterialListAPI(uSERID,uITEMID,mAVATARITEMID,rANK,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator RequireRankUpMaterialListAPI(int uSERID,int uITEMID,int mAVATARITEMID,int rANK,string uUID,string tRANSACTIONID,Action<RequireRankUpMaterialListAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (RequireRankUpMaterialListAPILogic != null)
            {
                // The request fields mirror the parameters one to one: UITEMID, MAVATARITEMID and
                // RANK carry the extra ints to the hook.
                var geted = RequireRankUpMaterialListAPILogic(new RequireRankUpMaterialListAPIRequest() { USERID = uSERID, UITEMID = uITEMID, MAVATARITEMID = mAVATARITEMID, RANK = rANK, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                // _api receives the six values in the same order as this overload's parameters.
                return _api.RequireRankUpMaterialListAPI(uSERID,uITEMID,mAVATARITEMID,rANK,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Sound master hook. It is set and cleared like the other Logic properties.
        /// </summary>
        public Func<GetMasterSoundAPIRequest, IEnumerator> GetMasterSoundAPILogic { get; set; }
        public IEnumerator GetMasterSoundAPI(Action<GetMasterSoundAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterSoundAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterSoundAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSoundAPIResponse> success)
        {
            return GetMasterSoundAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// Same route choice. Progress is reported only on the forwarding path.
        /// </summary>
        public IEnumerator GetMasterSoundAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterSoundAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterSoundAPILogic != null)
            {
                // Success and error reach the hook only through the request's Success and Error
                // fields.
                var geted = GetMasterSoundAPILogic(new GetMasterSoundAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterSoundAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// The tutorial navigation list is one more three-field master lookup that this hook can
        /// replace.
        /// </summary>
        public Func<GetMasterTutorialNaviListAPIRequest, IEnumerator> GetMasterTutorialNaviListAPILogic { get; set; }
        public IEnumerator GetMasterTutorialNaviListAPI(Action<GetMasterTutorialNaviListAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterTutorialNaviListAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterTutorialNaviListAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterTutorialNaviListAPIResponse> success)
        {
            return GetMasterTutorialNaviListAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetMasterTutorialNaviListAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterTutorialNaviListAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterTutorialNaviListAPILogic != null)
            {
                // The request is built with the same three identifiers and wrapped callbacks as
                // the other master lookups.
                var geted = GetMasterTutorialNaviListAPILogic(new GetMasterTutorialNaviListAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterTutorialNaviListAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Attribute master hook. Null keeps calls going to _api.
        /// </summary>
        public Func<GetMasterAttributeAPIRequest, IEnumerator> GetMasterAttributeAPILogic { get; set; }
        public IEnumerator GetMasterAttributeAPI(Action<GetMasterAttributeAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterAttributeAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterAttributeAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAttributeAPIResponse> success)
        {
            return GetMasterAttributeAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        /// <summary>
        /// A null error argument is replaced by ErrorHandler on both routes.
        /// </summary>
        public IEnumerator GetMasterAttributeAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterAttributeAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterAttributeAPILogic != null)
            {
                var geted = GetMasterAttributeAPILogic(new GetMasterAttributeAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterAttributeAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Character master hook. A test that sets only this property affects character lookups
        /// alone.
        /// </summary>
        public Func<GetMasterCharacterAPIRequest, IEnumerator> GetMasterCharacterAPILogic { get; set; }
        public IEnumerator GetMasterCharacterAPI(Action<GetMasterCharacterAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterCharacterAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterCharacterAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterCharacterAPIResponse> success)
        {
            return GetMasterCharacterAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetMasterCharacterAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterCharacterAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            // Each endpoint has its own hook, so local logic for one endpoint leaves the others
            // forwarding.
            if (GetMasterCharacterAPILogic != null)
            {
                var geted = GetMasterCharacterAPILogic(new GetMasterCharacterAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterCharacterAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Target set master hook, set and cleared in the same way.
        /// </summary>
        public Func<GetMasterTargetSetAPIRequest, IEnumerator> GetMasterTargetSetAPILogic { get; set; }
        public IEnumerator GetMasterTargetSetAPI(Action<GetMasterTargetSetAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterTargetSetAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        public IEnumerator GetMasterTargetSetAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterTargetSetAPIResponse> success)
        {
            return GetMasterTargetSetAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
        public IEnumerator GetMasterTargetSetAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterTargetSetAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress)
        {
            if (GetMasterTargetSetAPILogic != null)
            {
                // A response that reaches Success produces both the caller's callback and one
                // Responded event, in that order.
                var geted = GetMasterTargetSetAPILogic(new GetMasterTargetSetAPIRequest() { USERID = uSERID, UUID = uUID, TRANSACTIONID = tRANSACTIONID, Success = x => { success(x); ((IResponseRaiser)this).RaiseResponded(JsonMapper.ToObject(x.ToJson())); }, Error = error!=null ? error : ErrorHandler});
                return RunWithCancellationToken(geted,throwIfCancelRequested);
            }
            else
            {
                return _api.GetMasterTargetSetAPI(uSERID,uUID,tRANSACTIONID,success,error!=null ? error : ErrorHandler,throwIfCancelRequested,reportProgress);
            }
        }

        /// <summary>
        /// Target master hook. When it is non-null, the full overload for this endpoint should
        /// route to it in the same way as the others.
        /// </summary>
        public Func<GetMasterTargetAPIRequest, IEnumerator> GetMasterTargetAPILogic { get; set; }
        /// <summary>
        /// Unpacks user id, UUID and transaction id by position and passes the caller's callbacks
        /// on.
        /// </summary>
        public IEnumerator GetMasterTargetAPI(Action<GetMasterTargetAPIResponse> success,RpcoderErrorHandler error,Action throwIfCancelRequested,Action<float> reportProgress,params object[] paramaters)
        {
            return GetMasterTargetAPI((int)paramaters[0],(string)paramaters[1],(string)paramaters[2],success,error,throwIfCancelRequested,reportProgress);
        }
        /// <summary>
        /// Short form: passes null error, cancel and progress, and leaves the error fallback to the
        /// full overload.
        /// </summary>
        public IEnumerator GetMasterTargetAPI(int uSERID,string uUID,string tRANSACTIONID,Action<GetMasterTargetAPIResponse> success)
        {
            return GetMasterTargetAPI(uSERID,uUID,tRANSACTIONID,success,(RpcoderErrorHandler)null,(Action)null,(Action<float>)null);
        }
    }
}
