/*
 * Builds and handles the request that recycles avatar equipment items, given by ID list, for the
 * current user. The constructor registers the handlers, sets a transaction id, packs USERID, UUID,
 * that id and the item IDs, and records the call locally. On a response, success copies every
 * returned field into properties, with absent lists becoming empty ones. Then, only for response
 * code 0 or 100, it writes the user status, cards, books, avatar items, materials and avatar books
 * to local storage. INTLIST and CNTLIST are kept for the caller and not stored.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// アバター装備アイテムを再資源化
    /// </summary>
    public class RecycleAvatarItemAPIController : ApiController<RecycleAvatarItemAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iD">アバター装備アイテムID リスト</param>
        public RecycleAvatarItemAPIController(List<int> iD)
            : this(null, iD)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iD">アバター装備アイテムID リスト</param>
        public RecycleAvatarItemAPIController(string transactionid, List<int> iD)
        {
            // An exception during setup is logged and not rethrown.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = RecycleAvatarItemAPI;
                TRANSACTIONID = transactionid;
                // A null or empty id is replaced by one made from the current user's USERID and
                // UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, iD };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "RecycleAvatarItemAPI", DODATE = CreateDate() });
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
        /// 　　　　　ユーザステータス　　　　
        /// </summary>
        public U_STATUS USTATUS
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後の各アイテム所持数（服のアイテムは除く）
        /// </summary>
        public List<INT_LIST> INTLIST
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後の本リスト
        /// </summary>
        public List<L_BOOK> LBOOK
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後のカードリスト
        /// </summary>
        public List<L_CARD> LCARD
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後のアバター装備アイテムリスト
        /// </summary>
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後のアバター合成素材アイテムリスト
        /// </summary>
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL
        {
            get;
            set;
        }

        /// <summary>
        /// 　　　　　カードの再資源化結果（ユーザが所持しているいずれかのカードのベース１カード当たりの再資源化結果をレアリティ順で格納した配列。（再資源化対象がない場合は全て初期値の０））　　　　
        /// </summary>
        public List<CNT_LIST> CNTLIST
        {
            get;
            set;
        }

        /// <summary>
        /// 再資源化操作後の本リスト
        /// </summary>
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK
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
        /// アバター装備アイテムを再資源化:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(RecycleAvatarItemAPIResponse message)
        {
            base.success(message);
            // USERID comes from the response, not from the current user's status that was used in
            // the request.
            USERID =  message.USERID;
            USTATUS =  message.USTATUS;
            // Each list is a fresh list, filled only when present in the response, so the Count
            // checks below never see null. USERID, USTATUS, ERRCODE and RESULT are copied as they
            // come.
            INTLIST = new List<INT_LIST>();
            if (message.INTLIST != null)
            {
                INTLIST.AddRange(message.INTLIST);
            }
            LCARD = new List<L_CARD>();
            if (message.LCARD != null)
            {
                LCARD.AddRange(message.LCARD);
            }
            LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if (message.LUSERAVATARITEM != null)
            {
                LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
            }
            LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (message.LUSERAVATARMATERIAL != null)
            {
                LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            CNTLIST = new List<CNT_LIST>();
            if (message.CNTLIST != null)
            {
                CNTLIST.AddRange(message.CNTLIST);
            }
            LBOOK = new List<L_BOOK>();
            if (message.LBOOK != null)
            {
                LBOOK.AddRange(message.LBOOK);
            }
            LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            ERRCODE =  message.ERRCODE;
            this.RESULT =  message.RESULT;

            // Local data changes only when ERRCODE is 0 or 100. Any other code leaves local
            // storage as it was, though the properties above are still filled.
            if (ERRCODE == 0 || ERRCODE == 100)
            {
                if (USTATUS != null)
                {
                    //ユーザステータスの更新
                    UserModel um = new UserModel();
                    um.SetLocalUserStatus(USTATUS);
                }

                // Books are written through the same CardModel inside this branch, so LBOOK
                // reaches local storage only when LCARD is non-empty too. A response with books
                // but no cards leaves the local book list unchanged.
                if (LCARD.Count > 0)
                {
                    //所持カードの更新
                    CardModel cm = new CardModel();
                    cm.RegistUserCardList(LCARD);
                    
                    if (LBOOK.Count > 0)
                    {
                        //所持本の更新
                        cm.RegistUserBookList(LBOOK);
                    }
                }

                if (LUSERAVATARITEM.Count > 0)
                {
                    // Every returned item is saved first, then those with ENABLE 0 are deleted by
                    // ID, so disabled items end up removed locally. For example, items 5 (ENABLE
                    // 1) and 7 (ENABLE 0) are both saved, then the delete matches ID 7, leaving
                    // only 5.
                    LocalDataController.SetData<L_USER_AVATAR_ITEM>(LUSERAVATARITEM);
                    List<int> deletingId = new List<int>();
                    foreach (L_USER_AVATAR_ITEM userAvatarItem in LUSERAVATARITEM)
                    {
                        if (userAvatarItem.ENABLE == 0)
                        {
                            deletingId.Add(userAvatarItem.ID);
                        }
                    }
                    // The delete is skipped when no item is disabled, so no condition is built
                    // with an empty ID list.
                    if (deletingId.Count > 0)
                    {
                        SqlCondition condition = new SqlCondition();
                        condition.Where("ID", deletingId.ToArray());
                        LocalDataController.DeleteData<L_USER_AVATAR_ITEM>(condition);
                    }
                }

                // Materials and avatar books are saved as returned, each only when its list is
                // non-empty; no rows are deleted for them.
                if (LUSERAVATARMATERIAL.Count > 0)
                {
                    LocalDataController.SetData<L_USER_AVATAR_MATERIAL>(LUSERAVATARMATERIAL);
                }

                if (LUSERAVATARBOOK.Count > 0)
                {
                    LocalDataController.SetData<L_USER_AVATAR_BOOK>(LUSERAVATARBOOK);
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
