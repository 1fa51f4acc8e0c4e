/*
 * Fetches the skill target master list for the current user and holds it in its properties. The
 * constructor registers the success and error handlers, sets the API method, builds ApiParamaters
 * from WebApiController status, and writes an APITRANSACTION record locally. When the request
 * succeeds, success runs the base logic first, then fills USERID, MSKILLTARGET and RESULT from the
 * reply.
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
	public class GetMasterSkillTargetAPIController : ApiController<GetMasterSkillTargetAPIResponse>
	{
		public int USERID { get; set; } // INT型
		
		public List<M_SKILL_TARGET> MSKILLTARGET { get; set; } // M_SKILL_TARGETモデルのListオブジェクト
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		public GetMasterSkillTargetAPIController():this(null)
		{
		}
		
		public GetMasterSkillTargetAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterSkillTargetAPI;
				
				TRANSACTIONID = transactionid;
				// Null and empty strings both lead to an ID built from the current status USERID
				// and UUID.
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				// The order is user ID, UUID, then transaction ID, read at construction time.
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterSkillTargetAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterSkillTargetAPIResponse message)
		{
			base.success(message);
			
			USERID = message.USERID;
			// Copying into a new list means a reply with null rows gives an empty MSKILLTARGET,
			// not null.
			MSKILLTARGET = new List<M_SKILL_TARGET>();
			if(message.MSKILLTARGET != null)
			{
				MSKILLTARGET.AddRange(message.MSKILLTARGET);
			}
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
