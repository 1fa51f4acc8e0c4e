


/*
 * Sends a new user name to the server and, when the server reports no error, stores the returned
 * user status locally. The constructor attaches handlers, selects the API and builds the
 * parameters: user ID, UUID, transaction ID and name. It records an APITRANSACTION row first. The
 * success handler copies USERID, USTATUS, ERRCODE and RESULT. It changes local data only when
 * ERRCODE is 0.
 */
using System;

using UnityEngine;
namespace BrireFen.WebApi
{
    ////////////////////////////////////////////////////////////////
    ///  ユーザーネーム更新
    ////////////////////////////////////////////////////////////////
    public class SetUserNameAPIController : ApiController<SetUserNameAPIResponse>
    {
        /// <summary>ERRCODEの値 (名前変更画面と同じ)</summary>
        public enum STATUS_CODE { SUCCESS = 0, NGWORDERROR = 2, LENGTHOVERERROR = 3 }
        public int USERID { get; set; }
        public U_STATUS USTATUS { get; set; }
        public int ERRCODE { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserNameAPIController(string uSERNAME)
		: this(null, uSERNAME)
        { }
        /// <summary>
        /// The name is sent without any local check; a rejection comes back through ERRCODE rather
        /// than as an exception here.
        /// </summary>
        public SetUserNameAPIController(string transactionid,string uSERNAME)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserNameAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,uSERNAME };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserNameAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(SetUserNameAPIResponse message)
        {
            base.success(message);
            //変数に格納
            USERID = message.USERID;
            USTATUS = message.USTATUS;
            // ERRCODE is read against STATUS_CODE: 0 is SUCCESS, 2 is NGWORDERROR and 3 is
            // LENGTHOVERERROR.
            ERRCODE = message.ERRCODE;
            RESULT = message.RESULT;


            //成功時処理
            if (ERRCODE == 0 && USTATUS != null)
            {
                // The local status is replaced only when ERRCODE is 0 and a status came back. For
                // example, ERRCODE 3 leaves the stored status unchanged even if USTATUS is set.
                UserModel model = new UserModel();
                model.SetLocalUserStatus(USTATUS);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
