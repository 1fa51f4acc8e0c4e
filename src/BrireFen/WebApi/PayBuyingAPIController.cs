/*
 * Reports a completed in-app purchase to the server and keeps the server's purchase record. The
 * constructor sends user ID, UUID, transaction ID, product ID and payment type ID. It also sends
 * the store transaction ID, the iOS receipt and the Android signed data and signature, and records
 * the request locally. Construction exceptions are logged and swallowed. On success only LPAYMENT
 * and RESULT are kept, and nothing is written to local storage, so callers act on those properties
 * themselves.
 */
namespace BrireFen.WebApi
{

    /// <summary>
    /// アイテムバイング購入完了APIのコントローラクラスです。
    /// </summary>
    public class PayBuyingAPIController : ApiController<PayBuyingAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="pRODUCTID">商品ID</param>
        /// <param name="pAYMENTID">課金形態ID</param>
        /// <param name="rECEIPTID">AppStoreトランザクションID</param>
        /// <param name="iOSRECEIPT">AppStoreレシート</param>
        /// <param name="aNDROIDSIGNEDDATA">Google署名データ</param>
        /// <param name="aNDROIDSIGNATURE">Google証明書</param>
        public PayBuyingAPIController(string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE) : this(null, pRODUCTID, pAYMENTID, rECEIPTID, iOSRECEIPT, aNDROIDSIGNEDDATA, aNDROIDSIGNATURE)
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        /// <param name="pRODUCTID">商品ID</param>
        /// <param name="pAYMENTID">課金形態ID</param>
        /// <param name="rECEIPTID">AppStoreトランザクションID</param>
        /// <param name="iOSRECEIPT">AppStoreレシート</param>
        /// <param name="aNDROIDSIGNEDDATA">Google署名データ</param>
        /// <param name="aNDROIDSIGNATURE">Google証明書</param>
        public PayBuyingAPIController(string transactionid, string pRODUCTID, int pAYMENTID, string rECEIPTID, string iOSRECEIPT, string aNDROIDSIGNEDDATA, string aNDROIDSIGNATURE)
        {
            // Any exception is logged and swallowed, so a purchase report can be left without
            // method or arguments.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = PayBuyingAPI;

                TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    // Requires WebApiController.Instance.uSTATUS to be loaded. A null status
                    // throws into the catch block.
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                //引数のセット
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, pRODUCTID, pAYMENTID, rECEIPTID, iOSRECEIPT, aNDROIDSIGNEDDATA, aNDROIDSIGNATURE };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "PayBuyingAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(e.ToString());
            }
        }

        /// <summary>
        /// 購入結果
        /// </summary>
        public L_PAYMENT LPAYMENT { get; set; }

        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(PayBuyingAPIResponse message)
        {
            base.success(message);

            // The purchase result is held only on this object. Nothing is stored locally here.
            this.LPAYMENT = message.LPAYMENT;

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
            // Only delegates, so purchase failures are handled entirely by the base class.
            base.error(errorType, message, targetScene);
        }
    }
}
