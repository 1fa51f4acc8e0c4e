/*
 * Fetches the user's avatar material list and holds it on the controller. The constructor
 * registers handlers, selects the request method, settles a transaction ID, builds parameters from
 * the shared user status and writes a transaction record locally. Success copies the user ID, list
 * and result without saving anything locally; error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserAvatarMaterialAPI APIクラス
		/// </summary>
		public class GetUserAvatarMaterialAPIController : ApiController<GetUserAvatarMaterialAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// ユーザーアバターマテリアルリスト
			/// </summary>
			public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
			/// <summary>
			/// Stays null until a reply has been handled, since only success assigns it.
			/// </summary>
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetUserAvatarMaterialAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarMaterialAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserAvatarMaterialAPI APIのコンストラクタ
			/// </summary>
			public GetUserAvatarMaterialAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserAvatarMaterialAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						// Built from the same user ID and UUID that fill ApiParamaters below.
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
						API = "GetUserAvatarMaterialAPI",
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
			protected override void success(GetUserAvatarMaterialAPIResponse message)
			{
				base.success(message);
				this.USERID = message.USERID;
				this.LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
				// With no materials in the reply, LUSERAVATARMATERIAL becomes an empty list.
				if ( message.LUSERAVATARMATERIAL != null ) this.LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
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
