/*
 * Sends the user-transfer request and applies its answer to local storage. It also buffers master
 * data that is downloaded in parts until every part has arrived. The controller's constructor
 * wires its handlers, takes or creates a transaction ID from the shared user status, packs the
 * parameters and records the call in APITRANSACTION. LocalMasterData<T> uses L_SYNC_TABLE rows as
 * a checklist of pending parts and writes the table once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BrireFen.WebApi
{
    public class StartUserTransferAPIController : ApiController<StartUserTransferAPIResponse>
    {
        /// <summary>
        /// Chains with a null transaction ID, so the second constructor always creates a fresh one.
        /// </summary>
        public StartUserTransferAPIController(string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE) : this(null, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE)
        {
        }
        public StartUserTransferAPIController(string transactionid, string cUSTOMERID, string pASSWORD, string aPPVERSION, int pLATFORMTYPE)
        {
            try
            {
                OnSuccess += new WebResponse<StartUserTransferAPIResponse>.SuccessDele(success);
                OnErrorEvent += new WebResponse<StartUserTransferAPIResponse>.ErrorDele(error);
                ApiMethod = StartUserTransferAPI;
                TRANSACTIONID = transactionid;
                // A null or empty ID means a new one is derived from the current USERID and UUID
                // of WebApiController.Instance, which must already exist.
                if (String.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                // Order matters: user ID, UUID and transaction ID come first, then the four
                // constructor arguments, all passed to ApiMethod when the call starts.
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, cUSTOMERID, pASSWORD, aPPVERSION, pLATFORMTYPE };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION { TRANSACTIONID = TRANSACTIONID, API = "StartUserTransferAPI", DODATE = CreateDate() });
            }
            catch (Exception _e)
            {
                // Setup errors are only logged, so the constructor still returns, possibly without
                // parameters or a transaction record.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(_e.ToString());
            }
        }
        public U_STATUS USTATUS { get; set; }
        public U_TRANSFER UTRANSFER { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(StartUserTransferAPIResponse message)
        {
            base.success(message);
            this.USTATUS = message.USTATUS;
            this.UTRANSFER = message.UTRANSFER;
            this.RESULT = message.RESULT;
            // Local data changes only when a transfer comes back with a nonzero USERID. A null
            // transfer or a USERID of 0 leaves storage untouched.
            if (this.UTRANSFER != null)
            {
                if (this.UTRANSFER.USERID != 0)
                {
                    LocalDataController.SetData<U_TRANSFER>(this.UTRANSFER);
                    // The stored status rows are deleted before the new status is written. If the
                    // response carries no status, the local status stays empty.
                    LocalDataController.DeleteData<U_STATUS>();
                    if (this.USTATUS != null)
                    {
                        UserModel userModel = new UserModel();
                        userModel.SetLocalUserStatus(this.USTATUS);
                    }
                }
            }
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
    public static class LocalMasterData<T> where T : new()
    {
        /// <summary>
        /// Because the class is both static and generic, each T has its own dictionary, so it only
        /// ever holds the key typeof(T).
        /// </summary>
        public static Dictionary<Type, List<T>> tempData = new Dictionary<Type, List<T>>();
        public static void CreateMasterData(List<T> data)
        {
            CreateMasterData(data, 0, 0);
        }
        public static void CreateMasterData(List<T> data, int downLoadCnt, int downLoadMaxCnt)
        {
            if (downLoadCnt == 0)
            {
                // Part 0 clears the table and adds rows named typeof(T).Name plus 1 through
                // downLoadMaxCnt. Each later part k deletes the row ending in k.
                LocalDataController.DropTable<T>();
                for (int i = 0; i < downLoadMaxCnt; i++)
                {
                    L_SYNC_TABLE localdata = new L_SYNC_TABLE { TRANSACTIONID = typeof(T).Name + (i + 1).ToString(), API = typeof(T).Name, DOWNLOADCNT = i + 1 };
                    LocalDataController.SetData<L_SYNC_TABLE>(localdata);

                    localdata = null;
                }
            }
            if (downLoadCnt > 0)
            {
                SqlCondition condition = new SqlCondition();
                condition.Where("TRANSACTIONID", typeof(T).Name + downLoadCnt.ToString());
                var cnt = LocalDataController.DeleteData<L_SYNC_TABLE>(condition);
            }
            if (tempData.ContainsKey(typeof(T)))
            {
                tempData[typeof(T)].AddRange(data.ToArray());
            }
            else
            {
                // The caller's own list is stored, so later parts are appended into that same
                // list.
                tempData.Add(typeof(T), data);
            }
            List<L_SYNC_TABLE> syncTables = null;
            SqlCondition conditionItem = null;
            if (tempData[typeof(T)].Count > 0)
            {
                conditionItem = new SqlCondition();
                conditionItem.Where("API", typeof(T).Name);

                syncTables = LocalDataController.GetData<L_SYNC_TABLE>(conditionItem);
            }

            // Data is written either by the one-shot call or once no sync rows for this type
            // remain and something is buffered. With downLoadMaxCnt 2, part 0 buffers data and
            // adds two rows, parts 1 and 2 each delete one row, and part 2 then writes all three
            // buffers.
            if ((downLoadCnt == 0 && downLoadMaxCnt == 0) || (syncTables != null && syncTables.Count == 0 && tempData[typeof(T)].Count > 0))
            {
                var result = LocalDataController.ReplaceData<T>(tempData[typeof(T)]);
                Log4u.Log("【" + typeof(T).Name + "】ファイル書き込み => " + result, LogErrorLevel.INFO);
                tempData.Remove(typeof(T));
            }
            conditionItem = null;
            syncTables = null;
        }
    }
}
