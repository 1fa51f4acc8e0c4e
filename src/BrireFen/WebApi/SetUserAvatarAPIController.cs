/*
 * Builds and handles the request that sets the current user's avatar from a list of avatar item
 * entries. The constructor registers the handlers, sets a transaction id, packs USERID, UUID, that
 * id and the list, and records the call locally. On a response, success copies the returned
 * USERID, avatar list and result into properties, and saves the avatar rows locally when any came
 * back.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザアバターを設定
    /// </summary>
    public class SetUserAvatarAPIController : ApiController<SetUserAvatarAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uAVATAR">ユーザアバターアイテムモデル</param>
        public SetUserAvatarAPIController(List<U_AVATAR> uAVATAR)
            : this(null, uAVATAR)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uAVATAR">ユーザアバターアイテムモデル</param>
        public SetUserAvatarAPIController(string transactionid, List<U_AVATAR> uAVATAR)
        {
            // Exceptions thrown while setting up are logged and not rethrown.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = SetUserAvatarAPI;
                TRANSACTIONID = transactionid;
                // Without a given id, a new one is built from the current user's USERID and UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, uAVATAR };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "SetUserAvatarAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }


        /// <summary>
        /// ユーザID
        /// </summary>
        public int USERID
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザアバターリスト
        /// </summary>
        public List<L_USER_AVATAR> LUSERAVATAR
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザアバターを設定:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(SetUserAvatarAPIResponse message)
        {
            base.success(message);
            USERID =  message.USERID;
            // The list is fresh and filled only when the response has one, so the Count check
            // below never meets null.
            LUSERAVATAR = new List<L_USER_AVATAR>();
            if (message.LUSERAVATAR != null)
            {
                LUSERAVATAR.AddRange(message.LUSERAVATAR);
            }
            this.RESULT =  message.RESULT;
            // Rows are saved only when at least one came back. An empty or missing list leaves
            // local avatar data as it was, and no response code is checked.
            if(LUSERAVATAR.Count > 0)
            {
                LocalDataController.SetData<L_USER_AVATAR>(LUSERAVATAR);
            }
        }

        /// <summary>
        /// 通信失敗時の処理
        /// </summary>
        protected override void error(string errorType,string message, string targetScene)
        {
            base.error(errorType,message, targetScene);
        }
    }
}
