/*
 * Fetches the setting master list for a given platform value and keeps it on this object. Both
 * constructors need the platform value, which follows user ID, UUID and transaction ID in
 * ApiParamaters. Setup registers the success and error handlers, sets the API method and records
 * an APITRANSACTION locally. On success MSETTING and RESULT are filled from the reply; no user ID
 * is kept.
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
	public class GetMasterSettingAPIController : ApiController<GetMasterSettingAPIResponse>
	{
		public List<M_SETTING> MSETTING { get; set; } // M_SETTINGモデルのListオブジェクト
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		/// <summary>
		/// The null transaction ID makes the main constructor build one from the current status
		/// USERID and UUID.
		/// </summary>
		public GetMasterSettingAPIController(int pLATFORM):this(null, pLATFORM)
		{
		}
		
		public GetMasterSettingAPIController(string transactionid, int pLATFORM)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterSettingAPI;
				
				TRANSACTIONID = transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				// pLATFORM is sent as the fourth parameter, after the three values shared with the
				// other master requests.
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID, pLATFORM };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterSettingAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterSettingAPIResponse message)
		{
			base.success(message);
			
			// A new list is built every time, so MSETTING is empty, not null, when the reply has
			// no rows.
			MSETTING = new List<M_SETTING>();
			if(message.MSETTING != null)
			{
				MSETTING.AddRange(message.MSETTING);
			}
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
