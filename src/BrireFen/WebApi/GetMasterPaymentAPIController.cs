/*
 * Fetches payment items and a license key for a given platform type, and saves the payment items
 * in local storage. Both constructors need the platform type, which is sent as a fourth request
 * parameter after user ID, UUID and transaction ID. Setup also records an APITRANSACTION locally.
 * On success the stored L_PAYMENT_ITEM rows are replaced by the new list, and LICENSEKEY and
 * RESULT are copied from the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	/// <summary>
	/// API取得処理用Controller
	/// </summary>
	public class GetMasterPaymentAPIController : ApiController<GetMasterPaymentAPIResponse>
	{
		public List<L_PAYMENT_ITEM> LPAYMENTITEM { get; set; } // L_PAYMENT_ITEMモデルのListオブジェクト
		
		public string LICENSEKEY { get; set; } // STRING型
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		/// <summary>
		/// Passes null as the transaction ID, so the other constructor generates one from the
		/// status USERID and UUID.
		/// </summary>
		public GetMasterPaymentAPIController(int pLATFORMTYPE):this(null, pLATFORMTYPE)
		{
		}
		
		public GetMasterPaymentAPIController(string transactionid, int pLATFORMTYPE)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterPaymentAPI;
				
				TRANSACTIONID = transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				// pLATFORMTYPE goes last; the first three entries match the parameter order the
				// other master controllers use.
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, pLATFORMTYPE };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterPaymentAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterPaymentAPIResponse message)
		{
			base.success(message);
			
			LPAYMENTITEM = new List<L_PAYMENT_ITEM>();
			if(message.LPAYMENTITEM != null)
			{
				LPAYMENTITEM.AddRange(message.LPAYMENTITEM);
				// The old rows are deleted before the new ones are written so the store holds only
				// this reply's items. With a null list in the reply, the stored rows are left as
				// they were.
				LocalDataController.DeleteData<L_PAYMENT_ITEM>();
				LocalDataController.SetData<L_PAYMENT_ITEM>(LPAYMENTITEM);
			}
			LICENSEKEY = message.LICENSEKEY;
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
