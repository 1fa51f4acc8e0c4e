using System;

namespace BrireFen.WebApi
{
		/// <summary>
		/// Api controller.
		/// </summary>
		public class PayPrepareAPIController : ApiController<PayPrepareAPIResponse>
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PayPrepareAPIController"/> class with a new transaction id.
			/// </summary>
			/// <param name="pRODUCTID"></param>
			public PayPrepareAPIController (string pRODUCTID) : this(null, pRODUCTID)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PayPrepareAPIController"/> class.
			/// </summary>
			/// <param name="transactionid"></param>
			/// <param name="pRODUCTID"></param>
			public PayPrepareAPIController (string transactionid, string pRODUCTID)
			{
				// Any exception during setup is caught and only logged, so the constructor never
				// throws and may leave the request unprepared.
				try {
					// Dele
					this.OnSuccess += success;
					this.OnErrorEvent += error;
					// Api
					this.ApiMethod = PayPrepareAPI;
					this.TRANSACTIONID = transactionid;
					// A null or empty id gets a new one from the current user's id and UUID; a
					// given id is reused unchanged.
					if (string.IsNullOrEmpty(transactionid)) {
						this.TRANSACTIONID = this.CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
					}
					// Positional order matters: user id, UUID, transaction id, product id.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						this.TRANSACTIONID,
						pRODUCTID
				};
				// The local transaction record uses the same id as the request.
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "PayPrepareAPI", DODATE = this.CreateDate() });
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
			protected override void success(PayPrepareAPIResponse message)
			{
				// The base handler runs first; the payment and result are then taken from the
				// reply as they are.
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
