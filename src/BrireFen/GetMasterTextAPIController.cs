/*
 * Fetches the text master list, keeps it on the controller and writes it into local storage. The
 * constructor follows the common pattern: handlers registered, request method chosen, transaction
 * ID settled, parameters built from the shared user status and a transaction record stored. Unlike
 * the other master fetches, success also saves the received texts locally through
 * LocalDataController, and this reply carries no user ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetMasterTextAPI APIクラス
		/// </summary>
		public class GetMasterTextAPIController : ApiController<GetMasterTextAPIResponse>
		{
			/// <summary>
			/// テキストマスタ
			/// </summary>
			public List<M_TEXT> MTEXT { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetMasterTextAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTextAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetMasterTextAPI APIのコンストラクタ
			/// </summary>
			public GetMasterTextAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetMasterTextAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						this.TRANSACTIONID = CreateTransactionID( WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID );		
					}
					
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						TRANSACTIONID
					};
					
					// The record is written at construction time, so it exists even when the
					// request is never sent or ends in error.
					LocalDataController.SetData<APITRANSACTION> (
						new APITRANSACTION() {
						TRANSACTIONID = this.TRANSACTIONID,
						API = "GetMasterTextAPI",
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
			protected override void success(GetMasterTextAPIResponse message)
			{
				base.success(message);
				this.MTEXT = new List<M_TEXT>();
				if ( message.MTEXT != null ) this.MTEXT.AddRange(message.MTEXT);
				this.RESULT = message.RESULT;
				
				if (MTEXT != null) {
					// What is stored is the copy built above, not the reply's own list; a reply
					// without texts passes an empty list here.
					LocalDataController.SetData<M_TEXT>(MTEXT);
					Log4u.Log("M_TEXT をローカルDBに保存");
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
