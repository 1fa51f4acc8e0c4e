/*
 * Builds and handles the request that receives presents for the current user. Construction wires
 * the success and error handlers into the base controller's events, picks the API method and fixes
 * a transaction id. It then packs USERID, UUID, that id and the present ID list as the call
 * parameters, and saves an APITRANSACTION row locally. When a response arrives, success copies its
 * fields into the public properties, turning each absent list into an empty one. It then hands the
 * results to PresentModel, which updates the local copy of the user's data.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// プレゼント受取
    /// </summary>
    public class ReceivePresentAPIController : ApiController<ReceivePresentAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pRESENTIDLIST">プレゼントID リスト</param>
        public ReceivePresentAPIController(List<int> pRESENTIDLIST)
            : this(null, pRESENTIDLIST)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pRESENTIDLIST">プレゼントID リスト</param>
        public ReceivePresentAPIController(string transactionid, List<int> pRESENTIDLIST)
        {
            // Any exception thrown while setting up is logged and not rethrown, so the caller
            // still gets the object with only the fields assigned before the throw.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = ReceivePresentAPI;
                TRANSACTIONID = transactionid;
                // A non-empty id passed in is kept as given. Null or empty makes a new one from
                // the current user's USERID and UUID, which are read again for the parameters
                // below.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, pRESENTIDLIST };
                // The transaction row is written here, when the controller is built, under the
                // same id that is sent as a parameter, with the API name and the time from
                // CreateDate.
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "ReceivePresentAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }


        /// <summary>
        /// 外部成功判定値
        /// </summary>
        public bool ISSUCCESS
        {
            get;
            set;
        }

        /// <summary>
        /// プレゼント受取IDリスト
        /// </summary>
        public List<ID_LIST> IDLIST
        {
            get;
            set;
        }

        /// <summary>
        /// U_STATUSリスト
        /// </summary>
        public U_STATUS USTATUS
        {
            get;
            set;
        }

        /// <summary>
        /// L_BOOKリスト
        /// </summary>
        public List<L_BOOK> LBOOK
        {
            get;
            set;
        }

        /// <summary>
        /// L_CARDリスト
        /// </summary>
        public List<L_CARD> LCARD
        {
            get;
            set;
        }

        /// <summary>
        /// L_USER_AVATAR_ITEMリスト
        /// </summary>
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM
        {
            get;
            set;
        }

        /// <summary>
        /// L_USER_AVATAR_BOOKリスト
        /// </summary>
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK
        {
            get;
            set;
        }

        /// <summary>
        /// L_USER_AVATAR_MATERIALリスト
        /// </summary>
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL
        {
            get;
            set;
        }

        /// <summary>
        /// プレゼント受取:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(ReceivePresentAPIResponse message)
        {
            base.success(message);
            ISSUCCESS =  message.ISSUCCESS;
            // Each list property is rebuilt as a new list and filled only when the response holds
            // one, so after success none of them is null even if the server sent nothing. USTATUS
            // and RESULT are taken as they come and may be null.
            IDLIST = new List<ID_LIST>();
            if (message.IDLIST != null)
            {
                IDLIST.AddRange(message.IDLIST);
            }
            USTATUS =  message.USTATUS;
            LBOOK = new List<L_BOOK>();
            if (message.LBOOK != null)
            {
                LBOOK.AddRange(message.LBOOK);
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
            LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (message.LUSERAVATARMATERIAL != null)
            {
                LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            this.RESULT =  message.RESULT;
            // All the normalized lists and USTATUS go to PresentModel for the local update. RESULT
            // and ISSUCCESS stay on this object for the caller, and no response code is checked
            // before updating.
            PresentModel pm = new PresentModel();
            pm.ReceiveLocalPresent(USTATUS, IDLIST, LBOOK, LCARD, LUSERAVATARITEM, LUSERAVATARBOOK, LUSERAVATARMATERIAL);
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
