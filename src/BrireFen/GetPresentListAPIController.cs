/*
 * Fetches the user's present list, keeps it on the controller and hands it to PresentModel to
 * refresh the local copy. The constructor registers handlers, selects the request method, settles
 * a transaction ID, builds parameters from the shared user status and stores a transaction record.
 * Success copies the list and result before the refresh; error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetPresentListAPI APIクラス
		/// </summary>
		public class GetPresentListAPIController : ApiController<GetPresentListAPIResponse>
		{
			/// <summary>
			/// プレゼントリスト
			/// </summary>
			public List<L_PRESENT> LPRESENT { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetPresentListAPI APIのコンストラクタ
			/// </summary>
			public GetPresentListAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetPresentListAPI APIのコンストラクタ
			/// </summary>
			public GetPresentListAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetPresentListAPI; 
					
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
						API = "GetPresentListAPI",
						DODATE = CreateDate()
					}
					);
				}
				catch (Exception e) {
					// Any exception during setup is only logged, so the object is still created,
					// but fields set after the failing step, such as ApiParamaters, keep their
					// defaults.
					Log4u.Log("Exception:::::Exception");
					Log4u.Log(e.ToString());
				}
			}
			
			/// <summary>
			/// 正常終了時に呼ばれるハンドラを設定。
			/// </summary>
			protected override void success(GetPresentListAPIResponse message)
			{
				base.success(message);
				this.LPRESENT = new List<L_PRESENT>();
				if ( message.LPRESENT != null ) this.LPRESENT.AddRange(message.LPRESENT);
				this.RESULT = message.RESULT;
				PresentModel presentModel = new PresentModel();
				// Receives the copied list; a reply without presents gives it an empty list, not
				// null.
				presentModel.RefreshLocalPresent(LPRESENT);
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
