/*
 * Sends a card-enhancement request that combines a target card with a list of material cards, and
 * applies the result to local data. The constructor sends user ID, UUID, transaction ID, the
 * target card ID and the ID list, and logs the request locally. On success the response fields are
 * copied, and the returned card is written to the local L_CARD table. The cards listed in IDLIST
 * are deleted, deck statuses are stored if any were returned, and the user status goes through
 * UserModel. The card write and the deletion run without guards, unlike the same steps in the
 * limit-break controller.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{

    /// <summary>
    /// カード強化APIのコントローラクラスです。
    /// </summary>
    public class MixUserCardAPIController : ApiController<MixUserCardAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mIXCARDID">カードID</param>
        /// <param name="cARDIDLIST">カードIDのリスト</param>
        public MixUserCardAPIController(int mIXCARDID, List<int> cARDIDLIST) : this(null, mIXCARDID, cARDIDLIST)
        { }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        /// <param name="mIXCARDID">カードID</param>
        /// <param name="cARDIDLIST">カードIDのリスト</param>
        public MixUserCardAPIController(string transactionid, int mIXCARDID, List<int> cARDIDLIST)
        {
            // Exceptions are logged and swallowed, so construction always returns an object.
            try
            {
                OnSuccess += success;

                OnErrorEvent += error;
                ApiMethod = MixUserCardAPI;


                this.TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }


                // 引数のセット
                this.ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, mIXCARDID, cARDIDLIST };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "MixUserCardAPI", DODATE = CreateDate() });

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
        protected override void success(MixUserCardAPIResponse message)
        {
            // Base handling runs before any field is copied.
            base.success(message);

            this.LCARD = message.LCARD;

            // IDLIST is always non-null after this step, so the loop below can read IDLIST.Count.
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


            // Written with no null or ID check, whatever the response holds.
            LocalDataController.SetData<L_CARD>(this.LCARD);

            // Example: IDLIST with IDs 3 and 8 gives ids {3, 8}, and both rows are removed from
            // the local L_CARD table. With an empty IDLIST the condition is built from a
            // zero-length array and DeleteData is still called.
            SqlCondition s = new SqlCondition();
            int[] ids = new int[IDLIST.Count];
            for (int i = 0; i < IDLIST.Count; i++)
            {
                ids[i] = IDLIST[i].ID;
            }
            s.Where("ID", ids);

            // Runs after the write above. A card ID present both as LCARD and in IDLIST ends up
            // removed.
            LocalDataController.DeleteData<L_CARD>(s);

            // Deck statuses are written only when at least one is returned.
            if (null != UDECKSTATUS && UDECKSTATUS.Count > 0)
            {
                LocalDataController.SetData<U_DECK_STATUS>(this.UDECKSTATUS);
            }

            if (null != USTATUS)
            {
                // User status is applied through UserModel. A null USTATUS skips the update.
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
