/*
 * Requests continuing a battle, sending the stone count after the user ID, UUID and transaction
 * ID, and records the transaction locally in the constructor. On success it only copies USERID,
 * USTATUS, ERRCODE and RESULT into properties. Nothing is written to local storage here, so
 * callers read these properties to act on the outcome.
 */
using System;

namespace BrireFen.WebApi
{
	public class ContinueBattleAPIController : ApiController<ContinueBattleAPIResponse>
	{
		public ContinueBattleAPIController(int sTONECNT)
			: this(null, sTONECNT)
		{
		}

		/// <summary>
		/// Any exception during setup is logged and not rethrown, so the object is returned even if
		/// reading the WebApiController status failed.
		/// </summary>
		public ContinueBattleAPIController(string transactionid, int sTONECNT)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<ContinueBattleAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<ContinueBattleAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<ContinueBattleAPIResponse>.ApiDelegate(this.ContinueBattleAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  sTONECNT};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "ContinueBattleAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		public int USERID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		
		/// <summary>
		/// USTATUS is kept only on this object; unlike the quest-clear and gacha controllers, it is
		/// not passed to UserModel.
		/// </summary>
		protected override void success(ContinueBattleAPIResponse message)
		{
			base.success(message);

			this.USERID = message.USERID;
			this.USTATUS = message.USTATUS;
			this.ERRCODE = message.ERRCODE;
			this.RESULT = message.RESULT;
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
