/*
 * Fetches the Target master list for the current user and holds the reply on the controller. The
 * constructor wires the success and error handlers, picks the request method, settles a
 * transaction ID, builds the request parameters from the shared user status in
 * WebApiController.Instance.uSTATUS, and stores a transaction record locally before any reply
 * exists. When the reply arrives, success copies the user ID, the list and the result onto the
 * controller, while error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetMasterTargetAPI APIクラス
		/// </summary>
		public class GetMasterTargetAPIController : ApiController<GetMasterTargetAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// Targetマスタ
			/// </summary>
			public List<M_TARGET> MTARGET { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetMasterTargetAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTargetAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetMasterTargetAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTargetAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetMasterTargetAPI; 
					
					this.TRANSACTIONID = transactionid;
					// A null or empty ID is replaced by one built from the current user ID and
					// UUID; a non-empty ID passed in is reused unchanged.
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
						API = "GetMasterTargetAPI",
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
			protected override void success(GetMasterTargetAPIResponse message)
			{
				base.success(message);
				this.USERID = message.USERID;
				this.MTARGET = new List<M_TARGET>();
				// A reply whose MTARGET is null still leaves MTARGET as an empty list, so callers
				// can iterate it without a null check.
				if ( message.MTARGET != null ) this.MTARGET.AddRange(message.MTARGET);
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
