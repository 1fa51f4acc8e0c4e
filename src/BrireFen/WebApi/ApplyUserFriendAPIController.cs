/*
 * Sends a friend request update for one friend id and state id. On success it stores the returned
 * friend list and user status locally and refreshes the friend-count icon. The constructor records
 * an APITRANSACTION row keyed by the transaction id. The base success handler checks RESULT, and
 * may delete that row, before any local write here runs.
 */
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public class ApplyUserFriendAPIController : ApiController<ApplyUserFriendAPIResponse>
    {
        #region methods

        /// <summary>
        /// Chains with a null transaction id so that a new one is generated.
        /// </summary>
        public ApplyUserFriendAPIController(int fRIENDID, int sTATEID)
        : this(null, fRIENDID, sTATEID)
        {
        }

        public ApplyUserFriendAPIController(string transactionid, int fRIENDID, int sTATEID)
        {
            try{

                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = ApplyUserFriendAPI;
                TRANSACTIONID = transactionid;

                if(string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }

                // Sent as USERID, UUID, TRANSACTIONID, friend id, then state id.
                ApiParamaters = new object[] {

                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,
                    TRANSACTIONID,
                    fRIENDID,
                    sTATEID,
                };

                APITRANSACTION transaction = new APITRANSACTION(){
                    TRANSACTIONID = TRANSACTIONID,
                    API           = "ApplyUserFriendAPI",
                    DODATE        = CreateDate(),
                    
                };
                LocalDataController.SetData<APITRANSACTION>(transaction);
            } catch (System.Exception e) {
                // Setup failures are only logged, and the partly configured controller is still
                // returned.
                Log4u.Log( "Exception:::::Exception" , LogErrorLevel.DEBUG);
                Log4u.Log(e.ToString(), LogErrorLevel.DEBUG);
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// U_STATUSのアクセサ.
        /// </summary>
        public U_STATUS USTATUS  { get; set; }

        /// <summary>
        /// L_FRIENDのアクセサ.
        /// </summary>
        public List<L_FRIEND> LFRIEND  { get; set; }

        /// <summary>
        /// STATUSのアクセサ.
        /// </summary>
        public int STATUS { get; set; }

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
        protected override void success(ApplyUserFriendAPIResponse message)
        {
            // The base RESULT check and possible transaction deletion happen before the response
            // is copied.
            base.success(message);
            USTATUS = message.USTATUS;
            STATUS = message.STATUS;
            RESULT = message.RESULT;

            // LFRIEND is rebuilt as a copy of the response list and is empty rather than null when
            // the server sent none.
            LFRIEND = new List<L_FRIEND>();
            if(null != message.LFRIEND){ LFRIEND.AddRange(message.LFRIEND); }

            // An empty list skips the L_FRIEND write, so existing local rows stay untouched.
            if(LFRIEND != null && LFRIEND.Count > 0){
                LocalDataController.SetData<L_FRIEND>(LFRIEND);
            }

            if(USTATUS != null){
                UserModel user = new UserModel();
                user.SetLocalUserStatus(USTATUS);

                // ローカルの「U_FRIEND」「L_FRIEND」テーブルの情報が更新されたため
                // タブのフレンド数のアイコンを更新する
                if (SingletonMonoBehaviour<GeneralUIRootController>.Instance != null)
                {
                    // The UI root may not exist in the current scene, hence the null check. The
                    // icon refreshes only when a status came back.
                    SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayFriendIcon();
                }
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
