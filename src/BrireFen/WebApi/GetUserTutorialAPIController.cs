/*
 * Wraps one call to the tutorial-progress API. The constructor attaches the handlers, selects the
 * method, and settles on a transaction ID. It sends user ID, UUID and transaction ID, and records
 * the request locally. On success, USERID, the tutorial rows and RESULT are copied onto the
 * controller. Unlike the other fetch controllers, nothing from the response is written to local
 * storage here, so callers read the properties directly. Construction errors are logged and
 * swallowed.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// テュートリアル進行情報取得APIのコントローラクラスです。
    /// </summary>
    public class GetUserTutorialAPIController : ApiController<GetUserTutorialAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public GetUserTutorialAPIController() : this(null)
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        public GetUserTutorialAPIController(string transactionid)
        {
            // Exceptions are caught and only logged, so construction completes even if a step
            // fails.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = GetUserTutorialAPI;

                TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    // Depends on WebApiController.Instance.uSTATUS being loaded. A null status
                    // throws and ends in the catch block.
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // 引数のセット
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "GetUserTutorialAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(e.ToString());
            }
        }
        /// <summary>
        /// USERID
        /// </summary>
        public int USERID { get; set; }
        /// <summary>
        /// USERTUTORIAL
        /// </summary>
        public List<U_TUTORIAL> UTUTORIAL { get; set; }
        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(GetUserTutorialAPIResponse message)
        {
            base.success(message);
            // USERID is taken from the response, not from the locally held status used to build
            // the request.
            USERID = message.USERID;
            // A new list is always created, so UTUTORIAL is empty rather than null when the
            // response has no rows.
            UTUTORIAL = new List<U_TUTORIAL>();
            if (null != message.UTUTORIAL)
            {
                UTUTORIAL.AddRange(message.UTUTORIAL);
            }
            // Nothing is persisted here, so callers must read UTUTORIAL and RESULT from this
            // object after success.
            this.RESULT = message.RESULT;
        }

        /// <summary>
        /// 通信失敗時に呼び出される処理です。
        /// </summary>
        /// <param name="errorType">エラーの型</param>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="targetScene">遷移先のシーン名</param>
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
