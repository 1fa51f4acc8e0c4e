/*
 * Asks the server to raise an avatar item to a given rank. When the error code is zero, it mirrors
 * the returned user status and the avatar, item, material, book and deck status rows into the
 * local store. The constructor follows the shared setup order and sends user ID, UUID, transaction
 * ID, item ID and rank, logging any exception through Unity's Debug.Log. The reply is copied into
 * new lists first, so every list is non-null when its Count is checked during saving.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	public class RankUpAvatarItemAPIController:ApiController< RankUpAvatarItemAPIResponse >
	{
		public RankUpAvatarItemAPIController (int uAVATARITEMID , int rANK):this(null, uAVATARITEMID, rANK)
		{
			
		}
		
		public RankUpAvatarItemAPIController (string transactionid , int uAVATARITEMID , int rANK)
		{
			try {
				// イベント登録
				OnSuccess += new SuccessDele (success);
				OnErrorEvent += new ErrorDele (error);

				// APIメソッド指定
				ApiMethod = new ApiDelegate (RankUpAvatarItemAPI);
				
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
					uAVATARITEMID,
					rANK
				};
				
				// ●履歴
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION{
					TRANSACTIONID=TRANSACTIONID,
				API="RankUpAvatarItemAPI",
					DODATE = CreateDate()
				});
				
			} catch (Exception e) {
				 
				Debug.Log("Exception:::::Exception");
				Debug.Log(e.ToString());
				
			}
		}

		/// <summary>
		/// An ERRCODE of 0 is the only case that leads to local writes. For other codes the reply
		/// values are still copied into the properties.
		/// </summary>
		public int USERID { get; set; }
		public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
		public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
		public List<U_DECK_STATUS> UDECKSTATUS { get; set; }
		public U_STATUS USTATUS { get; set; }
		public int ERRCODE { get; set; }
		public RESULT RESULT { get; set; }
		protected override void success (RankUpAvatarItemAPIResponse message)
		{
			// スーパーの処理
			base.success (message);
			
			// ●レスポンスをフィールドに展開
			USERID = message.USERID;
			USTATUS = message.USTATUS;
			ERRCODE = message.ERRCODE;
			LUSERAVATAR = new List<L_USER_AVATAR>();
			if(message.LUSERAVATAR != null)LUSERAVATAR.AddRange(message.LUSERAVATAR);
			LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
			if(message.LUSERAVATARITEM != null)LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
			LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
			if(message.LUSERAVATARMATERIAL != null)LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
			LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
			if(message.LUSERAVATARBOOK != null)LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
			UDECKSTATUS = new List<U_DECK_STATUS>();
			if(message.UDECKSTATUS != null)UDECKSTATUS.AddRange(message.UDECKSTATUS);
			RESULT = message.RESULT;
			
			// 成功時
			if (ERRCODE == 0) {

				// ●ユーザーステータスの保存
				if(USTATUS != null){
					// USTATUS may be absent, and it is saved through UserModel only when present.
					UserModel userModel = new UserModel();
					userModel.SetLocalUserStatus(USTATUS);
				}
				
				// ●ローカルデータベースの更新
				if(LUSERAVATAR.Count > 0)
					LocalDataController.SetData<L_USER_AVATAR>(LUSERAVATAR);
				
				// Items are written first, then any item with ENABLE 0 is deleted by ID, so a
				// reply can disable an item and remove it locally in one pass. For example, reply
				// items 5 (ENABLE 1) and 8 (ENABLE 0) leave 5 stored and 8 deleted.
				if(LUSERAVATARITEM.Count > 0){
					LocalDataController.SetData<L_USER_AVATAR_ITEM>(LUSERAVATARITEM);
					
					// 使用可フラグ = 0 のアイテムを消す
					List<int> delIds = new List<int>();
					foreach(L_USER_AVATAR_ITEM  userAvatarItem in LUSERAVATARITEM ){
						if( userAvatarItem.ENABLE == 0 ){
							delIds.Add( userAvatarItem.ID );
						}
					}
					
					if( delIds.Count > 0 ){
						SqlCondition sql = new SqlCondition();
						// A single delete matches all of the collected IDs.
						sql.Where( "ID" , delIds.ToArray() );
						LocalDataController.DeleteData<L_USER_AVATAR_ITEM>( sql );
					}
				}
				
				// Each table is written only when the reply carries rows for it. An empty list
				// leaves the existing local rows unchanged.
				if(LUSERAVATARMATERIAL.Count > 0)
					LocalDataController.SetData<L_USER_AVATAR_MATERIAL>(LUSERAVATARMATERIAL);

				if(LUSERAVATARBOOK.Count > 0)
					LocalDataController.SetData<L_USER_AVATAR_BOOK>(LUSERAVATARBOOK);
				
				if(UDECKSTATUS.Count > 0)
					LocalDataController.SetData<U_DECK_STATUS>(UDECKSTATUS);
			}
		}
		
		protected override void error (string errorType , string message, string targetScene)
		{
			// スーパーの処理
			base.error (errorType , message ,targetScene);
		}
	}
}
