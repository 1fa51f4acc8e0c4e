/*
 * Sends a quest-preparation request with area, stage, quest, deck, friend and playing values, and
 * loads the quest's temporary data into the local store when the reply arrives. The constructor
 * registers success and error handlers with the base ApiController, selects the remote method,
 * fixes a transaction ID, builds the parameter array and writes an APITRANSACTION history row. The
 * request itself is sent through the base class. On success the event tables are refreshed
 * whatever the status. The temporary quest tables are dropped and refilled only when STATUS is 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
	public class PrepareQuestAPIController:ApiController< PrepareQuestAPIResponse >
	{
		/// <summary>
		/// Passes null as the transaction ID, so the main constructor generates a fresh one.
		/// </summary>
		public PrepareQuestAPIController (int aREAID,int sTAGEID,int qUESTID,int dECKID,int fRIENDID,int iSPLAYING):this(null, aREAID,sTAGEID,qUESTID,dECKID,fRIENDID,iSPLAYING)
		{
			
		}
		
		public PrepareQuestAPIController (string transactionid , int aREAID,int sTAGEID,int qUESTID,int dECKID,int fRIENDID,int iSPLAYING)
		{
			// The setup runs in this order: handlers, method, transaction ID, parameter array,
			// history row. The ID must be set before the array and the history row read it. The
			// parameters go as user ID, UUID, transaction ID, then the six quest values in
			// constructor order.
			try {
				// イベント登録
				OnSuccess += new SuccessDele (success);
				OnErrorEvent += new ErrorDele (error);

				// APIメソッド指定
				ApiMethod = new ApiDelegate (PrepareQuestAPI);
				
				// ●TRANSACTIONID作成（同じだった時はサーバでエラーになる）
				TRANSACTIONID = transactionid;
				// A null or empty ID is replaced by one built from the current user's ID and UUID.
				// A non-empty ID is reused as given, so a caller can send again under the same ID.
				if (string.IsNullOrEmpty (transactionid)) {
					TRANSACTIONID = CreateTransactionID (WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID);
				}
					
				// ●引数設定
				ApiParamaters = new object[] {
					WebApiController.Instance.uSTATUS.USERID,
					WebApiController.Instance.uSTATUS.UUID,
					TRANSACTIONID,
					aREAID,
					sTAGEID,
					qUESTID,
					dECKID,
					fRIENDID,
					iSPLAYING
				};
				
				// ●履歴
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION{
					TRANSACTIONID=TRANSACTIONID,
				API="PrepareQuestAPI",
					DODATE = CreateDate()
				});
				
			} catch (Exception e) {
				 
				// Exceptions raised during setup are only logged and never rethrown, so
				// construction does not fail. Steps completed before the failure keep their
				// values, and later ones stay at their defaults.
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(e.ToString());
				
			}
		}

		/// <summary>
		/// LTEMPSTATUS and LTEMPSTAGE hold single records copied straight from the response, and
		/// either may be null. Once success has run, every list property below is a new non-null
		/// list, which is empty when the response list was absent.
		/// </summary>
		public L_TEMP_STATUS LTEMPSTATUS { get; set; }
		public L_TEMP_STAGE LTEMPSTAGE { get; set; }
		public List<L_TEMP_FRIEND> LTEMPFRIEND { get; set; }
		public List<L_TEMP_DECK> LTEMPDECK { get; set; }
		public List<L_TEMP_AVATAR_SKILL> LTEMPAVATARSKILL { get; set; }
		public List<L_TEMP_BATTLE_SKILL> LTEMPBATTLESKILL { get; set; }
		public List<L_TEMP_SKILL_UPPER> LTEMPSKILLUPPER { get; set; }
		public List<L_TEMP_SKILL> LTEMPSKILL { get; set; }
		public List<L_TEMP_ENEMY> LTEMPENEMY { get; set; }
		public List<L_TEMP_ENEMY_DETAIL> LTEMPENEMYDETAIL { get; set; }
		public List<L_TEMP_ENEMY_DROP> LTEMPENEMYDROP { get; set; }
		public List<L_TEMP_COIN> LTEMPCOIN { get; set; }
		public List<L_TEMP_TREASURE> LTEMPTREASURE { get; set; }
		public List<L_TEMP_NOTE> LTEMPNOTE { get; set; }
		public List<L_TEMP_BONUS_CHARACTER> LTEMPBONUSCHARACTER { get; set; }
		public List<L_TEMP_BONUS_SYMBOL> LTEMPBONUSSYMBOL { get; set; }
		public List<L_TEMP_BONUS_VOLUME> LTEMPBONUSVOLUME { get; set; }
		/// <summary>
		/// MEVENT and MEVENTQUEST replace their local tables wholesale. UEVENT and UEVENTDETAIL are
		/// written on top of existing rows.
		/// </summary>
		public List<M_EVENT> MEVENT { get; set; }
		public List<M_EVENT_QUEST> MEVENTQUEST { get; set; }
		public List<U_EVENT> UEVENT { get; set; }
		public List<U_EVENT_DETAIL> UEVENTDETAIL { get; set; }
		public int STATUS { get; set; }
		public RESULT RESULT { get; set; }
		/// <summary>
		/// Calls the base handler first, then copies the response, then saves event data
		/// unconditionally. Temporary quest data is written only for STATUS 0.
		/// </summary>
		protected override void success (PrepareQuestAPIResponse message)
		{
			// スーパーの処理
			base.success (message);
			
			// ●レスポンスをフィールドに展開
			LTEMPSTATUS = message.LTEMPSTATUS;
			LTEMPSTAGE = message.LTEMPSTAGE;
			// Each list is copied into a new List, so later changes to the response's lists do not
			// reach these properties, and a null response list becomes an empty one.
			LTEMPFRIEND = new List<L_TEMP_FRIEND>();
			if(message.LTEMPFRIEND != null)LTEMPFRIEND.AddRange(message.LTEMPFRIEND);
			LTEMPDECK = new List<L_TEMP_DECK>();
			if(message.LTEMPDECK != null)LTEMPDECK.AddRange(message.LTEMPDECK);
			LTEMPAVATARSKILL = new List<L_TEMP_AVATAR_SKILL>();
			if(message.LTEMPAVATARSKILL != null)LTEMPAVATARSKILL.AddRange(message.LTEMPAVATARSKILL);
			LTEMPBATTLESKILL = new List<L_TEMP_BATTLE_SKILL>();
			if(message.LTEMPBATTLESKILL != null)LTEMPBATTLESKILL.AddRange(message.LTEMPBATTLESKILL);
			LTEMPSKILLUPPER = new List<L_TEMP_SKILL_UPPER>();
			if(message.LTEMPSKILLUPPER != null)LTEMPSKILLUPPER.AddRange(message.LTEMPSKILLUPPER);
			LTEMPSKILL = new List<L_TEMP_SKILL>();
			if(message.LTEMPSKILL != null)LTEMPSKILL.AddRange(message.LTEMPSKILL);
			LTEMPENEMY = new List<L_TEMP_ENEMY>();
			if(message.LTEMPENEMY != null)LTEMPENEMY.AddRange(message.LTEMPENEMY);
			LTEMPENEMYDETAIL = new List<L_TEMP_ENEMY_DETAIL>();
			if(message.LTEMPENEMYDETAIL != null)LTEMPENEMYDETAIL.AddRange(message.LTEMPENEMYDETAIL);
			LTEMPENEMYDROP = new List<L_TEMP_ENEMY_DROP>();
			if(message.LTEMPENEMYDROP != null)LTEMPENEMYDROP.AddRange(message.LTEMPENEMYDROP);
			LTEMPCOIN = new List<L_TEMP_COIN>();
			if(message.LTEMPCOIN != null)LTEMPCOIN.AddRange(message.LTEMPCOIN);
			LTEMPTREASURE = new List<L_TEMP_TREASURE>();
			if(message.LTEMPTREASURE != null)LTEMPTREASURE.AddRange(message.LTEMPTREASURE);
			LTEMPNOTE = new List<L_TEMP_NOTE>();
			if(message.LTEMPNOTE != null)LTEMPNOTE.AddRange(message.LTEMPNOTE);
			LTEMPBONUSCHARACTER = new List<L_TEMP_BONUS_CHARACTER>();
			if(message.LTEMPBONUSCHARACTER != null)LTEMPBONUSCHARACTER.AddRange(message.LTEMPBONUSCHARACTER);
			LTEMPBONUSSYMBOL = new List<L_TEMP_BONUS_SYMBOL>();
			if(message.LTEMPBONUSSYMBOL != null)LTEMPBONUSSYMBOL.AddRange(message.LTEMPBONUSSYMBOL);
			LTEMPBONUSVOLUME = new List<L_TEMP_BONUS_VOLUME>();
			if(message.LTEMPBONUSVOLUME != null)LTEMPBONUSVOLUME.AddRange(message.LTEMPBONUSVOLUME);
			MEVENT = new List<M_EVENT>();
			if(message.MEVENT != null)MEVENT.AddRange(message.MEVENT);
			MEVENTQUEST = new List<M_EVENT_QUEST>();
			if(message.MEVENTQUEST != null)MEVENTQUEST.AddRange(message.MEVENTQUEST);
			UEVENT = new List<U_EVENT>();
			if(message.UEVENT != null)UEVENT.AddRange(message.UEVENT);
			UEVENTDETAIL = new List<U_EVENT_DETAIL>();
			if(message.UEVENTDETAIL != null)UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
			STATUS = message.STATUS;
			RESULT = message.RESULT;
			
			// ●イベント保存
			LocalDataController.DeleteData<M_EVENT>();
			// The delete runs even when the new list is empty, so an empty MEVENT reply leaves the
			// local M_EVENT table empty.
			if(MEVENT != null && MEVENT.Count > 0)LocalDataController.SetData<M_EVENT>(MEVENT);
			LocalDataController.DeleteData<M_EVENT_QUEST>();
			if(MEVENTQUEST != null && MEVENTQUEST.Count > 0)LocalDataController.SetData<M_EVENT_QUEST>(MEVENTQUEST);
			
			// No delete precedes these writes, so existing U_EVENT and U_EVENT_DETAIL rows that
			// are missing from the reply remain. An empty reply leaves the table untouched.
			if(UEVENT != null && UEVENT.Count > 0)LocalDataController.SetData<U_EVENT>(UEVENT);
			if(UEVENTDETAIL != null && UEVENTDETAIL.Count > 0)LocalDataController.SetData<U_EVENT_DETAIL>(UEVENTDETAIL);

			// 成功時
			if (STATUS == 0) {

				// ●テンポラリテーブルのクリア
				QuestModel qeustModel = new QuestModel ();
				// Dropping first makes the inserts below a full replacement instead of a merge
				// with the previous quest's temporary rows.
				qeustModel.DropTempTable ();
				qeustModel = null;
				
				// ●テンポラリテーブルにレコードを挿入
				LocalDataController.SetData<L_TEMP_STATUS> (LTEMPSTATUS);
				// The single records are passed as they are. The list tables are written even when
				// their lists are empty.
				LocalDataController.SetData<L_TEMP_STAGE> (LTEMPSTAGE);
				LocalDataController.SetData<L_TEMP_FRIEND> (LTEMPFRIEND);
				LocalDataController.SetData<L_TEMP_DECK> (LTEMPDECK);
				LocalDataController.SetData<L_TEMP_AVATAR_SKILL> (LTEMPAVATARSKILL);
				LocalDataController.SetData<L_TEMP_BATTLE_SKILL> (LTEMPBATTLESKILL);
				LocalDataController.SetData<L_TEMP_SKILL_UPPER> (LTEMPSKILLUPPER);
				LocalDataController.SetData<L_TEMP_SKILL> (LTEMPSKILL);
				LocalDataController.SetData<L_TEMP_ENEMY> (LTEMPENEMY);
				LocalDataController.SetData<L_TEMP_ENEMY_DETAIL> (LTEMPENEMYDETAIL);
				LocalDataController.SetData<L_TEMP_ENEMY_DROP> (LTEMPENEMYDROP);
				LocalDataController.SetData<L_TEMP_COIN> (LTEMPCOIN);
				LocalDataController.SetData<L_TEMP_TREASURE> (LTEMPTREASURE);
				LocalDataController.SetData<L_TEMP_NOTE> (LTEMPNOTE);
				LocalDataController.SetData<L_TEMP_BONUS_CHARACTER> (LTEMPBONUSCHARACTER);
				LocalDataController.SetData<L_TEMP_BONUS_SYMBOL> (LTEMPBONUSSYMBOL);
				LocalDataController.SetData<L_TEMP_BONUS_VOLUME> (LTEMPBONUSVOLUME);
			}
		}
		
		/// <summary>
		/// Adds nothing to the base error handling.
		/// </summary>
		protected override void error (string errorType , string message, string targetScene)
		{
			// スーパーの処理
			base.error (errorType , message ,targetScene);
		}
	}
}
