/*
 * Runs a gacha draw for a gacha ID, sending the given limit, owned points and owned stones, and
 * saves what the server returns. The constructor builds the parameter array with the user ID, UUID
 * and transaction ID first and logs the transaction locally. success copies the card, book and ID
 * lists into fresh lists. It then writes cards to local data, and books only when cards were also
 * returned, and passes the updated user status to UserModel.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	public class ExecGachaAPIController : ApiController<ExecGachaAPIResponse>
	{
		public ExecGachaAPIController(int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE)
			: this(null, gACHAID, gIVENLIMIT, oWNEDPOINT, oWNEDSTONE)
		{
		}

		public ExecGachaAPIController(string transactionid, int gACHAID, int gIVENLIMIT, int oWNEDPOINT, int oWNEDSTONE)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<ExecGachaAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<ExecGachaAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<ExecGachaAPIResponse>.ApiDelegate(this.ExecGachaAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				// The four draw values follow the three shared values in the constructor's
				// parameter order.
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  gACHAID,  gIVENLIMIT,  oWNEDPOINT,  oWNEDSTONE};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "ExecGachaAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		public int USERID { get; set; }
		public List<L_BOOK> LBOOK { get; set; }
		public List<L_CARD> LCARD { get; set; }
		public List<ID_LIST> IDLIST { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		
		protected override void success(ExecGachaAPIResponse message)
		{
			base.success(message);

			this.USERID = message.USERID;
			this.LBOOK = new List<L_BOOK>();
			if (message.LBOOK != null)
			{
				this.LBOOK.AddRange(message.LBOOK);
			}
			this.LCARD = new List<L_CARD>();
			if (message.LCARD != null)
			{
				this.LCARD.AddRange(message.LCARD);
			}
			this.IDLIST = new List<ID_LIST>();
			if (message.IDLIST != null)
			{
				this.IDLIST.AddRange(message.IDLIST);
			}
			this.USTATUS = message.USTATUS;
			this.ERRCODE = message.ERRCODE;
			this.RESULT = message.RESULT;

			// Example: 3 cards and 3 books saves both; 0 cards and 2 books saves neither, since
			// the book write sits inside the card check.
			if(this.LCARD.Count > 0)
			{
				LocalDataController.SetData<L_CARD>(this.LCARD);
				if(this.LBOOK.Count > 0)
				{
					LocalDataController.SetData<L_BOOK>(this.LBOOK);
				}
			}
			// The status is saved whenever the reply carries one, whatever ERRCODE holds.
			if (this.USTATUS != null)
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
