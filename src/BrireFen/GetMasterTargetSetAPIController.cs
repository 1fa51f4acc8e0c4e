/*
 * Fetches the TargetSet master list for the current user and keeps the reply on the controller.
 * Construction registers the success and error handlers, selects the request method, fixes a
 * transaction ID, fills the parameter array from the shared user status and writes an
 * APITRANSACTION record locally. On success the user ID, list and result are copied; on error the
 * call is just passed on to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetMasterTargetSetAPI APIクラス
		/// </summary>
		public class GetMasterTargetSetAPIController : ApiController<GetMasterTargetSetAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// TargetSetマスタ
			/// </summary>
			public List<M_TARGET_SET> MTARGETSET { get; set; }
			/// <summary>
			/// Holds the result block of the reply; it stays null until success runs, since only
			/// success assigns it.
			/// </summary>
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetMasterTargetSetAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTargetSetAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetMasterTargetSetAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTargetSetAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetMasterTargetSetAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						this.TRANSACTIONID = CreateTransactionID( WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID );		
					}
					
					// Built after the transaction ID is settled, so the array carries the
					// generated ID rather than the null one passed in.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						TRANSACTIONID
					};
					
					LocalDataController.SetData<APITRANSACTION> (
						new APITRANSACTION() {
						TRANSACTIONID = this.TRANSACTIONID,
						API = "GetMasterTargetSetAPI",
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
			protected override void success(GetMasterTargetSetAPIResponse message)
			{
				base.success(message);
				this.USERID = message.USERID;
				this.MTARGETSET = new List<M_TARGET_SET>();
				// With no list in the reply, MTARGETSET becomes an empty list instead of null.
				if ( message.MTARGETSET != null ) this.MTARGETSET.AddRange(message.MTARGETSET);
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
