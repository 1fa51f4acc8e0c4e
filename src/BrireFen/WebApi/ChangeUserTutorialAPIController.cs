/*
 * Sends a ChangeUserTutorialAPI request with the caller's U_TUTORIAL rows, and exposes the
 * returned tutorial list and result. Setup matches the sibling controllers: attach the handlers to
 * the base events, choose the API method and supply or generate a transaction id. The parameters
 * are packed as user id, UUID, transaction id and payload, and the call is logged as an
 * APITRANSACTION row. The reply's UTUTORIAL is held on the property and is not written locally
 * here.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ChangeUserTutorialAPIController : ApiController<ChangeUserTutorialAPIResponse>
    {
        /// <summary>
        /// A null transaction id makes the main constructor create one.
        /// </summary>
        public ChangeUserTutorialAPIController(List<U_TUTORIAL> uTUTORIAL)
            : this(null, uTUTORIAL)
        {
        }
        public ChangeUserTutorialAPIController(string transactionid, List<U_TUTORIAL> uTUTORIAL)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeUserTutorialAPI;
                this.TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    // The generated id is built from the current user's id and UUID on the
                    // WebApiController singleton.
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , uTUTORIAL };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeUserTutorialAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int USERID { get; set; }
        public List<U_TUTORIAL> UTUTORIAL { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeUserTutorialAPIResponse message)
        {
            base.success(message);
            this.USERID = message.USERID;
            // The reply list is copied into a new list, so UTUTORIAL is empty, not null, when the
            // server sends none.
            this.UTUTORIAL = new List<U_TUTORIAL>();
            if (message.UTUTORIAL != null)
            {
                this.UTUTORIAL.AddRange(message.UTUTORIAL);
            }
            this.RESULT = message.RESULT;
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
