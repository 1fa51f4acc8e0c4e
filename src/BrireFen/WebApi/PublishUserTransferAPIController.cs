/*
 * Requests a transfer record for the current user, protected by the given password. On reply it
 * keeps the level, user name and U_TRANSFER record and logs them. The constructor registers the
 * handlers, picks the method, fixes the transaction ID and writes a history row. It sends user ID,
 * UUID, transaction ID and password in that order, and exceptions during setup are logged instead
 * of thrown.
 */
using UnityEngine;
using System;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	public class PublishUserTransferAPIController:ApiController< PublishUserTransferAPIResponse >
	{
		/// <summary>
		/// A null transaction ID makes the main constructor generate one from the user's ID and
		/// UUID.
		/// </summary>
		public PublishUserTransferAPIController (string pASSWORD):this(null, pASSWORD)
		{
			
		}
		
		public PublishUserTransferAPIController (string transactionid , string pASSWORD)
		{
			try {
				// イベント登録
				OnSuccess += new SuccessDele (success);
				OnErrorEvent += new ErrorDele (error);

				// APIメソッド指定
				ApiMethod = new ApiDelegate (PublishUserTransferAPI);
				
				// ●TRANSACTIONID作成（同じだった時はサーバでエラーになる）
				TRANSACTIONID = transactionid;
				if (string.IsNullOrEmpty (transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID);
				}
					
				// ●引数設定
				ApiParamaters = new object[] {
					WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID,
					TRANSACTIONID,
					pASSWORD
				};
				
				// ●履歴
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION{
					TRANSACTIONID=TRANSACTIONID,
				API="PublishUserTransferAPI",
					DODATE = CreateDate()
				});
				
			} catch (Exception e) {
				 
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
				
			}
		}

		public int LV { get; set; }
		public string USERNAME { get; set; }
		public U_TRANSFER UTRANSFER { get; set; }
		public RESULT RESULT { get; set; }
		/// <summary>
		/// Writes nothing to the local store. The values are only kept on the properties and
		/// written to the log.
		/// </summary>
		protected override void success (PublishUserTransferAPIResponse message)
		{
			// スーパーの処理
			base.success (message);
			
			// ●レスポンスをフィールドに展開
			LV = message.LV;
			USERNAME = message.USERNAME;
			UTRANSFER = message.UTRANSFER;
			RESULT = message.RESULT;
			
			// ●ログ出力
			Log4u.Log("--- 引継ぎAPI戻り値 ---");
			Log4u.Log("ユーザー名："+USERNAME);
			Log4u.Log("レベル："+LV);
			Log4u.Log("U_TRANSFER.USER_ID："+UTRANSFER.USERID);
			Log4u.Log("U_TRANSFER.CUSTOMER_ID："+UTRANSFER.CUSTOMERID);
			Log4u.Log("U_TRANSFER.OLD_UUID："+UTRANSFER.OLDUUID);
			Log4u.Log("U_TRANSFER.NEW_UUID："+UTRANSFER.NEWUUID);
			// The password line is logged as a fixed mask, so the log never contains the password
			// value.
			Log4u.Log("U_TRANSFER.PASSWORD：********");
		}
		
		protected override void error (string errorType , string message, string targetScene)
		{
			// スーパーの処理
			base.error (errorType , message ,targetScene);
		}
	}
}
