
/*
 * Sends tutorial progress rows to the server and writes the rows it returns to local data. The
 * constructor attaches handlers, selects the API and builds the parameters: user ID, UUID,
 * transaction ID and the progress list. It records an APITRANSACTION row before the request. On
 * success the response list is copied, with null turned into empty, and then saved along with
 * USERID and RESULT.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{

    ////////////////////////////////////////////////////////////////
    ///  ユーザーチュートリアル進行状況更新
    ////////////////////////////////////////////////////////////////
    public class SetUserTutorialAPIController : ApiController<SetUserTutorialAPIResponse>
    {
        public int USERID { get; set; }
        /// <summary>ユーザーのチュートリアル進行状況</summary>
        public List<U_TUTORIAL> UTUTORIAL { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserTutorialAPIController(List<U_TUTORIAL> uTUTORIAL)
		: this(null, uTUTORIAL)
        { }
        /// <summary>
        /// The whole list is sent as one parameter object after the three leading values.
        /// </summary>
        public SetUserTutorialAPIController(string transactionid,List<U_TUTORIAL> uTUTORIAL)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserTutorialAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,uTUTORIAL };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserTutorialAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(SetUserTutorialAPIResponse message)
        {
            base.success(message);
            //変数に格納
            USERID = message.USERID;
            // A null list from the server becomes an empty list instead of null.
            UTUTORIAL = new List<U_TUTORIAL>();
            if (message.UTUTORIAL != null)
            {
                UTUTORIAL.AddRange(message.UTUTORIAL);
            }
            RESULT = message.RESULT;


            //成功時処理
            if (UTUTORIAL != null)
            {
                // UTUTORIAL was just assigned a new list, so this null check always passes.
                // SetData therefore runs even with zero rows, unlike the count guards in the other
                // controllers.
                LocalDataController.SetData<U_TUTORIAL>(UTUTORIAL);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
