using System;

namespace BrireFen.WebApi
{
		/// <summary>
		/// Api controller.
		/// </summary>
		public class PayCompleteAPIController : ApiController<PayCompleteAPIResponse>
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PayCompleteAPIController"/> class with a new transaction id.
			/// </summary>
			/// <param name="pRODUCTID"></param>
			/// <param name="pAYMENTID"></param>
			/// <param name="rECEIPTID"></param>
			/// <param name="pAY"></param>
			public PayCompleteAPIController (string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY) : this(null, pRODUCTID, pAYMENTID, rECEIPTID, pAY)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PayCompleteAPIController"/> class.
			/// </summary>
			/// <param name="transactionid"></param>
			/// <param name="pRODUCTID"></param>
			/// <param name="pAYMENTID"></param>
			/// <param name="rECEIPTID"></param>
			/// <param name="pAY"></param>
			public PayCompleteAPIController (string transactionid, string pRODUCTID, int pAYMENTID, string rECEIPTID, int pAY)
			{
				// Any exception during setup is caught and only logged, so the constructor never
				// throws; on failure the controller can be left without parameters or a stored
				// transaction record.
				try {
					// Dele
					this.OnSuccess += success;
					this.OnErrorEvent += error;
					// Api
					this.ApiMethod = PayCompleteAPI;
					this.TRANSACTIONID = transactionid;
					// A null or empty id gets a new one built from the current user's id and UUID;
					// passing an id reuses it for both the request and its local record.
					if (string.IsNullOrEmpty(transactionid)) {
						this.TRANSACTIONID = this.CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
					}
					// The server reads these by position: user id, UUID, transaction id, then
					// product, payment id, receipt and pay amount.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						this.TRANSACTIONID,
						pRODUCTID,
					pAYMENTID,
					rECEIPTID,
					pAY
				};
				// The transaction is recorded locally under the same id that is sent with the
				// request.
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "PayCompleteAPI", DODATE = this.CreateDate() });
				} catch (Exception ex) {
					Log4u.Log("Exception:::::Exception");
					Log4u.Log(ex.ToString());
				}
			}
			public L_PAYMENT LPAYMENT { get; set; }
			public RESULT RESULT { get; set; }

			/// <summary>
			/// Response.
			/// </summary>
			/// <param name="message">Message are response.</param>
			protected override void success(PayCompleteAPIResponse message)
			{
				// The base handler runs before the payment and result are copied onto this
				// controller.
				base.success(message);
				this.LPAYMENT = message.LPAYMENT;
				this.RESULT = message.RESULT;
			}
			
			/// <summary>
			/// Error the specified errorType, message and targetScene.
			/// </summary>
			/// <param name="errorType">Error type.</param>
			/// <param name="message">Message.</param>
			/// <param name="targetScene">Target scene.</param>
			protected override void error(string errorType, string message, string targetScene)
			{
				// Error
				base.error(errorType, message, targetScene);
			}
		}
		// Controller is over
	}
