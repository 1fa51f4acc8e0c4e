/*
 * Builds one ChangeDeckAPI request for a chosen main deck id and keeps the reply's deck id and
 * result. The constructor first attaches the success and error handlers to the base class events
 * and picks the API method. It then settles a transaction id, packs the parameters and records the
 * call as an APITRANSACTION row. When the reply arrives, success copies its fields onto the public
 * properties.
 */
using System;

namespace BrireFen.WebApi
{
    public class ChangeDeckAPIController : ApiController<ChangeDeckAPIResponse>
    {
        /// <summary>
        /// Passing null makes the main constructor generate a fresh transaction id.
        /// </summary>
        public ChangeDeckAPIController(int mAINDECKID)
            : this(null, mAINDECKID)
        {
        }
        public ChangeDeckAPIController(string transactionid, int mAINDECKID)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeDeckAPI;
                this.TRANSACTIONID = transactionid;
                // Null and empty both count as absent. The id has to be settled here because the
                // parameter array and the transaction record below both read it.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , mAINDECKID };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeDeckAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // An exception during setup is only logged at DEBUG level and is not rethrown, so
                // the caller still gets an instance.
                Log4u.Log("Exception:::::Exception", LogErrorLevel.DEBUG);
                Log4u.Log(ex.ToString(), LogErrorLevel.DEBUG);
            }
        }
        public int MAINDECKID { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeDeckAPIResponse message)
        {
            base.success(message);
            // MAINDECKID and RESULT keep their default values until a reply arrives and this
            // handler runs.
            this.MAINDECKID = message.MAINDECKID;
            this.RESULT = message.RESULT;
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
