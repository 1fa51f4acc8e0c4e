/*
 * Sends a new profile comment and, when the reply reports success, saves the returned user status
 * locally through UserModel. The constructor follows the shared request setup: a transaction ID, a
 * parameter array led by user ID, UUID and transaction ID, and a local transaction log entry.
 */
using System;

namespace BrireFen.WebApi
{
	public class EditProfileAPIController : ApiController<EditProfileAPIResponse>
	{
		public EditProfileAPIController(string cOMMENT)
			: this(null, cOMMENT)
		{
		}

		public EditProfileAPIController(string transactionid, string cOMMENT)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<EditProfileAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<EditProfileAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<EditProfileAPIResponse>.ApiDelegate(this.EditProfileAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  cOMMENT};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "EditProfileAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		public U_STATUS USTATUS { get; set; }
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }
		
		protected override void success(EditProfileAPIResponse message)
		{
			base.success(message);

			this.USTATUS = message.USTATUS;
			this.STATUS = message.STATUS;
			this.RESULT = message.RESULT;

			// STATUS 0 is treated as success. A nonzero STATUS or a null USTATUS leaves the stored
			// status unchanged, although the properties still hold the reply.
			if (this.STATUS == 0 && this.USTATUS != null)
			{
				UserModel umodel = new UserModel();
				umodel.SetLocalUserStatus(this.USTATUS);
			}
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
