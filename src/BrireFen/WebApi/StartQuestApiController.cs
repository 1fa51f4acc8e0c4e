
/*
 * Starts a normal quest on the server and applies the returned user status and quest detail rows
 * locally. The constructor attaches handlers, selects the API and builds the parameters: user ID,
 * UUID, transaction ID, area ID, stage ID, quest ID and playing flag. It records an APITRANSACTION
 * row first. On success, quest detail rows are saved as soon as they are copied, and the user
 * status is applied last through UserModel.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{
    ////////////////////////////////////////////////////////////////
    ///  クエスト開始
    ////////////////////////////////////////////////////////////////
    public class StartQuestAPIController : ApiController<StartQuestAPIResponse>
    {
        public int ISPLAYING { get; set; }
        public U_STATUS USTATUS { get; set; }
        public List<U_QUEST_DETAIL> UQUESTDETAIL { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public StartQuestAPIController(int aREAID,int sTAGEID,int qUESTID,int iSPLAYING)
		: this(null, aREAID,sTAGEID,qUESTID,iSPLAYING)
        { }
        /// <summary>
        /// The area, stage and quest IDs and iSPLAYING are sent in this order after the three
        /// leading values.
        /// </summary>
        public StartQuestAPIController(string transactionid,int aREAID,int sTAGEID,int qUESTID,int iSPLAYING)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = StartQuestAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,aREAID,sTAGEID,qUESTID,iSPLAYING };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "StartQuestAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(StartQuestAPIResponse message)
        {
            base.success(message);
            //変数に格納
            ISPLAYING = message.ISPLAYING;
            USTATUS = message.USTATUS;
            UQUESTDETAIL = new List<U_QUEST_DETAIL>();
            if (message.UQUESTDETAIL != null)
            {
                UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
                // Detail rows are saved whenever the response list is non-null, even when it is
                // empty, and before RESULT and USTATUS are applied.
                LocalDataController.SetData<U_QUEST_DETAIL>(UQUESTDETAIL);
            }
            RESULT = message.RESULT;


            //成功時処理
            if (USTATUS != null)
            {
                // The local user status is replaced only when the response carries one; a null
                // USTATUS leaves it unchanged.
                UserModel model = new UserModel();
                model.SetLocalUserStatus(USTATUS);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            // Only forwards to the base handler; no quest detail or status is saved.
            base.error(errorType, message, targetScene);
        }
    }
}
