/*
 * Redeems a serial code for a campaign reward for the current user and saves the returned user
 * status locally. The constructor sends user ID, UUID, transaction ID and the serial code in that
 * order, after registering handlers and writing a history row. LREWARD, ISSUCCESS and MESSAGE are
 * only kept on the properties for callers to read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	public class ReceiveCampaignRewardAPIController:ApiController< ReceiveCampaignRewardAPIResponse >
	{
		public ReceiveCampaignRewardAPIController (string sERIALCODE):this(null, sERIALCODE)
		{
			
		}
		
		public ReceiveCampaignRewardAPIController (string transactionid , string sERIALCODE)
		{
			try {
				// イベント登録
				OnSuccess += new SuccessDele (success);
				OnErrorEvent += new ErrorDele (error);

				// APIメソッド指定
				ApiMethod = new ApiDelegate (ReceiveCampaignRewardAPI);
				
				// ●TRANSACTIONID作成（同じだった時はサーバでエラーになる）
				TRANSACTIONID = transactionid;
				if (string.IsNullOrEmpty (transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID);
				}
					
				// ●引数設定
				ApiParamaters = new object[] {
					WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID,
					TRANSACTIONID,
					sERIALCODE
				};
				
				// ●履歴
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION{
					TRANSACTIONID=TRANSACTIONID,
				API="ReceiveCampaignRewardAPI",
					DODATE = CreateDate()
				});
				
			} catch (Exception e) {
				 
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
				
			}
		}

		public bool ISSUCCESS { get; set; }
		public string MESSAGE { get; set; }
		public U_STATUS USTATUS { get; set; }
		public List<L_REWARD> LREWARD { get; set; }
		public RESULT RESULT { get; set; }
		/// <summary>
		/// USTATUS is saved whenever it is present, without checking ISSUCCESS. A reply that
		/// reports failure but still carries a status therefore updates local data too.
		/// </summary>
		protected override void success (ReceiveCampaignRewardAPIResponse message)
		{
			// スーパーの処理
			base.success (message);
			
			// ●レスポンスをフィールドに展開
			ISSUCCESS = message.ISSUCCESS;
			MESSAGE = message.MESSAGE;
			USTATUS = message.USTATUS;
			// The new list is empty when the response carries no rewards.
			LREWARD = new List<L_REWARD>();
			if(message.LREWARD != null)LREWARD.AddRange(message.LREWARD);
			RESULT = message.RESULT;
			
			// 成功時
			// ●ユーザーステータスの保存
			if(USTATUS != null){
				UserModel userModel = new UserModel();
				userModel.SetLocalUserStatus(USTATUS);
			}
			
		}
		
		protected override void error (string errorType , string message, string targetScene)
		{
			// スーパーの処理
			base.error (errorType , message ,targetScene);
		}
	}
}
