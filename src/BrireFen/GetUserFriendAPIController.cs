/*
 * Fetches the user's friend list together with the user status and pushes both into local storage.
 * The constructor follows the shared pattern of handlers, request method, transaction ID,
 * parameters from the shared user status and a local transaction record. On success the friend
 * list is saved and the friend icon refreshed only when the reply contains a list, and a non-null
 * status is stored through UserModel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserFriendAPI APIクラス
		/// </summary>
		public class GetUserFriendAPIController : ApiController<GetUserFriendAPIResponse>
		{
			/// <summary>
			/// 友達リスト
			/// </summary>
			public List<L_FRIEND> LFRIEND { get; set; }
			public RESULT RESULT { get; set; }
			/// <summary>
			/// ユーザー情報
			/// </summary>
			public U_STATUS USTATUS { get; set; }
			
			/// <summary>
			/// GetUserFriendAPI APIのコンストラクタ
			/// </summary>
			public GetUserFriendAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserFriendAPI APIのコンストラクタ
			/// </summary>
			public GetUserFriendAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserFriendAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						this.TRANSACTIONID = CreateTransactionID( WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID );		
					}
					
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						TRANSACTIONID
					};
					
					LocalDataController.SetData<APITRANSACTION> (
						new APITRANSACTION() {
						TRANSACTIONID = this.TRANSACTIONID,
						API = "GetUserFriendAPI",
						DODATE = CreateDate()
					}
					);
				}
				catch (Exception e) {
					// Setup failures here go to Unity's Debug.Log instead of Log4u.
					Debug.Log("Exception:::::Exception");
					Debug.Log(e.ToString());
				}
			}
			
			/// <summary>
			/// 正常終了時に呼ばれるハンドラを設定。
			/// </summary>
			protected override void success(GetUserFriendAPIResponse message)
			{
				base.success(message);
				this.USTATUS = message.USTATUS;
				this.LFRIEND = new List<L_FRIEND>();
				// A reply with no friend list leaves LFRIEND empty and skips the save and the icon
				// refresh entirely.
				if ( message.LFRIEND != null ) {
					this.LFRIEND.AddRange(message.LFRIEND);
					LocalDataController.SetData<L_FRIEND>(this.LFRIEND);
					// The refresh is skipped when no GeneralUIRootController instance exists, so
					// success also works without that UI.
					if (GeneralUIRootController.Instance != null) {
						GeneralUIRootController.Instance.RefreshDisplayFriendIcon();
					}
				}
				this.RESULT = message.RESULT;
				
				// The status is saved only when the reply carried one; a null status leaves local
				// user data untouched.
				if (USTATUS != null) {
					UserModel um = new UserModel();
					um.SetLocalUserStatus(USTATUS);
				}
			}
			
			/// <summary>
			/// エラー終了時に呼ばれるハンドラを設定。
			/// </summary>
			protected override void error(string errorType, string message, string targetScene)
			{
				base.error(errorType,message,targetScene);
			}
		}
	}
}
