/*
 * Sends a ChangeUserAvatarBookAPI request with a list of U_AVATAR_BOOK rows and exposes the
 * returned book list and result. The constructors, transaction id handling and APITRANSACTION
 * record follow the same steps as the sibling avatar controllers. The success handler writes
 * nothing to LocalDataController; the returned rows are only held on LUSERAVATARBOOK.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ChangeUserAvatarBookAPIController : ApiController<ChangeUserAvatarBookAPIResponse>
    {
        /// <summary>
        /// Chains with a null transaction id so that the main constructor generates one.
        /// </summary>
        public ChangeUserAvatarBookAPIController(List<U_AVATAR_BOOK> uAVATARBOOK)
            : this(null, uAVATARBOOK)
        {
        }
        public ChangeUserAvatarBookAPIController(string transactionid, List<U_AVATAR_BOOK> uAVATARBOOK)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeUserAvatarBookAPI;
                this.TRANSACTIONID = transactionid;
                // The id must be fixed before the parameter array and the transaction record read
                // it.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , uAVATARBOOK };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeUserAvatarBookAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // Setup exceptions are logged and not rethrown.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int USERID { get; set; }
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeUserAvatarBookAPIResponse message)
        {
            base.success(message);
            this.USERID = message.USERID;
            // This property is always replaced with a new list, so a null reply list yields an
            // empty list rather than null.
            this.LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                this.LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            this.RESULT = message.RESULT;
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
