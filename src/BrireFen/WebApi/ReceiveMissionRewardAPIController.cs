/*
 * Claims the reward for one mission. When the server reports success, it passes the returned user
 * status and mission ID to MissionModel, which records the claim locally. The constructor sends
 * user ID, UUID, transaction ID and the mission ID, after registering handlers and writing an
 * APITRANSACTION row. The book, card, avatar item, avatar book and material lists are copied into
 * non-null properties but are not stored here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	public class ReceiveMissionRewardAPIController:ApiController< ReceiveMissionRewardAPIResponse >
	{
		public ReceiveMissionRewardAPIController (int mISSIONID):this(null, mISSIONID)
		{
			
		}
		
		/// <summary>
		/// A null or empty transactionid is replaced by one generated from the current user's ID
		/// and UUID. Exceptions during setup are logged and not rethrown.
		/// </summary>
		public ReceiveMissionRewardAPIController (string transactionid , int mISSIONID)
		{
			try {
				// イベント登録
				OnSuccess += new SuccessDele (success);
				OnErrorEvent += new ErrorDele (error);

				// APIメソッド指定
				ApiMethod = new ApiDelegate (ReceiveMissionRewardAPI);
				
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
					mISSIONID
				};
				
				// ●履歴
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION{
					TRANSACTIONID=TRANSACTIONID,
				API="ReceiveMissionRewardAPI",
					DODATE = CreateDate()
				});
				
			} catch (Exception e) {
				 
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
				
			}
		}

		public bool ISSUCCESS { get; set; }
		public int STATUS { get; set; }
		/// <summary>
		/// Filled from the response, not from the constructor argument, and this is the value
		/// passed to the local claim.
		/// </summary>
		public int MISSIONID { get; set; }
		public U_STATUS USTATUS { get; set; }
		public List<L_BOOK> LBOOK { get; set; }
		public List<L_CARD> LCARD { get; set; }
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
		public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
		public RESULT RESULT { get; set; }
		protected override void success (ReceiveMissionRewardAPIResponse message)
		{
			// スーパーの処理
			base.success (message);
			
			// ●レスポンスをフィールドに展開
			ISSUCCESS = message.ISSUCCESS;
			STATUS = message.STATUS;
			MISSIONID = message.MISSIONID;
			USTATUS = message.USTATUS;
			LBOOK = new List<L_BOOK>();
			if(message.LBOOK != null)LBOOK.AddRange(message.LBOOK);
			LCARD = new List<L_CARD>();
			if(message.LCARD != null)LCARD.AddRange(message.LCARD);
			LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
			if(message.LUSERAVATARITEM != null)LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
			LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
			if(message.LUSERAVATARBOOK != null)LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
			LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
			if(message.LUSERAVATARMATERIAL != null)LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
			RESULT = message.RESULT;
			
			// ローカルDBにミッション報酬獲得済みを通知
			if (ISSUCCESS) {
				// Only ISSUCCESS controls this step; STATUS is copied but not checked. USTATUS is
				// passed on exactly as received, including null.
				MissionModel missionModel = new MissionModel();
				missionModel.ReceiveLocalMissionReward (USTATUS, MISSIONID);
			}
			
		}
		
		protected override void error (string errorType , string message, string targetScene)
		{
			// スーパーの処理
			base.error (errorType , message ,targetScene);
		}
	}
}
