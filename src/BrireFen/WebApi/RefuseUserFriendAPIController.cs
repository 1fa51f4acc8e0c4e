/*
 * Builds and handles the request that declines or cancels friend links for a list of user IDs. The
 * constructor registers the handlers, sets a transaction id, packs USERID, UUID, that id and the
 * ID list, and records the call locally. On a response, success stores the returned status, friend
 * list and result. It then updates the local user status, saves the friend rows and, when a
 * general UI root exists, refreshes its friend icon.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// 友達辞退/取消
    /// </summary>
    public class RefuseUserFriendAPIController : ApiController<RefuseUserFriendAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fRIENDIDLIST">友達登録対象IDリスト</param>
        public RefuseUserFriendAPIController(List<int> fRIENDIDLIST)
            : this(null, fRIENDIDLIST)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fRIENDIDLIST">友達登録対象IDリスト</param>
        public RefuseUserFriendAPIController(string transactionid, List<int> fRIENDIDLIST)
        {
            // Setup exceptions are written with Unity's Debug.Log and not rethrown.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = RefuseUserFriendAPI;
                TRANSACTIONID = transactionid;
                // A null or empty id makes a new one from the current user's USERID and UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, fRIENDIDLIST };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "RefuseUserFriendAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Debug.Log("Exception:::::Exception");
                Debug.Log(ex.ToString());
            }
        }


        /// <summary>
        /// ユーザ状態
        /// </summary>
        public U_STATUS USTATUS
        {
            get;
            set;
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
        /// 友達辞退/取消:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(RefuseUserFriendAPIResponse message)
        {
            base.success(message);
            USTATUS =  message.USTATUS;
            LFRIEND = new List<L_FRIEND>();
            if (message.LFRIEND != null)
            {
                LFRIEND.AddRange(message.LFRIEND);
            }
            this.RESULT =  message.RESULT;
            // The user status is written locally only when the response carries one.
            if (USTATUS != null)
            {
                //ユーザステータスの更新
                UserModel um = new UserModel();
                um.SetLocalUserStatus(USTATUS);
            }
            // Friend rows are saved, and the icon refreshed, only when at least one row came back;
            // an empty result changes no local friend data.
            if (LFRIEND != null && LFRIEND.Count > 0)
            {
                LocalDataController.SetData<L_FRIEND>(LFRIEND);
                // The UI root may not exist, so the refresh is skipped instead of being called on
                // null; the rows are saved either way.
                if (SingletonMonoBehaviour<GeneralUIRootController>.Instance != null)
                {
                    SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayFriendIcon();
                }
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
