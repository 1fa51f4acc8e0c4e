/*
 * Wraps one call to the user-management API. The constructor registers the success and error
 * handlers, selects the API method, and settles on a transaction ID. It then builds the argument
 * array from the current user's ID and UUID and records the request in local storage. When a
 * response arrives, success copies the returned user-management rows into a new list, keeps
 * RESULT, and writes the rows to local storage. An exception during construction is logged and
 * swallowed, so the caller still receives an object, possibly only partly set up.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザー管理情報取得APIのコントローラクラスです。
    /// </summary>
    public class GetUserManagementAPIController : ApiController<GetUserManagementAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public GetUserManagementAPIController() : this(null)
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        public GetUserManagementAPIController(string transactionid)
        {
            // Any exception in the steps below is caught and logged. Later steps are then skipped,
            // and ApiMethod or ApiParamaters may stay unset.
            try
            {
                // The handlers are attached before anything else, so a response is routed to this
                // class's success and error overrides.
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = GetUserManagementAPI;

                TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    // Reads WebApiController.Instance.uSTATUS, so that status must already be
                    // loaded. A null status throws here and ends in the catch block.
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // 引数のセット
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "GetUserManagementAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(e.ToString());
            }
        }

        /// <summary>
        /// ユーザー管理テーブル
        /// </summary>
        public List<M_USER_MANAGEMENT> MUSERMANAGEMENT { get; set; }

        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(GetUserManagementAPIResponse message)
        {
            // Base handling runs first, before this controller copies any fields from the
            // response.
            base.success(message);

            // A new list is always created, so MUSERMANAGEMENT is empty rather than null when the
            // response carries no rows.
            this.MUSERMANAGEMENT = new List<M_USER_MANAGEMENT>();
            if (null != message.MUSERMANAGEMENT)
            {
                this.MUSERMANAGEMENT.AddRange(message.MUSERMANAGEMENT);
            }

            this.RESULT = message.RESULT;


            // Runs even when the list is empty, so the local write happens on every successful
            // response.
            LocalDataController.SetData<M_USER_MANAGEMENT>(this.MUSERMANAGEMENT);
        }

        /// <summary>
        /// 通信失敗時に呼び出される処理です。
        /// </summary>
        /// <param name="errorType">エラーの型</param>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="targetScene">遷移先のシーン名</param>
        protected override void error(string errorType, string message, string targetScene)
        {
            // Only delegates, so failure handling is entirely the base class's.
            base.error(errorType, message, targetScene);
        }
    }
}
