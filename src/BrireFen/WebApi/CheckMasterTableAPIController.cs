/*
 * Sends a CheckMasterTableAPI request for a platform value and keeps the returned
 * M_MASTER_MANAGEMENT rows and result. Construction follows the shared steps: attach success and
 * error to the base events, set the API method and settle the transaction id. It then packs user
 * id, UUID, transaction id and platform, and records an APITRANSACTION row. Setup failures go to
 * Unity's Debug.Log instead of Log4u, and the success handler only copies the reply without
 * storing it locally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrireFen.WebApi
{
    public class CheckMasterTableAPIController : ApiController<CheckMasterTableAPIResponse>
    {
        public CheckMasterTableAPIController(int pLATFORM)
            : this(null, pLATFORM)
        {
        }
        public CheckMasterTableAPIController(string transactionid, int pLATFORM)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = CheckMasterTableAPI;
                this.TRANSACTIONID = transactionid;
                // Null and empty both lead to a generated id, which must exist before the
                // parameter array and the record read it.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , pLATFORM };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "CheckMasterTableAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                Debug.Log("Exception:::::Exception");
                Debug.Log(ex.ToString());
            }
        }
        public List<M_MASTER_MANAGEMENT> MMASTERMANAGEMENT { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(CheckMasterTableAPIResponse message)
        {
            base.success(message);
            // A new list is made on every reply, so a null reply list leaves MMASTERMANAGEMENT
            // empty rather than null.
            this.MMASTERMANAGEMENT = new List<M_MASTER_MANAGEMENT>();
            if (message.MMASTERMANAGEMENT != null)
            {
                this.MMASTERMANAGEMENT.AddRange(message.MMASTERMANAGEMENT);
            }
            this.RESULT = message.RESULT;
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
