/*
 * Asks the server to move the user to a chosen area, stage and quest, and keeps the returned quest
 * progress, cards and decks. The constructor sends the user ID, UUID and transaction ID, followed
 * by the three IDs in that order, and logs the transaction locally. success only fills properties.
 * The quest detail, card and deck lists become fresh lists, empty when missing, while UQUEST and
 * RESULT are taken as they come. No local data is written here.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	public class DebugStageSelectAPIController : ApiController<DebugStageSelectAPIResponse>
	{
		public DebugStageSelectAPIController(int aREAID, int sTAGEID, int qUESTID)
			: this(null, aREAID, sTAGEID, qUESTID)
		{
		}

		public DebugStageSelectAPIController(string transactionid, int aREAID, int sTAGEID, int qUESTID)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<DebugStageSelectAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<DebugStageSelectAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<DebugStageSelectAPIResponse>.ApiDelegate(this.DebugStageSelectAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				// The area, stage and quest IDs follow the three shared values in that fixed
				// order, matching the constructor's parameter order.
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  aREAID,  sTAGEID,  qUESTID};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "DebugStageSelectAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}
		
		public U_QUEST UQUEST { get; set; }
		public List<U_QUEST_DETAIL> UQUESTDETAIL { get; set; }
		public List<L_CARD> LCARD { get; set; }
		public List<U_DECK> UDECK { get; set; }
		public RESULT RESULT { get; set; }
		
		/// <summary>
		/// Callers that need the new progress, cards or decks stored locally must do so themselves
		/// from these properties.
		/// </summary>
		protected override void success(DebugStageSelectAPIResponse message)
		{
			base.success(message);
			
			this.UQUEST = message.UQUEST;
			this.UQUESTDETAIL = new List<U_QUEST_DETAIL>();
			if (message.UQUESTDETAIL != null)
			{
				this.UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
			}
			this.LCARD = new List<L_CARD>();
			if (message.LCARD != null)
			{
				this.LCARD.AddRange(message.LCARD);
			}
			this.UDECK = new List<U_DECK>();
			if (message.UDECK != null)
			{
				this.UDECK.AddRange(message.UDECK);
			}
			this.RESULT = message.RESULT;
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
