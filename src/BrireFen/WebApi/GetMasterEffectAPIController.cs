/*
 * Fetches the effect master list for the current user and stores the answer in its properties. The
 * constructor attaches success and error to the base class events, sets the API method, fills
 * ApiParamaters from WebApiController status, and saves an APITRANSACTION record locally. After a
 * successful reply, success fills USERID, MEFFECT and RESULT.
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
	public class GetMasterEffectAPIController : ApiController<GetMasterEffectAPIResponse>
	{
		public int USERID { get; set; } // INT型
		
		public List<M_EFFECT> MEFFECT { get; set; } // M_EFFECTモデルのListオブジェクト
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		public GetMasterEffectAPIController():this(null)
		{
		}
		
		public GetMasterEffectAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterEffectAPI;
				
				TRANSACTIONID = transactionid;
				// An empty string passed in counts as missing; a new ID is then built from the
				// current user's USERID and UUID.
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterEffectAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				// Setup errors are only logged, so an instance always comes back even when setup
				// fails partway.
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterEffectAPIResponse message)
		{
			base.success(message);
			
			USERID = message.USERID;
			// MEFFECT always gets a new list here; if the reply has null rows it stays empty
			// instead of null.
			MEFFECT = new List<M_EFFECT>();
			if(message.MEFFECT != null)
			{
				MEFFECT.AddRange(message.MEFFECT);
			}
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
