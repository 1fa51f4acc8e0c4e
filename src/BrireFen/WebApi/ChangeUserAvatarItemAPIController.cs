/*
 * Sends a ChangeUserAvatarItemAPI request with U_AVATAR_ITEM rows, and saves both the returned
 * avatar items and avatar books locally. The constructor attaches the handlers, sets the API
 * method and settles the transaction id. It then packs user id, UUID, transaction id and the item
 * list, and records an APITRANSACTION row. On success each reply list is copied into a new list
 * and persisted on its own, so one can be saved while the other is skipped.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
    public class ChangeUserAvatarItemAPIController : ApiController<ChangeUserAvatarItemAPIResponse>
    {
        public ChangeUserAvatarItemAPIController(List<U_AVATAR_ITEM> uAVATARITEM)
            : this(null, uAVATARITEM)
        {
        }
        public ChangeUserAvatarItemAPIController(string transactionid, List<U_AVATAR_ITEM> uAVATARITEM)
        {
            try
            {
                OnSuccess += new SuccessDele(success);
                OnErrorEvent += new ErrorDele(error);
                ApiMethod = ChangeUserAvatarItemAPI;
                this.TRANSACTIONID = transactionid;
                // Null and empty both trigger an id generated from the singleton's user id and
                // UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    this.TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID, SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }
                this.ApiParamaters = new object[] { SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID , SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID , this.TRANSACTIONID , uAVATARITEM };
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
                {
                    TRANSACTIONID = TRANSACTIONID,
                    API = "ChangeUserAvatarItemAPI",
                    DODATE = CreateDate()
                });
            }
            catch (Exception ex)
            {
                // Exceptions during setup are logged and swallowed, so the constructor returns
                // normally even when setup stopped partway.
                Log4u.Log("Exception:::::Exception");
                Log4u.Log(ex.ToString());
            }
        }
        public int USERID { get; set; }
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
        public RESULT RESULT { get; set; }
        protected override void success(ChangeUserAvatarItemAPIResponse message)
        {
            base.success(message);
            this.USERID = message.USERID;
            // Both lists are rebuilt from scratch, so a null list in the reply becomes empty
            // rather than null.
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
            this.RESULT = message.RESULT;
            // Each SetData runs only for a non-empty list. For example, a reply with 3 items and
            // no books writes L_USER_AVATAR_ITEM only.
            if (this.LUSERAVATARITEM.Count > 0)
            {
                LocalDataController.SetData<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM);
            }
            if (this.LUSERAVATARBOOK.Count > 0)
            {
                LocalDataController.SetData<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK);
            }
        }
        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
