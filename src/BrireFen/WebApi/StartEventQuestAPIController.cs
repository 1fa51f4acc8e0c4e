
/*
 * Starts an event quest on the server and applies the returned user status and event detail rows
 * locally. The constructor attaches handlers, selects the API and builds the parameters: user ID,
 * UUID, transaction ID, event ID, event quest ID, sub ID and playing flag. It records an
 * APITRANSACTION row first. On success, event detail rows are saved as soon as they are copied,
 * and the user status is applied last through UserModel.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{

    ////////////////////////////////////////////////////////////////
    ///  イベントクエスト開始
    ////////////////////////////////////////////////////////////////
    public class StartEventQuestAPIController : ApiController<StartEventQuestAPIResponse>
    {
        public int ISPLAYING { get; set; }
        public U_STATUS USTATUS { get; set; }
        public List<U_EVENT_DETAIL> UEVENTDETAIL { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public StartEventQuestAPIController(int eVENTID,int eVENTQUESTID,int eVENTQUESTSUBID,int iSPLAYING)
		: this(null, eVENTID,eVENTQUESTID,eVENTQUESTSUBID,iSPLAYING)
        { }
        /// <summary>
        /// The four ints are sent in this order after the three leading values; iSPLAYING is sent
        /// as an int, not a bool.
        /// </summary>
        public StartEventQuestAPIController(string transactionid,int eVENTID,int eVENTQUESTID,int eVENTQUESTSUBID,int iSPLAYING)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = StartEventQuestAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,eVENTID,eVENTQUESTID,eVENTQUESTSUBID,iSPLAYING };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "StartEventQuestAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(StartEventQuestAPIResponse message)
        {
            base.success(message);
            //変数に格納
            ISPLAYING = message.ISPLAYING;
            USTATUS = message.USTATUS;
            UEVENTDETAIL = new List<U_EVENT_DETAIL>();
            if (message.UEVENTDETAIL != null)
            {
                UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
                // Detail rows are saved whenever the response list is non-null, even when it is
                // empty, and before RESULT and USTATUS are applied.
                LocalDataController.SetData<U_EVENT_DETAIL>(UEVENTDETAIL);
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
            // Only forwards to the base handler; no event detail or status is saved.
            base.error(errorType, message, targetScene);
        }
    }
}
