/*
 * Sends a ChangeUserAvatarMaterialAPI request carrying a list of U_AVATAR_MATERIAL rows, and keeps
 * the returned material list and result on public properties. The constructor follows the same
 * steps as the other request controllers: attach the success and error handlers, set the API
 * method, settle the transaction id, build the parameter array and record an APITRANSACTION row.
 * The success handler stores nothing through LocalDataController.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ChangeUserAvatarMaterialAPIController : ApiController<ChangeUserAvatarMaterialAPIResponse>
    {
        public ChangeUserAvatarMaterialAPIController(List<U_AVATAR_MATERIAL> uAVATARMATERIAL)
            : this(null, uAVATARMATERIAL)
        {
        }
        public ChangeUserAvatarMaterialAPIController(string transactionid, List<U_AVATAR_MATERIAL> uAVATARMATERIAL)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeUserAvatarMaterialAPI;
                this.TRANSACTIONID = transactionid;
                // The transaction id must be settled here, since both the parameter array and the
                // APITRANSACTION record below use it.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , uAVATARMATERIAL };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeUserAvatarMaterialAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // Failures during setup are logged and not rethrown.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int USERID { get; set; }
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeUserAvatarMaterialAPIResponse message)
        {
            base.success(message);
            this.USERID = message.USERID;
            // A fresh list is made on every reply. A null reply list therefore gives an empty
            // LUSERAVATARMATERIAL, and rows from a previous reply never linger.
            this.LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (message.LUSERAVATARMATERIAL != null)
            {
                this.LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            this.RESULT = message.RESULT;
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
