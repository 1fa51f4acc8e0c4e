/*
 * Sends a limit-break request for one card, using a list of card IDs as material, and applies the
 * server's answer to local data. The constructor sends user ID, UUID, transaction ID, the target
 * card ID and the ID list, and logs the request locally. On success it first copies the response
 * fields. It then applies local changes: it overwrites the returned card, deletes the cards listed
 * in IDLIST, stores updated deck statuses, and pushes the new user status through UserModel. Each
 * local step is skipped when its data is missing or empty.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{

    /// <summary>
    /// カード限界突破APIのコントローラクラスです。
    /// </summary>
    public class LimitBreakUserCardAPIController : ApiController<LimitBreakUserCardAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mIXCARDID">カードID</param>
        /// <param name="cARDIDLIST">カードIDのリスト</param>
        public LimitBreakUserCardAPIController(int mIXCARDID, List<int> cARDIDLIST) : this(null, mIXCARDID, cARDIDLIST)
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        /// <param name="mIXCARDID">カードID</param>
        /// <param name="cARDIDLIST">カードIDのリスト</param>
        public LimitBreakUserCardAPIController(string transactionid, int mIXCARDID, List<int> cARDIDLIST)
        {
            // Exceptions are logged and swallowed, so a failed setup still yields an object.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = LimitBreakUserCardAPI;

                TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // 引数のセット
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, mIXCARDID, cARDIDLIST };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "LimitBreakUserCardAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.Log("Exception:::::Exception");
                UnityEngine.Debug.Log(e.ToString());
            }
        }

        /// <summary>
        /// 強化されたカード
        /// </summary>
        public L_CARD LCARD { get; set; }

        /// <summary>
        /// 空欄埋めIDリスト
        /// </summary>
        public List<ID_LIST> IDLIST { get; set; }

        /// <summary>
        /// ユーザー所持デッキのステータス情報
        /// </summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }

        /// <summary>
        /// ステータス情報
        /// </summary>
        public U_STATUS USTATUS { get; set; }

        /// <summary>
        /// SUCCESS
        /// </summary>
        public int SUCCESS { get; set; }

        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(LimitBreakUserCardAPIResponse message)
        {
            // Base handling runs before any field is copied.
            base.success(message);

            this.LCARD = message.LCARD;

            // IDLIST and UDECKSTATUS are always rebuilt as non-null lists, so the later null
            // checks on them only matter for direct assignment elsewhere.
            this.IDLIST = new List<ID_LIST>();
            if (null != message.IDLIST)
            {
                this.IDLIST.AddRange(message.IDLIST);
            }

            this.UDECKSTATUS = new List<U_DECK_STATUS>();
            if (null != message.UDECKSTATUS)
            {
                this.UDECKSTATUS.AddRange(message.UDECKSTATUS);
            }

            this.USTATUS = message.USTATUS;

            this.SUCCESS = message.SUCCESS;

            this.RESULT = message.RESULT;

            // カードデータを上書きする
            if (LCARD != null && LCARD.ID > 0)
            {
                // Runs before the deletion below. If the same ID also appears in IDLIST, it is
                // removed again afterwards.
                LocalDataController.SetData<L_CARD>(this.LCARD);
            }

            // Example: IDLIST with IDs 12 and 15 gives ids {12, 15}. The condition selects those
            // two rows and they are deleted from the local L_CARD table. An empty list skips
            // deletion entirely.
            if (null != IDLIST && IDLIST.Count > 0)
            {
                SqlCondition s = new SqlCondition();
                int[] ids = new int[IDLIST.Count];
                for (int i = 0; i < IDLIST.Count; i++)
                {
                    ids[i] = IDLIST[i].ID;
                }
                s.Where("ID", ids);
                LocalDataController.DeleteData<L_CARD>(s);
            }


            // Deck statuses are written only when the server returns at least one.
            if (null != UDECKSTATUS && UDECKSTATUS.Count > 0)
            {
                LocalDataController.SetData<U_DECK_STATUS>(this.UDECKSTATUS);
            }

            if (null != USTATUS)
            {
                // User status is applied through UserModel instead of a direct table write. A null
                // USTATUS leaves the local status untouched.
                UserModel model = new UserModel();
                model.SetLocalUserStatus(this.USTATUS);
            }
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
