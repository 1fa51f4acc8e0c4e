/*
 * Wraps another MikuAPIInterface so that each API call can be answered by a coroutine supplied
 * through the matching *Logic property. When that property is null, the call falls through to the
 * wrapped object. Calls come in a params object[] form that unpacks values by position, a short
 * form with only a success callback, and a full form that picks the route. On the Logic route, the
 * request object carries wrapped Success and Error callbacks, and the returned enumerator is
 * stepped through a cancellation check. Event subscriptions, ErrorHandler, BaseUrl, Logger and
 * common parameters all live on the wrapped object, so both routes share that state.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace BrireFen.WebApi
{
    public partial class MikuAPIDummyServer : MikuAPIInterface, IResponseRaiser
    {
        /// <summary>
        /// The wrapped implementation. Every forwarded call, every event subscription and the
        /// shared settings below read from or write to it, so a null here makes any of those
        /// members throw NullReferenceException.
        /// </summary>
        private MikuAPIInterface _api;
        /// <summary>
        /// Keeps the given reference as is. Settings later changed on that same object, such as a
        /// new BaseUrl, are seen through this wrapper too.
        /// </summary>
        public MikuAPIDummyServer(MikuAPIInterface api)
        {
            _api = api;
        }
        /// <summary>
        /// Subscriptions are stored on the wrapped object, not here. A handler added through this
        /// wrapper therefore receives whatever the wrapped object raises, and the Logic route
        /// reaches the same handlers through RaiseResponded.
        /// </summary>
        public event System.Action<LitJson.JsonData> Responded
        {
            add
            {
                _api.Responded += value;
            }
            remove
            {
                _api.Responded -= value;
            }
        }
        /// <summary>
        /// Explicit interface implementation, so it can only be called through an IResponseRaiser
        /// reference; the Success wrappers below get one by casting this. If the wrapped object
        /// does not implement IResponseRaiser, the null-conditional call does nothing and listeners
        /// hear nothing from the Logic route.
        /// </summary>
        void IResponseRaiser.RaiseResponded(LitJson.JsonData jsonData)
        {
            // 通知リスナを呼ぶ
            (_api as IResponseRaiser)?.RaiseResponded(jsonData);
        }
        /// <summary>
        /// Each full overload reads this once, at call time, as the fallback when no error handler
        /// is passed. Assigning it later does not change requests already built.
        /// </summary>
        public RpcoderErrorHandler ErrorHandler
        {
            get { return _api.ErrorHandler; }
            set { _api.ErrorHandler = value; }
        }
        /// <summary>
        /// Like ErrorHandler and Logger, this is stored only on the wrapped object; the wrapper
        /// keeps no copy.
        /// </summary>
        public string BaseUrl
        {
            get { return _api.BaseUrl; }
            set { _api.BaseUrl = value; }
        }
        public Action<string> Logger
        {
            get { return _api.Logger; }
            set { _api.Logger = value; }
        }
        /// <summary>
        /// Unlike the properties above, this one is stored on the wrapper itself and is not passed
        /// to the wrapped object.
        /// </summary>
        public Func<string, string> CustomValidator { get; set; }
        /// <summary>
        /// Common parameters are handed to the wrapped object. The request objects built for the
        /// Logic route have no field for them.
        /// </summary>
        public void AddCommonParameter(string key, string value)
        {
            _api.AddCommonParameter(key, value);
        }
        public string RemoveCommonParameter(string key)
        {
            return _api.RemoveCommonParameter(key);
        }

        /// <summary>
        /// Steps the Logic coroutine and calls the cancellation check after each MoveNext that
        /// returns true, before passing Current on. So the check never runs before the first step
        /// or after the last one: a coroutine that yields twice gets exactly two checks. An
        /// exception thrown by the check comes out of this wrapper's MoveNext, and the inner
        /// coroutine is not advanced again. With a null check, the steps pass through unchanged.
        /// </summary>
        private IEnumerator RunWithCancellationToken(IEnumerator logic, Action throwIfCancelRequested)
        {
            while (logic.MoveNext())
            {
                if (throwIfCancelRequested != null)
                {
                    throwIfCancelRequested();
                }
                yield return logic.Current;
            }
        }

        /// <summary>
        /// When set, this replaces the wrapped object's GetDomainServerAPI, and the same pattern
        /// holds for each *Logic property below. The delegate receives the filled request and
        /// returns the coroutine to run. The caller's success and the Responded event fire only if
        /// that coroutine calls request.Success.
        /// </summary>
        public Func<GetDomainServerAPIRequest, IEnumerator> GetDomainServerAPILogic { get; set; }
        /// <summary>
        /// Positional form. paramaters must hold an int (uSERID) and then three strings, in the
        /// full overload's order. Each (int) cast unboxes, so a boxed long or a string at index 0
        /// throws InvalidCastException, and fewer than four values throws IndexOutOfRangeException.
        /// </summary>
        public IEnumerator GetDomainServerAPI(
            Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            return GetDomainServerAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (string)paramaters[3]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        /// <summary>
        /// Short form. It passes null for error, cancellation and progress, so failures go to
        /// ErrorHandler and no cancellation check runs.
        /// </summary>
        public IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success)
        {
            return GetDomainServerAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// Chooses the route. A non-null GetDomainServerAPILogic is invoked as soon as this method
        /// is called, not when the returned enumerator is first advanced, and its coroutine is
        /// wrapped with the cancellation check. Otherwise the call goes to the wrapped object with
        /// the same fallback error handler.
        /// </summary>
        public IEnumerator GetDomainServerAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, Action<GetDomainServerAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetDomainServerAPILogic != null)
            {
                // The Success wrapper first calls the caller's success. It then turns the response
                // into JSON text with JsonExtensions.ToJson and parses that back with
                // JsonMapper.ToObject, so listeners get a JsonData. If success is null or throws,
                // the event is not raised. Error is resolved here once, from error or else the
                // current ErrorHandler.
                var e = GetDomainServerAPILogic(new GetDomainServerAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, APPVERSION=aPPVERSION, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            // reportProgress reaches only this forwarded route; the request object above has no
            // field for it.
            return _api.GetDomainServerAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Same pattern as GetDomainServerAPILogic; the request adds PLATFORM and DOWNLOADTYPE.
        /// </summary>
        public Func<GetMasterAssetBundleAPIRequest, IEnumerator> GetMasterAssetBundleAPILogic { get; set; }
        /// <summary>
        /// Expects five values: int, string, string, int, int. For example, {1, "a", "b", 2, 0}
        /// maps index 3 (2) to pLATFORM and index 4 (0) to dOWNLOADTYPE.
        /// </summary>
        public IEnumerator GetMasterAssetBundleAPI(
            Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            return GetMasterAssetBundleAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , (int)paramaters[4]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success)
        {
            return GetMasterAssetBundleAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, dOWNLOADTYPE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        /// <summary>
        /// Same routing as GetDomainServerAPI; only the request fields differ.
        /// </summary>
        public IEnumerator GetMasterAssetBundleAPI(int uSERID, string uUID, string tRANSACTIONID, int pLATFORM, int dOWNLOADTYPE, Action<GetMasterAssetBundleAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetMasterAssetBundleAPILogic != null)
            {
                // success is captured by the lambda, so each time the coroutine calls Success, the
                // caller's success runs and the event is raised again.
                var e = GetMasterAssetBundleAPILogic(new GetMasterAssetBundleAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, PLATFORM=pLATFORM, DOWNLOADTYPE=dOWNLOADTYPE, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.GetMasterAssetBundleAPI(uSERID, uUID, tRANSACTIONID, pLATFORM, dOWNLOADTYPE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<GetUserInfoAPIRequest, IEnumerator> GetUserInfoAPILogic { get; set; }
        /// <summary>
        /// Expects three values: int, string, string. Any values past index 2 are never read.
        /// </summary>
        public IEnumerator GetUserInfoAPI(
            Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            return GetUserInfoAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success)
        {
            return GetUserInfoAPI(uSERID, uUID, tRANSACTIONID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator GetUserInfoAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserInfoAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (GetUserInfoAPILogic != null)
            {
                var e = GetUserInfoAPILogic(new GetUserInfoAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.GetUserInfoAPI(uSERID, uUID, tRANSACTIONID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// This quest request carries the largest field set in this file, including three
        /// List&lt;int&gt; fields and two typed lists. The lists are assigned by reference, so the
        /// Logic coroutine sees any changes the caller makes to them afterwards.
        /// </summary>
        public Func<ClearUserQuestAPIRequest, IEnumerator> ClearUserQuestAPILogic { get; set; }
        public IEnumerator ClearUserQuestAPI(
            Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects 17 values in this order: an int, then two strings, then nine ints at indices
            // 3 to 11. After those come three List<int> at 12 to 14, a List<L_TEMP_TREASURE> at 15
            // and a List<U_TUTORIAL> at 16. A null entry at a list index passes its cast, because
            // casting null to a reference type succeeds.
            return ClearUserQuestAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , (int)paramaters[4]
            , (int)paramaters[5]
            , (int)paramaters[6]
            , (int)paramaters[7]
            , (int)paramaters[8]
            , (int)paramaters[9]
            , (int)paramaters[10]
            , (int)paramaters[11]
            , (List<int>)paramaters[12]
            , (List<int>)paramaters[13]
            , (List<int>)paramaters[14]
            , (List<L_TEMP_TREASURE>)paramaters[15]
            , (List<U_TUTORIAL>)paramaters[16]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        /// <summary>
        /// Short form. With a null error, the fallback is ErrorHandler as read when the full
        /// overload runs.
        /// </summary>
        public IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success)
        {
            return ClearUserQuestAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, lTEMPTREASURE, uTUTORIAL, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator ClearUserQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Same routing as above; on the forwarded route, the lists go to the wrapped object as
            // the same references.
            if (ClearUserQuestAPILogic != null)
            {
                var e = ClearUserQuestAPILogic(new ClearUserQuestAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, AREAID=aREAID, STAGEID=sTAGEID, QUESTID=qUESTID, EXP=eXP, GP=gP, NOTECOUNT=nOTECOUNT, TREASURECOUNT=tREASURECOUNT, MIKUCOINCOUNT=mIKUCOINCOUNT, FRIENDID=fRIENDID, CARDIDLIST=cARDIDLIST, AVATARIDLIST=aVATARIDLIST, MATERIALIDLIST=mATERIALIDLIST, LTEMPTREASURE=lTEMPTREASURE, UTUTORIAL=uTUTORIAL, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.ClearUserQuestAPI(uSERID, uUID, tRANSACTIONID, aREAID, sTAGEID, qUESTID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, lTEMPTREASURE, uTUTORIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<ClearUserEventQuestAPIRequest, IEnumerator> ClearUserEventQuestAPILogic { get; set; }
        public IEnumerator ClearUserEventQuestAPI(
            Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects 18 values. Unlike ClearUserQuestAPI, index 15 holds an int (cONTINUECOUNT)
            // placed between the List<int> entries at 12 to 14 and the typed lists, which move to
            // 16 and 17. Reusing a ClearUserQuestAPI array here therefore fails at the index 15
            // cast.
            return ClearUserEventQuestAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , (int)paramaters[4]
            , (int)paramaters[5]
            , (int)paramaters[6]
            , (int)paramaters[7]
            , (int)paramaters[8]
            , (int)paramaters[9]
            , (int)paramaters[10]
            , (int)paramaters[11]
            , (List<int>)paramaters[12]
            , (List<int>)paramaters[13]
            , (List<int>)paramaters[14]
            , (int)paramaters[15]
            , (List<L_TEMP_TREASURE>)paramaters[16]
            , (List<U_TUTORIAL>)paramaters[17]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success)
        {
            return ClearUserEventQuestAPI(uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, cONTINUECOUNT, lTEMPTREASURE, uTUTORIAL, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator ClearUserEventQuestAPI(int uSERID, string uUID, string tRANSACTIONID, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL, Action<ClearUserEventQuestAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ClearUserEventQuestAPILogic != null)
            {
                var e = ClearUserEventQuestAPILogic(new ClearUserEventQuestAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, EVENTID=eVENTID, EVENTQUESTID=eVENTQUESTID, EVENTQUESTSUBID=eVENTQUESTSUBID, EXP=eXP, GP=gP, NOTECOUNT=nOTECOUNT, TREASURECOUNT=tREASURECOUNT, MIKUCOINCOUNT=mIKUCOINCOUNT, FRIENDID=fRIENDID, CARDIDLIST=cARDIDLIST, AVATARIDLIST=aVATARIDLIST, MATERIALIDLIST=mATERIALIDLIST, CONTINUECOUNT=cONTINUECOUNT, LTEMPTREASURE=lTEMPTREASURE, UTUTORIAL=uTUTORIAL, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.ClearUserEventQuestAPI(uSERID, uUID, tRANSACTIONID, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, cONTINUECOUNT, lTEMPTREASURE, uTUTORIAL, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<CreateUserAPIRequest, IEnumerator> CreateUserAPILogic { get; set; }
        public IEnumerator CreateUserAPI(
            Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects five values: an int, three strings, then an int (pLATFORMTYPE) at index 4.
            return CreateUserAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (string)paramaters[3]
            , (int)paramaters[4]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success)
        {
            return CreateUserAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator CreateUserAPI(int uSERID, string uUID, string tRANSACTIONID, string aPPVERSION, int pLATFORMTYPE, Action<CreateUserAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateUserAPILogic != null)
            {
                var e = CreateUserAPILogic(new CreateUserAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, APPVERSION=aPPVERSION, PLATFORMTYPE=pLATFORMTYPE, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.CreateUserAPI(uSERID, uUID, tRANSACTIONID, aPPVERSION, pLATFORMTYPE, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<ChangeDeckAPIRequest, IEnumerator> ChangeDeckAPILogic { get; set; }
        public IEnumerator ChangeDeckAPI(
            Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects four values: int, string, string, then int (mAINDECKID).
            return ChangeDeckAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success)
        {
            return ChangeDeckAPI(uSERID, uUID, tRANSACTIONID, mAINDECKID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator ChangeDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int mAINDECKID, Action<ChangeDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ChangeDeckAPILogic != null)
            {
                var e = ChangeDeckAPILogic(new ChangeDeckAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, MAINDECKID=mAINDECKID, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.ChangeDeckAPI(uSERID, uUID, tRANSACTIONID, mAINDECKID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<SetUserDeckAPIRequest, IEnumerator> SetUserDeckAPILogic { get; set; }
        public IEnumerator SetUserDeckAPI(
            Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects nine values: an int, then two strings, then six ints. The three bEFORE*
            // values sit at 3 to 5, followed by the three aFTER* values at 6 to 8. Swapping the
            // two groups still casts without error, so nothing here detects it.
            return SetUserDeckAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , (int)paramaters[4]
            , (int)paramaters[5]
            , (int)paramaters[6]
            , (int)paramaters[7]
            , (int)paramaters[8]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator SetUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success)
        {
            return SetUserDeckAPI(uSERID, uUID, tRANSACTIONID, bEFOREDECKID, bEFOREDECKORDER, bEFOREUCARDID, aFTERDECKID, aFTERDECKORDER, aFTERUCARDID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator SetUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int bEFOREDECKID, int bEFOREDECKORDER, int bEFOREUCARDID, int aFTERDECKID, int aFTERDECKORDER, int aFTERUCARDID, Action<SetUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (SetUserDeckAPILogic != null)
            {
                // Both the before and the after positions go into one request; the routing is the
                // same as for the other calls.
                var e = SetUserDeckAPILogic(new SetUserDeckAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, BEFOREDECKID=bEFOREDECKID, BEFOREDECKORDER=bEFOREDECKORDER, BEFOREUCARDID=bEFOREUCARDID, AFTERDECKID=aFTERDECKID, AFTERDECKORDER=aFTERDECKORDER, AFTERUCARDID=aFTERUCARDID, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.SetUserDeckAPI(uSERID, uUID, tRANSACTIONID, bEFOREDECKID, bEFOREDECKORDER, bEFOREUCARDID, aFTERDECKID, aFTERDECKORDER, aFTERUCARDID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<SetUserDeckMultiAPIRequest, IEnumerator> SetUserDeckMultiAPILogic { get; set; }
        public IEnumerator SetUserDeckMultiAPI(
            Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects five values: an int, then two strings, then an int (dECKID), then a
            // List<int> at index 4. A List<long> or an int[] at index 4 throws
            // InvalidCastException.
            return SetUserDeckMultiAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , (List<int>)paramaters[4]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator SetUserDeckMultiAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success)
        {
            return SetUserDeckMultiAPI(uSERID, uUID, tRANSACTIONID, dECKID, cARDIDLIST, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator SetUserDeckMultiAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, List<int> cARDIDLIST, Action<SetUserDeckMultiAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (SetUserDeckMultiAPILogic != null)
            {
                var e = SetUserDeckMultiAPILogic(new SetUserDeckMultiAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, DECKID=dECKID, CARDIDLIST=cARDIDLIST, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.SetUserDeckMultiAPI(uSERID, uUID, tRANSACTIONID, dECKID, cARDIDLIST, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<AutoUserDeckAPIRequest, IEnumerator> AutoUserDeckAPILogic { get; set; }
        public IEnumerator AutoUserDeckAPI(
            Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects four values: int, string, string, then int (dECKID).
            return AutoUserDeckAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , (int)paramaters[3]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        public IEnumerator AutoUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success)
        {
            return AutoUserDeckAPI(uSERID, uUID, tRANSACTIONID, dECKID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }

        public IEnumerator AutoUserDeckAPI(int uSERID, string uUID, string tRANSACTIONID, int dECKID, Action<AutoUserDeckAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (AutoUserDeckAPILogic != null)
            {
                var e = AutoUserDeckAPILogic(new AutoUserDeckAPIRequest() { USERID=uSERID, UUID=uUID, TRANSACTIONID=tRANSACTIONID, DECKID=dECKID, Success=x=> { success(x); (this as IResponseRaiser).RaiseResponded(JsonMapper.ToObject(JsonExtensions.ToJson(x))); }, Error=error ?? ErrorHandler });
                return RunWithCancellationToken(e, throwIfCancelRequested);
            }
            return _api.AutoUserDeckAPI(uSERID, uUID, tRANSACTIONID, dECKID, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        public Func<GetUserFriendAPIRequest, IEnumerator> GetUserFriendAPILogic { get; set; }
        public IEnumerator GetUserFriendAPI(
            Action<GetUserFriendAPIResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress,
            params object[] paramaters)
        {
            // Expects three values: int, string, string.
            return GetUserFriendAPI(
            (int)paramaters[0]
            , (string)paramaters[1]
            , (string)paramaters[2]
            , success, error, throwIfCancelRequested, reportProgress
            );
        }

        /// <summary>
        /// Short form for the friend call. Like the others, it passes null error, cancellation and
        /// progress on to the full overload.
        /// </summary>
        public IEnumerator GetUserFriendAPI(int uSERID, string uUID, string tRANSACTIONID, Action<GetUserFriendAPIResponse> success)
        {
            return GetUserFriendAPI(uSERID, uUID, tRANSACTIONID, success, (RpcoderErrorHandler)null, (Action)null, (Action<float>)null);
        }
    }
}
