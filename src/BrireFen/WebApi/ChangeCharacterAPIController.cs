/*
 * Sends an avatar list to the character-change API. On success it copies the returned user id,
 * avatars, deck statuses and user statuses, then writes them to local storage. The constructor
 * records an APITRANSACTION row that the base success handler may delete after checking RESULT,
 * which happens before the local writes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public class ChangeCharacterAPIController : ApiController<ChangeCharacterAPIResponse>
    {
        #region methods

        /// <summary>
        /// Chains with a null transaction id so that a new one is generated.
        /// </summary>
        public ChangeCharacterAPIController(List<U_AVATAR> uAVATAR)
        : this(null, uAVATAR)
        {
        }

        public ChangeCharacterAPIController(string transactionid, List<U_AVATAR> uAVATAR)
        {
            try{

                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = ChangeCharacterAPI;
                TRANSACTIONID = transactionid;

                if(string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }

                // The avatar list is passed as a single parameter after USERID, UUID and
                // TRANSACTIONID.
                ApiParamaters = new object[] {

                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,
                    TRANSACTIONID,
                    uAVATAR,
                };

                APITRANSACTION transaction = new APITRANSACTION(){
                    TRANSACTIONID = TRANSACTIONID,
                    API           = "ChangeCharacterAPI",
                    DODATE        = CreateDate(),
                    
                };
                LocalDataController.SetData<APITRANSACTION>(transaction);
            } catch (System.Exception e) {
                // Setup failures go to Unity's Debug.Log, and the controller is still returned.
                Debug.Log( "Exception:::::Exception" );
                Debug.Log(e.ToString());
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// USERIDのアクセサ.
        /// </summary>
        public int USERID { get; set; }

        /// <summary>
        /// L_USER_AVATARのアクセサ.
        /// </summary>
        public List<L_USER_AVATAR> LUSERAVATAR { get; set; }

        /// <summary>
        /// U_DECK_STATUSのアクセサ.
        /// </summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }

        /// <summary>
        /// USTATUSのアクセサ.
        /// </summary>
        public List<U_STATUS> USTATUS { get; set; }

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
        protected override void success(ChangeCharacterAPIResponse message)
        {
            // The base RESULT check runs first; the copies and writes below follow it regardless
            // of the returned code.
            base.success(message);
            USERID = message.USERID;
            // Each list is rebuilt as a copy, empty when the response field is null.
            LUSERAVATAR = new List<L_USER_AVATAR>();
            if(null != message.LUSERAVATAR){ LUSERAVATAR.AddRange(message.LUSERAVATAR); }

            UDECKSTATUS = new List<U_DECK_STATUS>();
            if(null != message.UDECKSTATUS){ UDECKSTATUS.AddRange(message.UDECKSTATUS); }

            USTATUS = new List<U_STATUS>();
            if(null != message.USTATUS){ USTATUS.AddRange(message.USTATUS); }

            RESULT = message.RESULT;

            // These lists are never null here, so SetData is called for both even when they are
            // empty.
            if(LUSERAVATAR != null)
            {
                LocalDataController.SetData<L_USER_AVATAR>(LUSERAVATAR);
            }
            if(UDECKSTATUS != null)
            {
                LocalDataController.SetData<U_DECK_STATUS>(UDECKSTATUS);
            }
            if(USTATUS != null && USTATUS.Count > 0)
            {
                UserModel uModel = new UserModel();
                // Only the first returned status is applied to the local user status; an empty
                // list skips this step.
                uModel.SetLocalUserStatus(USTATUS[0]);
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
