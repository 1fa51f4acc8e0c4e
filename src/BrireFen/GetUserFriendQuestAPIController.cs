/*
 * Fetches the friend list for quests and replaces part of the locally stored friends with it. The
 * constructor follows the shared pattern of handlers, request method, transaction ID, parameters
 * from the shared user status and a local transaction record. On success, when the reply has a
 * list, local friend rows matching a set of STATE_ID values are deleted first, then the new list
 * is saved and the friend icon refreshed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetUserFriendQuestAPI APIクラス
		/// </summary>
		public class GetUserFriendQuestAPIController : ApiController<GetUserFriendQuestAPIResponse>
		{
			/// <summary>
			/// フレンド情報
			/// </summary>
			public List<L_FRIEND> LFRIEND { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetUserFriendQuestAPI APIのコンストラクタ
			/// </summary>
			public GetUserFriendQuestAPIController() : this(null)
			{
			}
			
			/// <summary>
			/// GetUserFriendQuestAPI APIのコンストラクタ
			/// </summary>
			public GetUserFriendQuestAPIController(string transactionid)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetUserFriendQuestAPI; 
					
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
						API = "GetUserFriendQuestAPI",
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
			protected override void success(GetUserFriendQuestAPIResponse message)
			{
				base.success(message);
				this.LFRIEND = new List<L_FRIEND>();
				// With no list in the reply, no local rows are deleted and nothing is saved;
				// LFRIEND stays empty.
				if ( message.LFRIEND != null ) {
					//友達を拒否したリストを再取得したとき一回削除する
					SqlCondition sql = new SqlCondition();
					// One condition is built from five STATE_ID values, added one Where call at a
					// time.
					sql.Where("STATE_ID", FriendStateID.Cancel);
					sql.Where("STATE_ID", FriendStateID.NG);
					sql.Where("STATE_ID", FriendStateID.Refuse);
					sql.Where("STATE_ID", FriendStateID.Refused);
					sql.Where("STATE_ID", FriendStateID.Others); //状態不明
					// The delete runs before the save below, so the freshly received rows are
					// stored after it and are not removed by it.
					LocalDataController.DeleteData<L_FRIEND>(sql);
					
					this.LFRIEND.AddRange(message.LFRIEND);
					LocalDataController.SetData<L_FRIEND>(this.LFRIEND);
					// Skipped when no GeneralUIRootController instance exists.
					if (GeneralUIRootController.Instance != null) {
						GeneralUIRootController.Instance.RefreshDisplayFriendIcon();
					}
				}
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
