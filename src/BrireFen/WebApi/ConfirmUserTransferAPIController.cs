/*
 * Asks the server to confirm an account transfer by customer ID and password, then keeps the
 * returned level, user name and transfer record. The constructor follows the same request setup as
 * the other controllers: a transaction ID, a parameter array led by user ID, UUID and transaction
 * ID, and a local transaction log entry. Unlike most of them, success writes nothing to local
 * data; it only fills the properties and logs them.
 */
using System;

namespace BrireFen.WebApi
{
	public class ConfirmUserTransferAPIController : ApiController<ConfirmUserTransferAPIResponse>
	{
		/// <summary>
		/// Passing null makes the main constructor generate a new transaction ID.
		/// </summary>
		public ConfirmUserTransferAPIController(string cUSTOMERID, string pASSWORD)
			: this(null, cUSTOMERID, pASSWORD)
		{
		}

		public ConfirmUserTransferAPIController(string transactionid, string cUSTOMERID, string pASSWORD)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<ConfirmUserTransferAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<ConfirmUserTransferAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<ConfirmUserTransferAPIResponse>.ApiDelegate(this.ConfirmUserTransferAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				// The password goes into the parameter array exactly as given; only the log lines
				// in success hide it.
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  cUSTOMERID,  pASSWORD};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "ConfirmUserTransferAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		public int LV { get; set; }
		public string USERNAME { get; set; }
		public U_TRANSFER UTRANSFER { get; set; }
		public RESULT RESULT { get; set; }
		
		protected override void success(ConfirmUserTransferAPIResponse message)
		{
			base.success(message);

			this.LV = message.LV;
			this.USERNAME = message.USERNAME;
			this.UTRANSFER = message.UTRANSFER;
			this.RESULT = message.RESULT;

			Log4u.Log("--- 引継ぎ情報API戻り値 ---");
			Log4u.Log("ユーザー名：" + this.USERNAME);
			Log4u.Log("レベル：" + this.LV);
			Log4u.Log("U_TRANSFER.USER_ID：" + this.UTRANSFER.USERID);
			Log4u.Log("U_TRANSFER.CUSTOMER_ID：" + this.UTRANSFER.CUSTOMERID);
			Log4u.Log("U_TRANSFER.OLD_UUID：" + this.UTRANSFER.OLDUUID);
			Log4u.Log("U_TRANSFER.NEW_UUID：" + this.UTRANSFER.NEWUUID);
			// The password is logged as a fixed run of asterisks, never as any value from the
			// reply.
			Log4u.Log("U_TRANSFER.PASSWORD：" + "********");
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
