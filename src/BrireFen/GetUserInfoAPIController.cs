/*
 * Fetches the current user's status from the server, or reads the newest one stored locally. The
 * constructor follows the shared pattern: handlers registered, request method chosen, transaction
 * ID settled, parameters built from the shared user status and a transaction record stored.
 * Success only copies status and result onto the controller without saving them; GetLocalUserInfo
 * fills USTATUS from local storage instead and needs no request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserInfoAPI APIクラス
		/// </summary>
		public class GetUserInfoAPIController : ApiController<GetUserInfoAPIResponse>
		{
			/// <summary>
			/// ユーザー情報
			/// </summary>
			public U_STATUS USTATUS { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetUserInfoAPI APIのコンストラクタ
			/// </summary>
			public GetUserInfoAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserInfoAPI APIのコンストラクタ
			/// </summary>
			public GetUserInfoAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserInfoAPI; 
					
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
						API = "GetUserInfoAPI",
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
			protected override void success(GetUserInfoAPIResponse message)
			{
				base.success(message);
				// Kept only on the controller; nothing here writes it to local storage.
				this.USTATUS = message.USTATUS;
				this.RESULT = message.RESULT;
			}
			
			/// <summary>
			/// エラー終了時に呼ばれるハンドラを設定。
			/// </summary>
			protected override void error(string errorType, string message, string targetScene)
			{
				base.error(errorType,message,targetScene);
			}
			
			/// <summary>
			/// Can be called without sending the request; it only reads local data into USTATUS.
			/// </summary>
			public void GetLocalUserInfo ()
			{
				try {
					Log4u.Log("ユーザ情報取得");
					SqlCondition sql = new SqlCondition();
					// Descending ID with a limit of one selects the single row with the highest
					// ID, for example ID 7 out of rows 3, 5 and 7.
					sql.OrderBy("ID", Order.Desc);
					sql.Limit(1);
					List<U_STATUS> list = LocalDataController.GetData<U_STATUS>(sql);
					// When no row is stored, the list is empty and indexing it throws, so control
					// goes to the catch and USTATUS keeps its previous value.
					USTATUS = list[0];
				}
				catch(Exception e) {
					// Only the message is logged, not the full exception text the constructor
					// logs.
					Log4u.Log(e.Message);
				}
			}
		}
	}
}
