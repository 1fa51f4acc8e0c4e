/*
 * Defines one request controller per server API, each subclassing ApiController with its own
 * response type, to expand card and costume boxes, resolve server domains, and fetch events, gacha
 * rates, main-scene data and master tables. Every constructor follows the same sequence: it
 * registers success and error as handlers, points ApiMethod at the matching API method, settles a
 * transaction id, packs a positional ApiParamaters array, and writes an APITRANSACTION row through
 * LocalDataController. Construction reads WebApiController.Instance.uSTATUS, so the user status
 * must exist before any controller is built. When a response arrives, success copies its fields
 * into public properties and, for some APIs, writes them to local storage or to shared
 * WebApiController state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    /// <summary>
    /// Sends the card box expansion request and updates the locally stored user status only when
    /// the server reports no error and returns a usable status.
    /// </summary>
    public class ExpandCardBoxAPIController : ApiController<ExpandCardBoxAPIResponse>
    {
        /// <summary>
        /// Passes null as the transaction id, so the main constructor always generates a new one.
        /// </summary>
        public ExpandCardBoxAPIController(int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE)
            : this(null, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE)
        {
        }

        /// <summary>
        /// Passing a non-empty transactionid reuses that id instead of creating one. Null and the
        /// empty string are treated alike because the check uses string.IsNullOrEmpty.
        /// </summary>
        public ExpandCardBoxAPIController(string transactionid, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE)
        {
            try
            {
                // Wires this instance's overrides into the base class events, so the response
                // handling below runs through OnSuccess and OnErrorEvent.
                OnSuccess += new WebResponse<ExpandCardBoxAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<ExpandCardBoxAPIResponse>.ErrorDele(error);
                // ApiMethod names the call the base class makes. The DATA.API string logged below
                // is the same method name.
                ApiMethod = new WebResponse<ExpandCardBoxAPIResponse>.ApiDelegate(ExpandCardBoxAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    // The new id is built from the current user's USERID and UUID, so uSTATUS must
                    // already be filled in at this point.
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // The array is positional: user id, UUID and transaction id come first, then the
                // constructor arguments in order. For sTONECNT 5, pOSSESSIONLIMIT 10 and
                // oWNEDSTONE 20, the array holds USERID, UUID, TRANSACTIONID, 5, 10, 20.
                // Reordering the entries changes what each slot carries.
                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID,
                        sTONECNT, 
                        pOSSESSIONLIMIT, 
                        oWNEDSTONE
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                // Records the transaction locally at construction time, keyed by the same
                // TRANSACTIONID that was sent in ApiParamaters, together with the API name and the
                // timestamp from CreateDate.
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "ExpandCardBoxAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                // Any exception during setup is logged and not rethrown. The caller still gets an
                // object, with only the fields assigned before the throw.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        /// <summary>
        /// USERID, USTATUS, ERRCODE and RESULT start at their defaults and hold meaningful values
        /// only after success has run.
        /// </summary>
        public int USERID
        {
            get;
            set;
        }
        public U_STATUS USTATUS
        {
            get;
            set;
        }
        public int ERRCODE
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(ExpandCardBoxAPIResponse message)
        {
            // The base handler runs first, before any field of the message is copied here.
            base.success(message);

            // Copies the raw response fields before any checks, so even an error response leaves
            // its ERRCODE and RESULT readable on the controller.
            USERID = message.USERID;
            USTATUS = message.USTATUS;
            ERRCODE = message.ERRCODE;
            RESULT = message.RESULT;

            // 成功の場合だけ
            if (ERRCODE == 0)
            {
                // All three conditions must hold before local status is written. For example,
                // ERRCODE 0 with CARDMAX 0 skips the write, and ERRCODE 3 skips it whatever the
                // status is.
                if (USTATUS != null)
                {
                    var _user = new UserModel();
                    if (USTATUS.CARDMAX > 0)
                    {
                        _user.SetLocalUserStatus(USTATUS);
                    }
                }
            }
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Does the same as the card box controller for costume boxes, with the same parameter layout,
    /// but gates the local status write on COSTUMEMAX instead of CARDMAX.
    /// </summary>
    public class ExpandCostumeBoxAPIController : ApiController<ExpandCostumeBoxAPIResponse>
    {
        public ExpandCostumeBoxAPIController(int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE)
            : this(null, sTONECNT, pOSSESSIONLIMIT, oWNEDSTONE)
        {
        }

        /// <summary>
        /// Same setup sequence as the card box constructor. Only the API delegate and the logged
        /// API name differ.
        /// </summary>
        public ExpandCostumeBoxAPIController(string transactionid, int sTONECNT, int pOSSESSIONLIMIT, int oWNEDSTONE)
        {
            try
            {
                OnSuccess += new WebResponse<ExpandCostumeBoxAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<ExpandCostumeBoxAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<ExpandCostumeBoxAPIResponse>.ApiDelegate(ExpandCostumeBoxAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID,
                        sTONECNT, 
                        pOSSESSIONLIMIT, 
                        oWNEDSTONE
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "ExpandCostumeBoxAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public U_STATUS USTATUS
        {
            get;
            set;
        }
        public int ERRCODE
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(ExpandCostumeBoxAPIResponse message)
        {
            base.success(message);

            USERID = message.USERID;
            USTATUS = message.USTATUS;
            ERRCODE = message.ERRCODE;
            RESULT = message.RESULT;

            // The checks are nested in the reverse order from the card box version. The outcome is
            // the same, but here a UserModel is created whenever USTATUS is non-null, even if
            // ERRCODE is not 0.
            if (USTATUS != null)
            {
                UserModel _user = new UserModel();
                // 成功の場合だけ
                if (ERRCODE == 0)
                {
                    if (USTATUS.COSTUMEMAX > 0)
                    {
                        _user.SetLocalUserStatus(USTATUS);
                    }
                }
            }
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Asks the server for the API, asset bundle and web hosts for the given app version, then
    /// publishes the built base URLs on WebApiController, both on the instance and in static
    /// fields.
    /// </summary>
    public class GetDomainServerAPIController : ApiController<GetDomainServerAPIResponse>
    {
        public GetDomainServerAPIController(string aPPVERSION)
            : this(null, aPPVERSION)
        {
        }

        /// <summary>
        /// Runs the same setup as the other controllers, so uSTATUS must already exist even for
        /// this domain lookup.
        /// </summary>
        public GetDomainServerAPIController(string transactionid, string aPPVERSION)
        {
            try
            {
                OnSuccess += new WebResponse<GetDomainServerAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetDomainServerAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetDomainServerAPIResponse>.ApiDelegate(GetDomainServerAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // The single call-specific slot after the three common entries is the app version
                // string.
                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID,
                        aPPVERSION
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetDomainServerAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                // Logs with Unity's Debug.Log, whereas the other controllers in this file use
                // Log4u.
                Debug.Log("Exception:::::Exception");
                Debug.Log(error.ToString());
            }
        }


        public string APIURL
        {
            get;
            set;
        }
        public string ASSETBUNDLEURL
        {
            get;
            set;
        }
        public string WEBURL
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetDomainServerAPIResponse message)
        {
            // Unlike the box expansion controllers, no ERRCODE is read, so the URLs below are
            // rebuilt on every success callback.
            base.success(message);

            APIURL = message.APIURL;
            ASSETBUNDLEURL = message.ASSETBUNDLEURL;
            WEBURL = message.WEBURL;
            RESULT = message.RESULT;

            // Each host from the response fills the {0} slot. The API URL also gets the client
            // version segment and an api segment, while the asset bundle and web URLs are only the
            // scheme, the host and a trailing slash.
            var Url = "http://{0}/" + WebApiController.Instance.ClientAppVersion + "/api/";
            var AssetBundleUrl = "http://{0}/";
            var WebUrl = "http://{0}/";

            string __apiUrl = string.Format(Url, APIURL);
            string __assetBundleUrl = string.Format(AssetBundleUrl, ASSETBUNDLEURL);
            string __webUrl = string.Format(WebUrl, WEBURL);

            // Both the singleton's properties and the static fields get identical values, so code
            // reading either sees the same base URLs.
            WebApiController.Instance.ApiUrl = __apiUrl;
            WebApiController.Instance.AssetBundleUrl = __assetBundleUrl;
            WebApiController.Instance.WebUrl     = __webUrl;
            
            WebApiController._ApiUrl = __apiUrl;
            WebApiController._AssetBundleUrl = __assetBundleUrl;
            WebApiController._WebUrl = __webUrl;

            // リリースアプリかどうかを取得します
            if (WebApiController.Instance.ApiUrl.StartsWith(WebApiController.apiDomain_Release))
            {
                // The flag comes from a prefix test on the full built API URL, scheme included,
                // against apiDomain_Release. Any other value makes the app non-release.
                WebApiController.Instance.isReleaseApp = true;
            }
            else
            {
                WebApiController.Instance.isReleaseApp = false;
            }
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Fetches the event schedule and exposes the event master rows, event quest rows and the
    /// user's event progress as lists. Nothing is persisted here.
    /// </summary>
    public class GetEventScheduleAPIController : ApiController<GetEventScheduleAPIResponse>
    {
        public GetEventScheduleAPIController()
            : this(null)
        {
        }

        /// <summary>
        /// Only the three common entries are sent. There are no call-specific parameters.
        /// </summary>
        public GetEventScheduleAPIController(string transactionid)
        {
            try
            {
                OnSuccess += new WebResponse<GetEventScheduleAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetEventScheduleAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetEventScheduleAPIResponse>.ApiDelegate(GetEventScheduleAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetEventScheduleAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public List<M_EVENT> MEVENT
        {
            get;
            set;
        }
        public List<M_EVENT_QUEST> MEVENTQUEST
        {
            get;
            set;
        }
        public List<U_EVENT> UEVENT
        {
            get;
            set;
        }
        public List<U_EVENT_DETAIL> UEVENTDETAIL
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetEventScheduleAPIResponse message)
        {
            base.success(message);

            // Every list is replaced with a new one and filled only if the response carries it, so
            // after success none of the four list properties is null. A missing array becomes an
            // empty list.
            this.MEVENT = new List<M_EVENT>();
            if (message.MEVENT != null)
            {
                MEVENT.AddRange(message.MEVENT);
            }
            this.MEVENTQUEST = new List<M_EVENT_QUEST>();
            if (message.MEVENTQUEST != null)
            {
                MEVENTQUEST.AddRange(message.MEVENTQUEST);
            }
            this.UEVENT = new List<U_EVENT>();
            if (message.UEVENT != null)
            {
                UEVENT.AddRange(message.UEVENT);
            }
            this.UEVENTDETAIL = new List<U_EVENT_DETAIL>();
            if (message.UEVENTDETAIL != null)
            {
                UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
            }
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Fetches gacha rate rows for the current user and exposes them as a list without storing
    /// them.
    /// </summary>
    public class GetLocalGachaRateAPIController : ApiController<GetLocalGachaRateAPIResponse>
    {
        public GetLocalGachaRateAPIController()
            : this(null)
        {
        }

        public GetLocalGachaRateAPIController(string transactionid)
        {
            try
            {
                OnSuccess += new WebResponse<GetLocalGachaRateAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetLocalGachaRateAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetLocalGachaRateAPIResponse>.ApiDelegate(GetLocalGachaRateAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetLocalGachaRateAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public List<L_GACHA_RATE> LGACHARATE
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetLocalGachaRateAPIResponse message)
        {
            base.success(message);

            USERID = message.USERID;
            // A null LGACHARATE in the response yields an empty list rather than null.
            this.LGACHARATE = new List<L_GACHA_RATE>();
            if (message.LGACHARATE != null)
            {
                LGACHARATE.AddRange(message.LGACHARATE);
            }
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Loads the main scene's payload: user status, avatars, friends, missions, rewards and events.
    /// Friend and event data are also written to local storage.
    /// </summary>
    public class GetMainSceneDataAPIController : ApiController<GetMainSceneDataAPIResponse>
    {
        public GetMainSceneDataAPIController(string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE)
            : this(null, aPPVERSION, pLATFORMTYPE, lASTMISSIONID, lASTUPDATEDATE)
        {
        }

        /// <summary>
        /// The call-specific slots are sent in this order: app version, platform type, last mission
        /// id and last update date.
        /// </summary>
        public GetMainSceneDataAPIController(string transactionid, string aPPVERSION, int pLATFORMTYPE, int lASTMISSIONID, string lASTUPDATEDATE)
        {
            try
            {
                OnSuccess += new WebResponse<GetMainSceneDataAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetMainSceneDataAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetMainSceneDataAPIResponse>.ApiDelegate(GetMainSceneDataAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID,
                        aPPVERSION, 
                        pLATFORMTYPE, 
                        lASTMISSIONID, 
                        lASTUPDATEDATE 
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetMainSceneDataAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public U_STATUS USTATUS
        {
            get;
            set;
        }
        public List<L_USER_AVATAR> LUSERAVATAR
        {
            get;
            set;
        }
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM
        {
            get;
            set;
        }
        public List<L_FRIEND> LFRIEND
        {
            get;
            set;
        }
        public List<L_MISSION> LMISSION
        {
            get;
            set;
        }
        public List<L_REWARD> LREWARD
        {
            get;
            set;
        }
        public List<M_EVENT> MEVENT
        {
            get;
            set;
        }
        public List<M_EVENT_QUEST> MEVENTQUEST
        {
            get;
            set;
        }
        public List<U_EVENT> UEVENT
        {
            get;
            set;
        }
        public List<U_EVENT_DETAIL> UEVENTDETAIL
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetMainSceneDataAPIResponse message)
        {
            base.success(message);

            USERID = message.USERID;
            USTATUS = message.USTATUS;
            // Avatar, avatar item, mission and reward lists are only exposed on the controller.
            // Unlike friends and events, they are not written to local storage here.
            this.LUSERAVATAR = new List<L_USER_AVATAR>();
            if (message.LUSERAVATAR != null)
            {
                LUSERAVATAR.AddRange(message.LUSERAVATAR);
            }
            this.LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if (message.LUSERAVATARITEM != null)
            {
                LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
            }
            this.LFRIEND = new List<L_FRIEND>();
            if (message.LFRIEND != null)
            {
                // Before the new friend list is stored, local friend rows whose STATE_ID is 9, 1,
                // 2 or 7 are deleted. Rows with any other STATE_ID stay. None of this runs when
                // the response has no LFRIEND.
                SqlCondition condition = new SqlCondition();
                condition.Where("STATE_ID", new int[] { 9, 1, 2, 7 });
                LocalDataController.DeleteData<L_FRIEND>(condition);

                LFRIEND.AddRange(message.LFRIEND);
                LocalDataController.SetData<L_FRIEND>(LFRIEND);
                // The icon refresh is skipped when GeneralUIRootController has no instance, so
                // this handler can run before that UI exists.
                if(GeneralUIRootController.Instance != null)
                {
                    GeneralUIRootController.Instance.RefreshDisplayFriendIcon();
                }
            }
            this.LMISSION = new List<L_MISSION>();
            if (message.LMISSION != null)
            {
                LMISSION.AddRange(message.LMISSION);
            }
            this.LREWARD = new List<L_REWARD>();
            if (message.LREWARD != null)
            {
                LREWARD.AddRange(message.LREWARD);
            }

            // The M_EVENT table is cleared even when the response has no MEVENT. A missing array
            // therefore leaves the local table empty, not stale.
            LocalDataController.DeleteData<M_EVENT>();
            this.MEVENT = new List<M_EVENT>();
            if (message.MEVENT != null)
            {
                MEVENT.AddRange(message.MEVENT);
                LocalDataController.SetData<M_EVENT>(MEVENT);
            }

            // The M_EVENT_QUEST table follows the same rule: cleared unconditionally, refilled
            // only when the response carries rows.
            LocalDataController.DeleteData<M_EVENT_QUEST>();
            this.MEVENTQUEST = new List<M_EVENT_QUEST>();
            if (message.MEVENTQUEST != null)
            {
                MEVENTQUEST.AddRange(message.MEVENTQUEST);
                LocalDataController.SetData<M_EVENT_QUEST>(MEVENTQUEST);
            }

            // Unlike the two master event tables, no delete runs before U_EVENT and U_EVENT_DETAIL
            // are written. A missing array leaves whatever local rows already exist.
            this.UEVENT = new List<U_EVENT>();
            if (message.UEVENT != null)
            {
                UEVENT.AddRange(message.UEVENT);
                LocalDataController.SetData<U_EVENT>(UEVENT);
            }

            this.UEVENTDETAIL = new List<U_EVENT_DETAIL>();
            if (message.UEVENTDETAIL != null)
            {
                UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
                LocalDataController.SetData<U_EVENT_DETAIL>(UEVENTDETAIL);
            }

            // RESULT is assigned last, after all local writes have been made.
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Requests the asset bundle list for a platform and download type and exposes the rows without
    /// storing them.
    /// </summary>
    public class GetMasterAssetBundleAPIController : ApiController<GetMasterAssetBundleAPIResponse>
    {
        public GetMasterAssetBundleAPIController(int pLATFORM, int dOWNLOADTYPE)
            : this(null, pLATFORM, dOWNLOADTYPE)
        {
        }

        public GetMasterAssetBundleAPIController(string transactionid, int pLATFORM, int dOWNLOADTYPE)
        {
            try
            {
                OnSuccess += new WebResponse<GetMasterAssetBundleAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetMasterAssetBundleAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetMasterAssetBundleAPIResponse>.ApiDelegate(GetMasterAssetBundleAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // The platform and download type are appended after the three common entries.
                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID,
                        pLATFORM, 
                        dOWNLOADTYPE 
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetMasterAssetBundleAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public List<L_ASSET_BUNDLE_LIST> LASSETBUNDLELIST
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetMasterAssetBundleAPIResponse message)
        {
            base.success(message);

            // Follows the same null-to-empty-list pattern as the other list responses.
            this.LASSETBUNDLELIST = new List<L_ASSET_BUNDLE_LIST>();
            if (message.LASSETBUNDLELIST != null)
            {
                LASSETBUNDLELIST.AddRange(message.LASSETBUNDLELIST);
            }
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Fetches the attribute master table and exposes it as a list. Nothing is persisted here.
    /// </summary>
    public class GetMasterAttributeAPIController : ApiController<GetMasterAttributeAPIResponse>
    {
        public GetMasterAttributeAPIController()
            : this(null)
        {
        }

        public GetMasterAttributeAPIController(string transactionid)
        {
            try
            {
                OnSuccess += new WebResponse<GetMasterAttributeAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetMasterAttributeAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetMasterAttributeAPIResponse>.ApiDelegate(GetMasterAttributeAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetMasterAttributeAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public List<M_ATTRIBUTE> MATTRIBUTE
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetMasterAttributeAPIResponse message)
        {
            base.success(message);

            // USERID is copied from the response, not from uSTATUS.
            USERID = message.USERID;
            this.MATTRIBUTE = new List<M_ATTRIBUTE>();
            if (message.MATTRIBUTE != null)
            {
                MATTRIBUTE.AddRange(message.MATTRIBUTE);
            }
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Fetches the avatar item master table and, when it is non-empty, hands it to
    /// CommonDataManager.
    /// </summary>
    public class GetMasterAvatarItemAPIController : ApiController<GetMasterAvatarItemAPIResponse>
    {
        public GetMasterAvatarItemAPIController()
            : this(null)
        {
        }

        public GetMasterAvatarItemAPIController(string transactionid)
        {
            try
            {
                OnSuccess += new WebResponse<GetMasterAvatarItemAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetMasterAvatarItemAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetMasterAvatarItemAPIResponse>.ApiDelegate(GetMasterAvatarItemAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetMasterAvatarItemAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public List<M_AVATAR_ITEM> MAVATARITEM
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetMasterAvatarItemAPIResponse message)
        {
            base.success(message);

            USERID = message.USERID;
            this.MAVATARITEM = new List<M_AVATAR_ITEM>();
            if (message.MAVATARITEM != null)
            {
                MAVATARITEM.AddRange(message.MAVATARITEM);
            }
            RESULT = message.RESULT;
            // An empty or missing MAVATARITEM skips the write, so a response without items leaves
            // the data already held by CommonDataManager unchanged.
            if (MAVATARITEM.Count > 0)
            {
                CommonDataManager.SetData<M_AVATAR_ITEM>(MAVATARITEM);
            }
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }

    /// <summary>
    /// Fetches the avatar item rank-up material master table and exposes it as a list without
    /// storing it.
    /// </summary>
    public class GetMasterAvatarItemRankUpMaterialItemAPIController : ApiController<GetMasterAvatarItemRankUpMaterialItemAPIResponse>
    {
        public GetMasterAvatarItemRankUpMaterialItemAPIController()
            : this(null)
        {
        }

        public GetMasterAvatarItemRankUpMaterialItemAPIController(string transactionid)
        {
            try
            {
                OnSuccess += new WebResponse<GetMasterAvatarItemRankUpMaterialItemAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<GetMasterAvatarItemRankUpMaterialItemAPIResponse>.ErrorDele(error);
                ApiMethod = new WebResponse<GetMasterAvatarItemRankUpMaterialItemAPIResponse>.ApiDelegate(GetMasterAvatarItemRankUpMaterialItemAPI);

                TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                ApiParamaters = new object[]{
                        WebApiController.Instance.uSTATUS.USERID,
                        WebApiController.Instance.uSTATUS.UUID,
                        TRANSACTIONID
                    };


                // DB
                APITRANSACTION DATA = new APITRANSACTION();
                DATA.TRANSACTIONID = TRANSACTIONID;
                DATA.API = "GetMasterAvatarItemRankUpMaterialItemAPI";
                DATA.DODATE = CreateDate();
                LocalDataController.SetData<APITRANSACTION>(DATA);
            }
            catch (Exception error)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(error.ToString());
            }
        }


        public int USERID
        {
            get;
            set;
        }
        public List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> MAVATARITEMRANKUPMATERIALITEM
        {
            get;
            set;
        }
        public RESULT RESULT
        {
            get;
            set;
        }

        protected override void success(GetMasterAvatarItemRankUpMaterialItemAPIResponse message)
        {
            base.success(message);

            // Copies USERID and RESULT from the response. The material list becomes empty, not
            // null, when the response lacks it.
            USERID = message.USERID;
            this.MAVATARITEMRANKUPMATERIALITEM = new List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
            if (message.MAVATARITEMRANKUPMATERIALITEM != null)
            {
                MAVATARITEMRANKUPMATERIALITEM.AddRange(message.MAVATARITEMRANKUPMATERIALITEM);
            }
            RESULT = message.RESULT;
        }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
