/*
 * Fetches one named user table from the server and replaces the local copy of that table with the
 * result. The constructor registers handlers, settles on a transaction ID, and passes user ID,
 * UUID, transaction ID and the table name as API arguments. It also records the request locally.
 * On success, every list in the response is copied into a non-null list and TABLEID is taken from
 * the response. transferData then uses TABLEID to pick which table to rebuild. For several list
 * tables, it first carries each row's ISNEW flag over from the stored copy. LocalUserData does the
 * actual drop, create and insert.
 */
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    /// <summary>
    /// ユーザー情報テーブルのコントローラクラスです。
    /// </summary>
    public class GetUserTableAPIController : ApiController<GetUserTableAPIResponse>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="tABLEID">テーブル名</param>
        public GetUserTableAPIController(string tABLEID) : this(null, tABLEID)
        {}

        /// <summary>
        ///  コンストラクタです。
        /// </summary>
        /// <param name="transactionid">トランザクションID</param>
        /// <param name="tABLEID">テーブル名</param>
        public GetUserTableAPIController(string transactionid, string tABLEID)
        {
            // Any exception below is logged and swallowed, so construction never throws, but the
            // request may be left without method or arguments.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = GetUserTableAPI;

                this.TRANSACTIONID = transactionid;

                //トランザクションIDが渡されなければ、生成する
                if (string.IsNullOrEmpty(transactionid))
                {
                    // Needs WebApiController.Instance.uSTATUS to be loaded. A null status throws
                    // and is caught below.
                    this.TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }

                // 引数のセット
                this.ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, tABLEID };

                // リクエストトランザクションをローカルに記録
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "GetUserTableAPI", DODATE = CreateDate() });

            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.Log("Exception:::::Exception");
                UnityEngine.Debug.Log(e.ToString());
            }
        }
        /// <summary>
        /// L_USER_AVATAR
        /// </summary>
        public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
        /// <summary>
        /// L_USER_AVATAR_BOOK
        /// </summary>
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
        /// <summary>
        /// L_USER_AVATAR_ITEM
        /// </summary>
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
        /// <summary>
        /// L_USER_AVATAR_MATERIAL
        /// </summary>
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
        /// <summary>
        /// L_BOOK
        /// </summary>
        public List<L_BOOK> LBOOK { get; set; }
        /// <summary>
        /// CARD
        /// </summary>
        public List<L_CARD> LCARD { get; set; }
        /// <summary>
        /// DECK
        /// </summary>
        public List<U_DECK> UDECK { get; set; }
        /// <summary>
        /// DECKSTATUS
        /// </summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }
        /// <summary>
        /// MATERIAL
        /// </summary>
        public List<U_MATERIAL> UMATERIAL { get; set; }
        /// <summary>
        /// QUEST
        /// </summary>
        public List<U_QUEST> UQUEST { get; set; }
        /// <summary>
        /// USERQUESTDETAIL
        /// </summary>
        public List<U_QUEST_DETAIL> UQUESTDETAIL { get; set; }
        /// <summary>
        /// ステータス情報
        /// </summary>
        public List<U_STATUS> USTATUS { get; set; }
        /// <summary>
        /// テュートリアル進行情報テーブル
        /// </summary>
        public List<U_TUTORIAL> UTUTORIAL { get; set; }
        /// <summary>
        /// フレンドテーブル
        /// </summary>
        public List<L_FRIEND> LFRIEND { get; set; }
        /// <summary>
        /// ユーザイベント情報テーブル
        /// </summary>
        public List<U_EVENT> UEVENT { get; set; }
        /// <summary>
        /// ユーザイベント向けクエストテーブル
        /// </summary>
        public List<U_EVENT_DETAIL> UEVENTDETAIL { get; set; }
        /// <summary>
        /// テーブル名
        /// </summary>
        public string TABLEID { get; set; }
        /// <summary>
        /// RESULT
        /// </summary>
        public BrireFen.WebApi.RESULT RESULT { get; set; }

        /// <summary>
        /// 通信成功時に呼び出される処理です。
        /// </summary>
        /// <param name="message">メッセージ</param>
        protected override void success(GetUserTableAPIResponse message)
        {
            // Base handling runs before any field is filled.
            base.success(message);
            // Each list is rebuilt from scratch, so after success every list property is non-null.
            // A list the response omits becomes empty.
            LUSERAVATAR = new List<L_USER_AVATAR>();
            if (null != message.LUSERAVATAR)
            {
                LUSERAVATAR.AddRange(message.LUSERAVATAR);
            }
            LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (null != message.LUSERAVATARBOOK)
            {
                LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if (null != message.LUSERAVATARITEM)
            {
                LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
            }
            LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (null != message.LUSERAVATARMATERIAL)
            {
                LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            LBOOK = new List<L_BOOK>();
            if (null != message.LBOOK)
            {
                LBOOK.AddRange(message.LBOOK);
            }
            LCARD = new List<L_CARD>();
            if (null != message.LCARD)
            {
                LCARD.AddRange(message.LCARD);
            }
            this.UDECK = new List<U_DECK>();
            if (null != message.UDECK)
            {
                this.UDECK.AddRange(message.UDECK);
            }
            UDECKSTATUS = new List<U_DECK_STATUS>();
            if (null != message.UDECKSTATUS)
            {
                UDECKSTATUS.AddRange(message.UDECKSTATUS);
            }

            UMATERIAL = new List<U_MATERIAL>();
            if (null != message.UMATERIAL)
            {
                UMATERIAL.AddRange(message.UMATERIAL);
            }
            this.UQUEST = new List<U_QUEST>();
            if (null != message.UQUEST)
            {
                this.UQUEST.AddRange(message.UQUEST);
            }
            UQUESTDETAIL = new List<U_QUEST_DETAIL>();
            if (null != message.UQUESTDETAIL)
            {
                UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
            }
            this.USTATUS = new List<U_STATUS>();
            if (null != message.USTATUS)
            {
                this.USTATUS.AddRange(message.USTATUS);
            }
            this.UTUTORIAL = new List<U_TUTORIAL>();
            if (null != message.UTUTORIAL)
            {
                this.UTUTORIAL.AddRange(message.UTUTORIAL);
            }
            this.LFRIEND = new List<L_FRIEND>();
            if (null != message.LFRIEND)
            {
                this.LFRIEND.AddRange(message.LFRIEND);
            }
            this.UEVENT = new List<U_EVENT>();
            if (null != message.UEVENT)
            {
                this.UEVENT.AddRange(message.UEVENT);
            }
            this.UEVENTDETAIL = new List<U_EVENT_DETAIL>();
            if (null != message.UEVENTDETAIL)
            {
                this.UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
            }
            // TABLEID comes from the response, not from the constructor argument. transferData
            // acts on this value.
            TABLEID = message.TABLEID;
            this.RESULT = message.RESULT;

            // Runs only after every field above is filled, since transferData reads the lists and
            // TABLEID.
            transferData();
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

        /// <summary>
        /// Rebuilds at most one TABLEID-selected table, plus U_DECK_STATUS whenever the response
        /// holds deck statuses. Every list is non-null after success, and Count &gt;= 0 holds for
        /// any list, so each TABLEID block runs exactly when TABLEID equals its table name. For
        /// example, TABLEID "U_QUEST" rebuilds only U_QUEST, and also U_DECK_STATUS if UDECKSTATUS
        /// has rows. A TABLEID matching none of the names stores nothing except possibly deck
        /// statuses.
        /// </summary>
        private void transferData()
        {
            // 新規フラグを参照できるデータかを判別する
            if (LUSERAVATAR != null
                && LUSERAVATAR.Count >= 0
                && TABLEID == "L_USER_AVATAR")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_USER_AVATAR>();

                // Example: stored rows {ID 5, ISNEW false}, server rows ID 5 and ID 9. Row 5 takes
                // ISNEW false from the stored copy, and row 9 keeps the server's value. Both are
                // then written.
                for (int i = 0; i < LUSERAVATAR.Count; i++)
                {

                    // With no stored rows nothing can be carried over. The loop stops, and every
                    // row keeps the ISNEW value the server sent.
                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    // Find is a linear search, so each row scans the whole stored list. Duplicate
                    // stored IDs yield the first match.
                    var r = uae.Find(data => data.ID == LUSERAVATAR[i].ID);
                    if (null == r)
                    {
                        // A row not found locally keeps the server's ISNEW value.
                        continue;
                    }
                    LUSERAVATAR[i].ISNEW = r.ISNEW;
                }
                // Replaces the whole local table with the server list. Stored rows absent from the
                // response are gone afterwards.
                LocalUserData<L_USER_AVATAR>.CreateUserData(LUSERAVATAR);
            }
            if (LUSERAVATARITEM != null
                && LUSERAVATARITEM.Count >= 0
                && TABLEID == "L_USER_AVATAR_ITEM")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_USER_AVATAR_ITEM>();

                // Same carry-over as for L_USER_AVATAR: ISNEW is copied from the stored row with
                // the same ID, and unmatched rows keep the server value.
                for (int i = 0; i < LUSERAVATARITEM.Count; i++)
                {

                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    var r = uae.Find(data => data.ID == LUSERAVATARITEM[i].ID);
                    if (null == r)
                    {
                        continue;
                    }
                    LUSERAVATARITEM[i].ISNEW = r.ISNEW;
                }
                LocalUserData<L_USER_AVATAR_ITEM>.CreateUserData(LUSERAVATARITEM);
            }
            if (LUSERAVATARMATERIAL != null
                && LUSERAVATARMATERIAL.Count >= 0
                && TABLEID == "L_USER_AVATAR_MATERIAL")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_USER_AVATAR_MATERIAL>();

                // Same ISNEW carry-over, keyed on ID, applied to avatar material rows.
                for (int i = 0; i < LUSERAVATARMATERIAL.Count; i++)
                {

                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    var r = uae.Find(data => data.ID == LUSERAVATARMATERIAL[i].ID);
                    if (null == r)
                    {
                        continue;
                    }
                    LUSERAVATARMATERIAL[i].ISNEW = r.ISNEW;
                }
                LocalUserData<L_USER_AVATAR_MATERIAL>.CreateUserData(LUSERAVATARMATERIAL);
            }
            if (LUSERAVATARBOOK != null
                && LUSERAVATARBOOK.Count >= 0
                && TABLEID == "L_USER_AVATAR_BOOK")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_USER_AVATAR_BOOK>();

                // Same ISNEW carry-over, keyed on ID, applied to avatar book rows.
                for (int i = 0; i < LUSERAVATARBOOK.Count; i++)
                {

                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    var r = uae.Find(data => data.ID == LUSERAVATARBOOK[i].ID);
                    if (null == r)
                    {
                        continue;
                    }
                    LUSERAVATARBOOK[i].ISNEW = r.ISNEW;
                }
                LocalUserData<L_USER_AVATAR_BOOK>.CreateUserData(LUSERAVATARBOOK);
            }
            if (LBOOK != null
                && LBOOK.Count >= 0
                && TABLEID == "L_BOOK")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_BOOK>();

                // Unlike the other tables, book rows are matched on CARDID rather than ID when
                // carrying ISNEW over.
                for (int i = 0; i < LBOOK.Count; i++)
                {

                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    // Matches by CARDID, so two stored books with the same CARDID give the first
                    // one's flag.
                    var r = uae.Find(data => data.CARDID == LBOOK[i].CARDID);
                    if (null == r)
                    {
                        continue;
                    }
                    LBOOK[i].ISNEW = r.ISNEW;
                }
                LocalUserData<L_BOOK>.CreateUserData(LBOOK);
            }
            if (LCARD != null
                && LCARD.Count >= 0
                && TABLEID == "L_CARD")
            {
                // 新規フラグオフ判定のために、今までのデータをロードしておく
                var uae = LocalDataController.GetData<L_CARD>();

                // Same ISNEW carry-over for cards, keyed on ID.
                for (int i = 0; i < LCARD.Count; i++)
                {

                    if (null == uae || uae.Count == 0)
                    {
                        break;
                    }

                    var r = uae.Find(data => data.ID == LCARD[i].ID);
                    if (null == r)
                    {
                        continue;
                    }
                    LCARD[i].ISNEW = r.ISNEW;
                }
                LocalUserData<L_CARD>.CreateUserData(LCARD);
            }
            if (UDECK != null
                && UDECK.Count >= 0
                && TABLEID == "U_DECK")
            {
                // The U_ tables below carry no ISNEW handling and are simply replaced wholesale.
                LocalUserData<U_DECK>.CreateUserData(UDECK);
            }
            // This block has no TABLEID check. U_DECK_STATUS is rebuilt whenever the response
            // holds at least one deck status, whichever table was requested. An empty list leaves
            // the stored table untouched.
            if (UDECKSTATUS != null && UDECKSTATUS.Count > 0)
            {
                LocalUserData<U_DECK_STATUS>.CreateUserData(UDECKSTATUS);
            }
            if (UMATERIAL != null
                && UMATERIAL.Count >= 0
                && TABLEID == "U_MATERIAL")
            {
                LocalUserData<U_MATERIAL>.CreateUserData(UMATERIAL);
            }
            if (UQUEST != null
                && UQUEST.Count >= 0
                && TABLEID == "U_QUEST")
            {
                LocalUserData<U_QUEST>.CreateUserData(UQUEST);
            }
            if (UQUESTDETAIL != null
                && UQUESTDETAIL.Count >= 0
                && TABLEID == "U_QUEST_DETAIL")
            {
                LocalUserData<U_QUEST_DETAIL>.CreateUserData(UQUESTDETAIL);
            }
            if (USTATUS != null
                && USTATUS.Count >= 0
                && TABLEID == "U_STATUS")
            {
                LocalUserData<U_STATUS>.CreateUserData(USTATUS);
            }
            if (UTUTORIAL != null
                && UTUTORIAL.Count >= 0
                && TABLEID == "U_TUTORIAL")
            {
                LocalUserData<U_TUTORIAL>.CreateUserData(UTUTORIAL);
            }
            if (UEVENT != null
                && UEVENT.Count >= 0
                && TABLEID == "U_EVENT")
            {
                LocalUserData<U_EVENT>.CreateUserData(UEVENT);
            }
            if (UEVENTDETAIL != null
                && UEVENTDETAIL.Count >= 0
                && TABLEID == "U_EVENT_DETAIL")
            {
                LocalUserData<U_EVENT_DETAIL>.CreateUserData(UEVENTDETAIL);
            }
        }

        /// <summary>
        /// ローカルに保存するユーザーメソッドのジェネリクスクラスです。
        /// </summary>
        public static class LocalUserData<T> where T: new()
        {
            /// <summary>
            /// ユーザーデータを保存します。
            /// </summary>
            /// <param name="data">データ</param>
            public static void CreateUserData(List<T> data)
            {
                // Dropping first discards every stored row, so the table ends up holding exactly
                // the given list. CreateTable must come after the drop so that SetData has a table
                // to write into.
                LocalDataController.DropTable<T>();
                LocalDataController.CreateTable<T>();
                LocalDataController.SetData<T>(data);
            }
        }
    }
}
