/*
 * Fetches the user's avatar book list and holds it on the controller. The constructor wires the
 * success and error handlers, picks the request method, settles the transaction ID, builds
 * parameters from the shared user status and stores a transaction record locally. Success copies
 * the user ID, list and result, and nothing from this reply is written to local storage; error
 * only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserAvatarBookAPI APIクラス
		/// </summary>
		public class GetUserAvatarBookAPIController : ApiController<GetUserAvatarBookAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// ユーザーアバターリスト
			/// </summary>
			public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetUserAvatarBookAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarBookAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserAvatarBookAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarBookAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserAvatarBookAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						// Only reached when no usable ID was passed; the parameterless constructor
						// always lands here because it forwards null.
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
						API = "GetUserAvatarBookAPI",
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
			protected override void success(GetUserAvatarBookAPIResponse message)
			{
				base.success(message);
				this.USERID = message.USERID;
				this.LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
				// A null list in the reply leaves LUSERAVATARBOOK as an empty list.
				if ( message.LUSERAVATARBOOK != null ) this.LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
				this.RESULT = message.RESULT;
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
