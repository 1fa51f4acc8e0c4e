/*
 * Builds and handles the request that sells cards by ID for the current user. The constructor
 * registers the handlers, sets a transaction id, packs USERID, UUID, that id and the card IDs, and
 * records the call locally. On a response, success copies the returned fields and updates the
 * local user status when one is present. It then deletes from local storage the cards whose IDs
 * came back in IDLIST.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// カードを売却
    /// </summary>
    public class SellCardAPIController : ApiController<SellCardAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cARDIDLIST">カードID リスト</param>
        public SellCardAPIController(List<int> cARDIDLIST)
            : this(null, cARDIDLIST)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cARDIDLIST">カードID リスト</param>
        public SellCardAPIController(string transactionid, List<int> cARDIDLIST)
        {
            // An exception during setup is logged and swallowed.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = SellCardAPI;
                TRANSACTIONID = transactionid;
                // A null or empty id makes a new one from the current user's USERID and UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, cARDIDLIST };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "SellCardAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }


        /// <summary>
        /// 　　　　　ユーザID　　　　
        /// </summary>
        public int USERID
        {
            get;
            set;
        }

        /// <summary>
        /// 　　　　　カードＩＤリスト　　　　
        /// </summary>
        public List<ID_LIST> IDLIST
        {
            get;
            set;
        }

        /// <summary>
        /// 　　　　　ユーザステータス　　　　
        /// </summary>
        public U_STATUS USTATUS
        {
            get;
            set;
        }

        /// <summary>
        /// 　　　　　ステータス　　　　
        /// </summary>
        public int STATUS
        {
            get;
            set;
        }

        /// <summary>
        /// カードを売却:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(SellCardAPIResponse message)
        {
            base.success(message);
            USERID =  message.USERID;
            // IDLIST is never null after this, so the loop below can read its Count even when the
            // response had no list.
            IDLIST = new List<ID_LIST>();
            if (message.IDLIST != null)
            {
                IDLIST.AddRange(message.IDLIST);
            }
            USTATUS =  message.USTATUS;
            STATUS =  message.STATUS;
            this.RESULT =  message.RESULT;
            // The user status is written locally only when the response carries one; STATUS and
            // RESULT are only stored.
            if (USTATUS != null)
            {
                //ユーザステータスの更新
                UserModel um = new UserModel();
                um.SetLocalUserStatus(USTATUS);
            }
            
            // The IDs returned by the server, not the ones sent, pick the rows to delete. For
            // IDLIST entries with ID 3 and 9, id becomes [3, 9], and every L_CARD row with ID 3 or
            // 9 is removed. No response code is checked first.
            SqlCondition condition = new SqlCondition();
            int[] id = new int[IDLIST.Count];
            for (int i = 0; i < IDLIST.Count; ++i)
            {
                id[i] = IDLIST[i].ID;

            }
            condition.Where("ID", id);
            LocalDataController.DeleteData<L_CARD>(condition);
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
