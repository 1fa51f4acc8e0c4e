
/*
 * Reports app start-up to the server with the app version and platform type. It exposes the
 * server's answers: whether a newer version exists, whether data can be created, and the result.
 * The constructor follows the shared pattern of handlers, API method, parameters and an
 * APITRANSACTION row. The success handler only copies values; it writes nothing to local data
 * itself.
 */
using System;

using UnityEngine;
namespace BrireFen.WebApi
{
    ////////////////////////////////////////////////////////////////
    ///  アプリ起動
    ////////////////////////////////////////////////////////////////
    public class StartAppAPIController : ApiController<StartAppAPIResponse>
    {
        /// <summary>最新バージョン有無</summary>
        public bool EXISTNEWVERSION { get; set; }
        /// <summary>データ作成可能フラグ</summary>
        public bool ISINITDATA { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }
        public StartAppAPIController(string aPPVERSION,int pLATFORMTYPE)
		: this(null, aPPVERSION,pLATFORMTYPE)
        { }
        /// <summary>
        /// aPPVERSION and pLATFORMTYPE follow user ID, UUID and transaction ID in the parameter
        /// array.
        /// </summary>
        public StartAppAPIController(string transactionid,string aPPVERSION,int pLATFORMTYPE)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = StartAppAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					// Even at start-up, a new transaction ID is built from the user ID and UUID
					// currently held in uSTATUS.
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,aPPVERSION,pLATFORMTYPE };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "StartAppAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(StartAppAPIResponse message)
        {
            base.success(message);
            //変数に格納
            EXISTNEWVERSION = message.EXISTNEWVERSION;
            ISINITDATA = message.ISINITDATA;
            RESULT = message.RESULT;
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
