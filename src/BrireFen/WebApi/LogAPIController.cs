/*
 * Sends one log message, tagged with an API name, to the server. The constructor follows the same
 * pattern as the other controllers: it registers handlers and settles on a transaction ID. It
 * sends user ID, UUID, transaction ID, API name and message, and records the request locally.
 * Unlike the others, success only keeps RESULT without calling the base handler. The error handler
 * does nothing, so a failed log send has no visible effect.
 */
namespace BrireFen.WebApi
{
    /// <summary>
    /// LOG送信APIのコントローラクラスです。
    /// </summary>
    public class LogAPIController : ApiController<LogAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="aPI">APIメソッド</param>
        /// <param name="mESSAGE">メッセージ</param>
        public LogAPIController(string aPI, string mESSAGE) : this(null, aPI, mESSAGE)
        {}

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        /// <param name="aPI">APIメソッド</param>
        /// <param name="mESSAGE">メッセージ</param>
        public LogAPIController(string transactionid, string aPI, string mESSAGE)
        {
            // Exceptions are logged through Log4u and swallowed, so constructing this never
            // throws.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = LogAPI;

                TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    // Needs WebApiController.Instance.uSTATUS to be loaded. A null status throws
                    // and lands in the catch block.
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // 引数のセット
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, aPI, mESSAGE };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "LogAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(e.ToString());
            }
        }

        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(LogAPIResponse message)
        {
            // base.success is not called, so only RESULT is taken from the response.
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
        }
    }
}
