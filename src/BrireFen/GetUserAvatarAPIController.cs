/*
 * Fetches the user's avatar list and keeps it both on the controller and in local master data. The
 * constructor follows the shared pattern of handler registration, request method selection,
 * transaction ID setup, parameter building from the shared user status and a local transaction
 * record. Success copies the user ID, list and result, then passes the list to LocalMasterData;
 * error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserAvatarAPI APIクラス
		/// </summary>
		public class GetUserAvatarAPIController : ApiController<GetUserAvatarAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// ユーザーアバターリスト
			/// </summary>
			public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetUserAvatarAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserAvatarAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserAvatarAPI; 
					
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
						API = "GetUserAvatarAPI",
						DODATE = CreateDate()
					}
					);
				}
				catch (Exception e) {
					Log4u.Log("Exception:::::Exception");
					Log4u.Log(e.ToString());
				}
			}
			
			/// <summary>
			/// 正常終了時に呼ばれるハンドラを設定。
			/// </summary>
			protected override void success(GetUserAvatarAPIResponse message)
			{
				base.success(message);
				// Taken from the reply, not from the shared user status that was used to build the
				// request.
				this.USERID = message.USERID;
				this.LUSERAVATAR = new List<L_USER_AVATAR>();
				if ( message.LUSERAVATAR != null ) this.LUSERAVATAR.AddRange(message.LUSERAVATAR);
				this.RESULT = message.RESULT;
				
				// Runs after the list is rebuilt, so it always receives a non-null list, empty
				// when the reply had none.
				LocalMasterData<L_USER_AVATAR>.CreateMasterData ( LUSERAVATAR );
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
