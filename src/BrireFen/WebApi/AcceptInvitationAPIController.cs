/*
 * Calls the invitation-acceptance API with an invite code. On success it copies the response into
 * public properties and writes the returned user status to local storage. The constructor records
 * an APITRANSACTION row before the request runs, and the base class deletes it after checking the
 * response RESULT.
 */
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public class AcceptInvitationAPIController : ApiController<AcceptInvitationAPIResponse>
    {
        #region methods

        /// <summary>
        /// Passing null makes the main constructor generate a fresh transaction id; the other
        /// overload takes an existing id so the same id can be sent again.
        /// </summary>
        public AcceptInvitationAPIController(string iNVITECODE)
        : this(null, iNVITECODE)
        {
        }

        public AcceptInvitationAPIController(string transactionid, string iNVITECODE)
        {
            try{

                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = AcceptInvitationAPI;
                TRANSACTIONID = transactionid;

                // Null or empty ids are replaced by the UUID plus the current time from
                // CreateTransactionID.
                if(string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }

                // Parameter order is USERID, UUID, TRANSACTIONID, then the invite code.
                ApiParamaters = new object[] {

                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,
                    TRANSACTIONID,
                    iNVITECODE,
                };

                APITRANSACTION transaction = new APITRANSACTION(){
                    TRANSACTIONID = TRANSACTIONID,
                    API           = "AcceptInvitationAPI",
                    DODATE        = CreateDate(),
                    
                };
                LocalDataController.SetData<APITRANSACTION>(transaction);
            } catch (System.Exception e) {
                // Exceptions are logged and not rethrown, so the caller still receives the
                // controller even if setup stopped partway.
                Log4u.Log( "Exception:::::Exception" , LogErrorLevel.DEBUG);
                Log4u.Log(e.ToString(), LogErrorLevel.DEBUG);
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// ISSUCCESSのアクセサ.
        /// </summary>
        public bool ISSUCCESS { get; set; }

        /// <summary>
        /// MESSAGEのアクセサ.
        /// </summary>
        public string MESSAGE { get; set; }

        /// <summary>
        /// U_STATUSのアクセサ.
        /// </summary>
        public U_STATUS USTATUS  { get; set; }

        /// <summary>
        /// L_REWARDのアクセサ.
        /// </summary>
        public List<L_REWARD> LREWARD { get; set; }

        /// <summary>
        /// RESULTのアクセサ.
        /// </summary>
        public RESULT RESULT { get; set; }


        #endregion

        #region Implementation of ApiController

        /// <summary>
        /// 成功時の呼び出しになります。結果のチェック等を行います。
        /// </summary>
        /// <param name="message">Message.</param>
        protected override void success(AcceptInvitationAPIResponse message)
        {
            // base.success runs first, so the RESULT check and transaction deletion happen before
            // the copy. The copies below run whatever CODE was returned.
            base.success(message);
            ISSUCCESS = message.ISSUCCESS;
            MESSAGE = message.MESSAGE;
            USTATUS = message.USTATUS;
            // LREWARD is always a new list, empty when the response has none, so readers need no
            // null check.
            LREWARD = new List<L_REWARD>();
            if(null != message.LREWARD){ LREWARD.AddRange(message.LREWARD); }
            RESULT = message.RESULT;


            // Only a non-null status is written to local storage through UserModel.
            if(USTATUS != null){
                UserModel user = new UserModel();
                user.SetLocalUserStatus(USTATUS);
            }
        }

        /// <summary>
        /// エラー時の呼び出しになります。
        /// </summary>
        protected override void error(string errorType, string message,string targetScene)
        {
            base.error(errorType, message,targetScene);
        }
        #endregion

    }
}
