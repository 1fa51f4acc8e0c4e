/*
 * Builds and handles the request that checks whether the current user is friends with one given
 * user. The constructor registers the handlers, sets a transaction id, packs USERID, UUID, that id
 * and the friend ID, and records the call locally. On a response, success copies the friend list
 * and result. When the response has a list, it also saves the friend rows locally and refreshes
 * the friend icon.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// 指定ユーザと友達かどうかを判定
    /// </summary>
    public class SearchUserFriendAPIController : ApiController<SearchUserFriendAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fRIENDID">友達ID</param>
        public SearchUserFriendAPIController(int fRIENDID)
            : this(null, fRIENDID)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fRIENDID">友達ID</param>
        public SearchUserFriendAPIController(string transactionid, int fRIENDID)
        {
            // Setup exceptions are logged and not rethrown.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = SearchUserFriendAPI;
                TRANSACTIONID = transactionid;
                // Null or empty makes a new id from the current user's USERID and UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, fRIENDID };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "SearchUserFriendAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }


        /// <summary>
        /// 実行結果
        /// </summary>
        public List<L_FRIEND> LFRIEND
        {
            get;
            set;
        }

        /// <summary>
        /// 指定ユーザと友達かどうかを判定:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(SearchUserFriendAPIResponse message)
        {
            base.success(message);
            LFRIEND = new List<L_FRIEND>();
            // Saving and refreshing depend on the response list being non-null, not on its length.
            // An empty but present list still leads to a SetData call with no rows and an icon
            // refresh.
            if (message.LFRIEND != null)
            {
                LFRIEND.AddRange(message.LFRIEND);

                LocalDataController.SetData<L_FRIEND>(LFRIEND);
                // The refresh is skipped when no general UI root exists.
                if (SingletonMonoBehaviour<GeneralUIRootController>.Instance != null)
                {
                    SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayFriendIcon();
                }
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
