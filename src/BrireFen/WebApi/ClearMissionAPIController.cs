/*
 * Sends a ClearMissionAPI request for one mission, with its mission type and platform type. It
 * keeps the reply's mission id, clear flag, URL and result. The constructor attaches the handlers,
 * sets the API method and settles the transaction id. It packs user id, UUID, transaction id and
 * the three ints in argument order, then records an APITRANSACTION row. When the reply marks the
 * mission as cleared, success also asks MissionModel to clear the local reward for that mission.
 */
using System;

namespace BrireFen.WebApi
{
    public class ClearMissionAPIController : ApiController<ClearMissionAPIResponse>
    {
        /// <summary>
        /// Chains with a null transaction id so that the main constructor generates one.
        /// </summary>
        public ClearMissionAPIController(int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE)
            : this(null, mISSIONID, mISSIONTYPE, pLATFORMTYPE)
        {
        }
        public ClearMissionAPIController(string transactionid, int mISSIONID, int mISSIONTYPE, int pLATFORMTYPE)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ClearMissionAPI;
                this.TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , mISSIONID , mISSIONTYPE , pLATFORMTYPE };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ClearMissionAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // Setup exceptions are logged and swallowed, and the constructor returns normally.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int MISSIONID { get; set; }
        public int ISCLEAR { get; set; }
        public string MOVEURL { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ClearMissionAPIResponse message)
        {
            base.success(message);
            this.MISSIONID = message.MISSIONID;
            this.ISCLEAR = message.ISCLEAR;
            this.MOVEURL = message.MOVEURL;
            this.RESULT = message.RESULT;
            // Only the value 1 triggers the local step. For example, ISCLEAR 0 or 2 keeps the
            // copied fields but skips ClearLocalMissionReward. The mission id used is the one from
            // the reply, not the constructor argument.
            if (this.ISCLEAR == 1)
            {
                MissionModel missionModel = new MissionModel();
                missionModel.ClearLocalMissionReward(this.MISSIONID);
            }
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
