/*
 * Fetches the master management list for the current user and keeps it, and also offers a read of
 * the locally stored management rows. The constructor sets up handlers, API method, parameters and
 * a local APITRANSACTION record the same way as the other master controllers. Unlike several of
 * them, this reply exposes no USERID: success copies only MMASTERMANAGEMENT and RESULT.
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
	public class GetMasterManagementAPIController : ApiController<GetMasterManagementAPIResponse>
	{
		public List<M_MASTER_MANAGEMENT> MMASTERMANAGEMENT { get; set; } // M_MASTER_MANAGEMENTモデルのListオブジェクト
		
		public RESULT RESULT { get; set; } // RESULTモデルのオブジェクト
		
		public GetMasterManagementAPIController():this(null)
		{
		}
		
		public GetMasterManagementAPIController(string transactionid)
		{
			try {
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = GetMasterManagementAPI;
				
				TRANSACTIONID = transactionid;
				// Null or empty input falls back to an ID made from the current status USERID and
				// UUID.
				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
				}
				
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };
				
				// 通信発行時点でトランザク
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = this.TRANSACTIONID,
					API = "GetMasterManagementAPI",
					DODATE = CreateDate()
				});
			} catch(Exception e) {
				// Exceptions thrown during setup are logged and swallowed, so construction does
				// not fail.
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
			}
		}
		
		protected override void success(GetMasterManagementAPIResponse message)
		{
			base.success(message);
			// Null rows in the reply become an empty list here, never a null property.
			MMASTERMANAGEMENT = new List<M_MASTER_MANAGEMENT>();
			if(message.MMASTERMANAGEMENT != null)
			{
				MMASTERMANAGEMENT.AddRange(message.MMASTERMANAGEMENT);
			}
			this.RESULT = message.RESULT;
		}
		
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
		
		/// <summary>
		/// Reads M_MASTER_MANAGEMENT rows from LocalDataController, not the MMASTERMANAGEMENT list
		/// filled by success; this method does not write to that store.
		/// </summary>
		public List<M_MASTER_MANAGEMENT> GetData()
		{
			return LocalDataController.GetData<M_MASTER_MANAGEMENT>();
		}
	
		public void DropTable()
		{
			
		}
		
		public bool CheckVersion()
		{
			return false;
		}	
	}
}
