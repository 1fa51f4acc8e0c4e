/*
 * Sends a ClearUserEventQuestAPI request reporting the outcome of an event quest run, then applies
 * the server's reply to local storage. The request carries earned values, id lists, continue
 * count, temporary treasure and tutorial rows. The constructor follows the shared steps: attach
 * the handlers, choose the API method, settle a transaction id, pack the parameters and record an
 * APITRANSACTION row. On success every reply list is copied into a new list, the quest temp table
 * is dropped and the user status is saved through UserModel. Cards, books, avatar data and event
 * data are then written through LocalDataController, each under its own condition.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ClearUserEventQuestAPIController : ApiController<ClearUserEventQuestAPIResponse>
    {
        /// <summary>
        /// Forwards all fifteen arguments unchanged with a null transaction id, so that one is
        /// generated.
        /// </summary>
        public ClearUserEventQuestAPIController(int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL)
            : this(null, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST, aVATARIDLIST, mATERIALIDLIST, cONTINUECOUNT, lTEMPTREASURE, uTUTORIAL)
        {
        }
        public ClearUserEventQuestAPIController(string transactionid, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, int cONTINUECOUNT, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ClearUserEventQuestAPI;
                this.TRANSACTIONID = transactionid;
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                // The array holds eighteen entries: user id, UUID and transaction id, then the
                // fifteen constructor arguments in their declared order. The list arguments are
                // placed in it as given.
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , eVENTID , eVENTQUESTID , eVENTQUESTSUBID , eXP , gP , nOTECOUNT , tREASURECOUNT , mIKUCOINCOUNT , fRIENDID , cARDIDLIST , aVATARIDLIST , mATERIALIDLIST , cONTINUECOUNT , lTEMPTREASURE , uTUTORIAL };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ClearUserEventQuestAPI",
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
        public U_STATUS USTATUS { get; set; }
        public List<L_BOOK> LBOOK { get; set; }
        public List<L_CARD> LCARD { get; set; }
        public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
        public List<L_TEMP_RESULT_ITEM> LTEMPRESULTITEM { get; set; }
        public U_EVENT UEVENT { get; set; }
        public List<U_EVENT_DETAIL> UEVENTDETAIL { get; set; }
        public int YELLPOINT { get; set; }
        public List<U_TUTORIAL> UTUTORIAL { get; set; }
        public int ITEMSTATUS { get; set; }
        public int EXTRASTATUS { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ClearUserEventQuestAPIResponse message)
        {
            base.success(message);
            // USTATUS is taken as sent and may be null; the save further down checks for that.
            this.USTATUS = message.USTATUS;
            // Each list is replaced by a new one and filled only when the reply has it. Every list
            // property is therefore non-null from here on, even if the server left that list out.
            this.LBOOK = new List<L_BOOK>();
            if (message.LBOOK != null)
            {
                this.LBOOK.AddRange(message.LBOOK);
            }
            this.LCARD = new List<L_CARD>();
            if (message.LCARD != null)
            {
                this.LCARD.AddRange(message.LCARD);
            }
            this.LUSERAVATAR = new List<L_USER_AVATAR>();
            if (message.LUSERAVATAR != null)
            {
                this.LUSERAVATAR.AddRange(message.LUSERAVATAR);
            }
            this.LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if (message.LUSERAVATARITEM != null)
            {
                this.LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
            }
            this.LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                this.LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            this.LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (message.LUSERAVATARMATERIAL != null)
            {
                this.LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            this.LTEMPRESULTITEM = new List<L_TEMP_RESULT_ITEM>();
            if (message.LTEMPRESULTITEM != null)
            {
                this.LTEMPRESULTITEM.AddRange(message.LTEMPRESULTITEM);
            }
            // UEVENT is assigned directly and can be null, unlike UEVENTDETAIL, which is always a
            // list.
            this.UEVENT = message.UEVENT;
            this.UEVENTDETAIL = new List<U_EVENT_DETAIL>();
            if (message.UEVENTDETAIL != null)
            {
                this.UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
            }
            this.YELLPOINT = message.YELLPOINT;
            // Tutorial rows are written whenever the reply carries the list, even an empty one.
            // Only a null list skips SetData.
            this.UTUTORIAL = new List<U_TUTORIAL>();
            if (message.UTUTORIAL != null)
            {
                this.UTUTORIAL.AddRange(message.UTUTORIAL);
                LocalDataController.SetData<U_TUTORIAL>(this.UTUTORIAL);
            }
            UEVENT = message.UEVENT;
            YELLPOINT = message.YELLPOINT;
            ITEMSTATUS = message.ITEMSTATUS;
            EXTRASTATUS = message.EXTRASTATUS;
            RESULT = message.RESULT;
            // The temp table is dropped on every successful reply, before any of the saves below,
            // whatever the other fields hold.
            QuestModel questModel = new QuestModel();
            questModel.DropTempTable();
            questModel = null;
            // The user status is saved only when the reply included it.
            if (USTATUS != null)
            {
                UserModel userModel = new UserModel();
                userModel.SetLocalUserStatus(USTATUS);
            }
            // Books are saved only inside the card branch. A reply with 0 cards and 2 books writes
            // neither, while 1 card and 2 books writes both.
            if (this.LCARD.Count > 0)
            {
                LocalDataController.SetData<L_CARD>(this.LCARD);
                if (this.LBOOK.Count > 0)
                {
                    LocalDataController.SetData<L_BOOK>(this.LBOOK);
                }
            }
            // These lists were all created above, so the null checks always pass and SetData runs
            // for each of them, empty lists included.
            if (this.LUSERAVATAR != null)
            {
                LocalDataController.SetData<L_USER_AVATAR>(this.LUSERAVATAR);
            }
            if (this.LUSERAVATARBOOK != null)
            {
                LocalDataController.SetData<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK);
            }
            if (this.LUSERAVATARITEM != null)
            {
                LocalDataController.SetData<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM);
            }
            if (this.LUSERAVATARMATERIAL != null)
            {
                LocalDataController.SetData<L_USER_AVATAR_MATERIAL>(this.LUSERAVATARMATERIAL);
            }
            // UEVENT is the only object here that can still be null, so this check can skip the
            // event save. UEVENTDETAIL below, like the avatar lists, is always written.
            if (this.UEVENT != null)
            {
                LocalDataController.SetData<U_EVENT>(this.UEVENT);
            }
            if (this.UEVENTDETAIL != null)
            {
                LocalDataController.SetData<U_EVENT_DETAIL>(this.UEVENTDETAIL);
            }
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
