/*
 * Sends a ChangeUserAvatarAPI request carrying the caller's list of U_AVATAR rows, and stores the
 * returned avatar list locally. Setup runs in a fixed order: attach success and error to the base
 * events, set the API method, settle the transaction id, build the parameter array (user id, UUID,
 * transaction id, payload), then record an APITRANSACTION row. On success the reply is copied into
 * a fresh list and written through LocalDataController.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ChangeUserAvatarAPIController : ApiController<ChangeUserAvatarAPIResponse>
    {
        public ChangeUserAvatarAPIController(List<U_AVATAR> uAVATAR)
            : this(null, uAVATAR)
        {
        }
        public ChangeUserAvatarAPIController(string transactionid, List<U_AVATAR> uAVATAR)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeUserAvatarAPI;
                this.TRANSACTIONID = transactionid;
                // A null or empty id is replaced with one built from the current user's id and
                // UUID, both read from the WebApiController singleton.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , uAVATAR };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeUserAvatarAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. No log level is passed here, unlike in the
                // deck controller.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int USERID { get; set; }
        public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeUserAvatarAPIResponse message)
        {
            base.success(message);
            this.USERID = message.USERID;
            // A new list is made on every reply, so a null reply list leaves LUSERAVATAR empty
            // rather than null.
            this.LUSERAVATAR = new List<L_USER_AVATAR>();
            if (message.LUSERAVATAR != null)
            {
                this.LUSERAVATAR.AddRange(message.LUSERAVATAR);
            }
            this.RESULT = message.RESULT;
            // SetData is skipped when the reply carried no avatars. For example, a null or
            // zero-length LUSERAVATAR in the reply leads to no local write from this call.
            if (this.LUSERAVATAR.Count > 0)
            {
                LocalDataController.SetData<L_USER_AVATAR>(this.LUSERAVATAR);
            }
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
