/*
 * Fetches the battle sound master list for the current user and keeps the reply on this object.
 * The constructor registers the success and error handlers, picks the API method, builds the
 * request parameters from the shared WebApiController status, and stores an APITRANSACTION record
 * locally. When the base class reports success, success copies the reply into USERID, MBATTLESOUND
 * and RESULT.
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
	public class GetMasterBattleSoundAPIController : ApiController<GetMasterBattleSoundAPIResponse>
	{
		public int USERID { get; set; } // INT型
		
		public List<M_BATTLE_SOUND> MBATTLESOUND { get; set; } // M_BATTLE_SOUNDモデルのListオブジェクト
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		public GetMasterBattleSoundAPIController():this(null)
		{
		}
		
		public GetMasterBattleSoundAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterBattleSoundAPI;
				
				TRANSACTIONID = transactionid;
				// Null and an empty string are treated the same way: both fall back to an ID built
				// from the current status USERID and UUID.
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				// The parameter order is user ID, UUID, then transaction ID, all read from the
				// shared status at construction time.
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterBattleSoundAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				// Exceptions during setup are logged and not rethrown, so the caller still gets an
				// instance.
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterBattleSoundAPIResponse message)
		{
			base.success(message);
			
			USERID = message.USERID;
			// A new list is built on every success, so MBATTLESOUND is empty rather than null when
			// the reply has no list.
			MBATTLESOUND = new List<M_BATTLE_SOUND>();
			if(message.MBATTLESOUND != null)
			{
				MBATTLESOUND.AddRange(message.MBATTLESOUND);
			}
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
