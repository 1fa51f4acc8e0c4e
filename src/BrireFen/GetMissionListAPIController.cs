/*
 * Fetches the user's mission list and reward information and saves both locally. Unlike the
 * parameterless controllers, the caller supplies a last mission ID and a last update date, which
 * are appended to the common user ID, UUID and transaction ID parameters. On success both lists
 * are copied into fresh non-null lists, the result is kept, and a new MissionModel stores missions
 * and rewards; error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
	namespace WebApi
	{
		/// <summary>
		/// GetMissionListAPI APIクラス
		/// </summary>
		public class GetMissionListAPIController : ApiController<GetMissionListAPIResponse>
		{
			/// <summary>
			/// ユーザミッションリスト
			/// </summary>
			public List<L_MISSION> LMISSION { get; set; }
			/// <summary>
			/// 報酬情報
			/// </summary>
			public List<L_REWARD> LREWARD { get; set; }
			public RESULT RESULT { get; set; }
			
			/// <summary>
			/// GetMissionListAPI APIのコンストラクタ
			/// </summary>
			public GetMissionListAPIController(int lASTMISSIONID, string lASTUPDATEDATE) : this(null, lASTMISSIONID, lASTUPDATEDATE)
			{
			}
			
			/// <summary>
			/// GetMissionListAPI APIのコンストラクタ
			/// </summary>
			public GetMissionListAPIController(string transactionid, int lASTMISSIONID, string lASTUPDATEDATE)
			{
				try {
					//正常終了時に呼ばれるハンドラ
					this.OnSuccess += new SuccessDele( success );
					//エラー終了時に呼ばれるハンドラ
					this.OnErrorEvent += new ErrorDele( error );
					this.ApiMethod = GetMissionListAPI; 
					
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty (transactionid)) {
						this.TRANSACTIONID = CreateTransactionID( WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID );		
					}
					
					// The two caller values become the fourth and fifth entries, after the three
					// common ones, and are passed through without any check.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						TRANSACTIONID,
						lASTMISSIONID,
						lASTUPDATEDATE 
					};
					
					LocalDataController.SetData<APITRANSACTION> (
						new APITRANSACTION() {
						TRANSACTIONID = this.TRANSACTIONID,
						API = "GetMissionListAPI",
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
			protected override void success(GetMissionListAPIResponse message)
			{
				base.success(message);
				this.LMISSION = new List<L_MISSION>();
				if ( message.LMISSION != null ) this.LMISSION.AddRange(message.LMISSION);
				this.LREWARD = new List<L_REWARD>();
				if ( message.LREWARD != null ) this.LREWARD.AddRange(message.LREWARD);
				this.RESULT = message.RESULT;
				
				//ここでローカルにセーブする
				MissionModel missionModel = new MissionModel();
				// Both lists were made non-null above, so a reply with no rewards still hands
				// SetLocalMissionReward an empty list rather than null.
				missionModel.SetLocalMission(LMISSION);
				missionModel.SetLocalMissionReward(LREWARD);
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
