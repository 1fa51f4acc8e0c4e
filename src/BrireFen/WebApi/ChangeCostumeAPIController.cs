/*
 * Sends avatar and avatar-item lists to the costume-change API. On success it copies the response
 * and, unless ISOVERCOST is 1, saves the returned avatar, item and deck-status lists locally. The
 * constructor records an APITRANSACTION row before the request. The base success handler checks
 * RESULT and may remove that row before the copy runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public class ChangeCostumeAPIController : ApiController<ChangeCostumeAPIResponse>
    {
        #region methods

        /// <summary>
        /// Chains with a null transaction id so that a new one is generated.
        /// </summary>
        public ChangeCostumeAPIController(List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM)
        : this(null, uAVATAR, uAVATARITEM)
        {
        }

        public ChangeCostumeAPIController(string transactionid, List<U_AVATAR> uAVATAR, List<U_AVATAR_ITEM> uAVATARITEM)
        {
            try{

                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = ChangeCostumeAPI;
                TRANSACTIONID = transactionid;

                if(string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }

                // Sent as USERID, UUID, TRANSACTIONID, the avatar list, then the item list.
                ApiParamaters = new object[] {

                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,
                    TRANSACTIONID,
                    uAVATAR,
                    uAVATARITEM,
                };

                APITRANSACTION transaction = new APITRANSACTION(){
                    TRANSACTIONID = TRANSACTIONID,
                    API           = "ChangeCostumeAPI",
                    DODATE        = CreateDate(),
                    
                };
                LocalDataController.SetData<APITRANSACTION>(transaction);
            } catch (System.Exception e) {
                // Setup failures are written with Debug.Log and not rethrown.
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
        /// L_USER_AVATAR_ITEMのアクセサ.
        /// </summary>
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }

        /// <summary>
        /// U_DECK_STATUSのアクセサ.
        /// </summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }

        /// <summary>
        /// ISOVERCOSTのアクセサ.
        /// </summary>
        public int ISOVERCOST { get; set; }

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
        protected override void success(ChangeCostumeAPIResponse message)
        {
            // The base result check and transaction cleanup come before any copy or local write.
            base.success(message);
            USERID = message.USERID;
            // Each list becomes a fresh copy that is empty when the response field is null, which
            // lets the Count checks below run without null checks.
            LUSERAVATAR = new List<L_USER_AVATAR>();
            if(null != message.LUSERAVATAR){ LUSERAVATAR.AddRange(message.LUSERAVATAR); }

            LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if(null != message.LUSERAVATARITEM){ LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM); }

            UDECKSTATUS = new List<U_DECK_STATUS>();
            if(null != message.UDECKSTATUS){ UDECKSTATUS.AddRange(message.UDECKSTATUS); }

            ISOVERCOST = message.ISOVERCOST;
            RESULT = message.RESULT;

            // A value of 1 skips all three local writes, so local avatar data stays as it was. Any
            // other value, including 0, writes each list that has entries. For example, ISOVERCOST
            // 0 with 2 avatars, 0 items and 1 deck status writes the avatars and the status only.
            if(ISOVERCOST != 1){
                if(LUSERAVATAR.Count > 0)
                {
                    LocalDataController.SetData(LUSERAVATAR);
                }
                if(LUSERAVATARITEM.Count > 0)
                {
                    LocalDataController.SetData(LUSERAVATARITEM);
                }
                if(UDECKSTATUS.Count > 0)
                {
                    LocalDataController.SetData(UDECKSTATUS);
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
