/*
 * Fetches the tutorial navigation list for the current user and holds it on the controller. The
 * constructor registers handlers, chooses the request method, settles the transaction ID, builds
 * parameters from the shared user status and records the transaction locally. Success copies the
 * user ID, list and result; nothing from the reply is written to local storage here, and error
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
		/// GetMasterTutorialNaviListAPI APIクラス
		/// </summary>
		public class GetMasterTutorialNaviListAPIController : ApiController<GetMasterTutorialNaviListAPIResponse>
		{
			/// <summary>
			/// ユーザーID
			/// </summary>
			public int USERID { get; set; }
			/// <summary>
			/// 会話マスタ
			/// </summary>
			public List<M_TUTORIAL_NAVI_LIST> MTUTORIALNAVILIST { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetMasterTutorialNaviListAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTutorialNaviListAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetMasterTutorialNaviListAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTutorialNaviListAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					// Selects the request this controller sends; its outcome reaches the success
					// and error handlers subscribed just above.
					this.ApiMethod = GetMasterTutorialNaviListAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						// Uses the same user ID and UUID that go into ApiParamaters below, so the
						// generated ID and the parameters describe one user.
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
						API = "GetMasterTutorialNaviListAPI",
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
			protected override void success(GetMasterTutorialNaviListAPIResponse message)
			{
				base.success(message);
				this.USERID = message.USERID;
				this.MTUTORIALNAVILIST = new List<M_TUTORIAL_NAVI_LIST>();
				// A missing list in the reply yields an empty MTUTORIALNAVILIST, never null.
				if ( message.MTUTORIALNAVILIST != null ) this.MTUTORIALNAVILIST.AddRange(message.MTUTORIALNAVILIST);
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
