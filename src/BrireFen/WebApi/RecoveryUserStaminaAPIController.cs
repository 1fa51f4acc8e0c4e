/*
 * Builds and handles the request that recovers the current user's stamina by spending the given
 * number of stones. The constructor registers the handlers, sets a transaction id, packs USERID,
 * UUID, that id and the stone count as parameters, and records the call locally. On a response,
 * success copies the returned user status, response code and result into properties, without
 * writing anything to local storage.
 */
using UnityEngine;



namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザのスタミナを回復
    /// </summary>
    public class RecoveryUserStaminaAPIController : ApiController<RecoveryUserStaminaAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sTONECNT">消費するストーン個数</param>
        public RecoveryUserStaminaAPIController(int sTONECNT)
            : this(null, sTONECNT)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sTONECNT">消費するストーン個数</param>
        public RecoveryUserStaminaAPIController(string transactionid, int sTONECNT)
        {
            // Setup errors are logged and swallowed, and the object is returned with whatever was
            // assigned before the exception.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = RecoveryUserStaminaAPI;
                TRANSACTIONID = transactionid;
                // Null or empty makes a new id from the current user's USERID and UUID; otherwise
                // the given id is reused.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, sTONECNT };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "RecoveryUserStaminaAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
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
        /// レスポンスコード
        /// </summary>
        public int ERRCODE
        {
            get;
            set;
        }

        /// <summary>
        /// ユーザのスタミナを回復:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(RecoveryUserStaminaAPIResponse message)
        {
            base.success(message);
            USTATUS = message.USTATUS;
            // ERRCODE is only stored here, not checked; callers read it along with USTATUS and
            // RESULT.
            ERRCODE =  message.ERRCODE;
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
