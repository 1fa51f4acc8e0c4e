/*
 * Builds and handles the request that sets the current user's avatar discovery book from a list of
 * book entries. The constructor registers the handlers, sets a transaction id, packs USERID, UUID,
 * that id and the list, and records the call locally. On a response, success copies the returned
 * USERID, book list and result into properties. Unlike the avatar request, it writes nothing to
 * local storage, so the returned book rows reach local storage only if a caller saves them.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザアバター発見ブックを設定
    /// </summary>
    public class SetUserAvatarBookAPIController : ApiController<SetUserAvatarBookAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uAVATARBOOK">ユーザアバター発見ブックモデル</param>
        public SetUserAvatarBookAPIController(List<U_AVATAR_BOOK> uAVATARBOOK)
            : this(null, uAVATARBOOK)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uAVATARBOOK">ユーザアバター発見ブックモデル</param>
        public SetUserAvatarBookAPIController(string transactionid, List<U_AVATAR_BOOK> uAVATARBOOK)
        {
            // Setup exceptions are logged and swallowed, leaving the object with the fields set
            // before the throw.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = SetUserAvatarBookAPI;
                TRANSACTIONID = transactionid;
                // A null or empty id is replaced by one made from the current user's USERID and
                // UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, uAVATARBOOK };
                // The transaction row is saved under the same id that goes out as a parameter.
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "SetUserAvatarBookAPI", DODATE = CreateDate() });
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
        /// ユーザアバター発見ブックリスト
        /// </summary>
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザアバター発見ブックを設定:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(SetUserAvatarBookAPIResponse message)
        {
            base.success(message);
            USERID =  message.USERID;
            // LUSERAVATARBOOK is always a non-null list after success, and empty when the response
            // has none.
            LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            this.RESULT =  message.RESULT;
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
