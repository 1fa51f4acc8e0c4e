/*
 * Builds the request for the PrepareEventQuestAPI call and, when the response arrives, copies it
 * into properties and stores it in local data. The constructor hooks success and error to the base
 * class's events, sets ApiMethod and a positional parameter array, then records the transaction
 * locally. On success, every list in the response is copied into a fresh list, the M_EVENT and
 * M_EVENT_QUEST sets are cleared and refilled, U_EVENT rows are added when present, and the
 * seventeen L_TEMP sets are written only when STATUS is 0.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
		/// <summary>
		/// Api controller.
		/// </summary>
		public class PrepareEventQuestAPIController : ApiController<PrepareEventQuestAPIResponse>
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PrepareEventQuestAPIController"/> class with a new transaction id.
			/// </summary>
			/// <param name="eVENTID"></param>
			/// <param name="eVENTQUESTID"></param>
			/// <param name="eVENTQUESTSUBID"></param>
			/// <param name="dECKID"></param>
			/// <param name="fRIENDID"></param>
			/// <param name="iSPLAYING"></param>
			public PrepareEventQuestAPIController (int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING) : this(null, eVENTID, eVENTQUESTID, eVENTQUESTSUBID, dECKID, fRIENDID, iSPLAYING)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PrepareEventQuestAPIController"/> class.
			/// </summary>
			/// <param name="transactionid"></param>
			/// <param name="eVENTID"></param>
			/// <param name="eVENTQUESTID"></param>
			/// <param name="eVENTQUESTSUBID"></param>
			/// <param name="dECKID"></param>
			/// <param name="fRIENDID"></param>
			/// <param name="iSPLAYING"></param>
			public PrepareEventQuestAPIController (string transactionid, int eVENTID, int eVENTQUESTID, int eVENTQUESTSUBID, int dECKID, int fRIENDID, int iSPLAYING)
			{
				// All setup sits in one try, so an exception here, such as a
				// NullReferenceException when WebApiController.Instance or its uSTATUS is null, is
				// logged and swallowed, and the object keeps whatever fields were set before the
				// throw.
				try {
					// Dele
					this.OnSuccess += success;
					// Subscribing both handlers first means a response or error raised by the base
					// class reaches the success and error overrides below.
					this.OnErrorEvent += error;
					// Api
					this.ApiMethod = PrepareEventQuestAPI;
					// The short constructor passes null here, so it always takes the branch below
					// and gets a fresh id from CreateTransactionID; a caller that passes an
					// existing id reuses it.
					this.TRANSACTIONID = transactionid;
					if (string.IsNullOrEmpty(transactionid)) {
						this.TRANSACTIONID = this.CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
					}
					// The array is positional: user id, UUID and transaction id come first, then
					// the event, quest, sub-quest, deck, friend and playing values in constructor
					// order, so adding a parameter means keeping this order.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						this.TRANSACTIONID,
						eVENTID,
					eVENTQUESTID,
					eVENTQUESTSUBID,
					dECKID,
					fRIENDID,
					iSPLAYING
				};
				// Saves an APITRANSACTION row that links this transaction id to the API name and
				// the value from CreateDate.
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "PrepareEventQuestAPI", DODATE = this.CreateDate() });
				} catch (Exception ex) {
					// A fixed marker line is logged before the full exception text; the exception
					// is not rethrown, so construction still returns normally.
					Log4u.Log("Exception:::::Exception");
					Log4u.Log(ex.ToString());
				}
			}
			/// <summary>
			/// All these properties stay null until success runs; afterwards every list property is
			/// non-null, while LTEMPSTATUS and LTEMPSTAGE may still be null.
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
			public List<M_EVENT> MEVENT { get; set; }
			public List<M_EVENT_QUEST> MEVENTQUEST { get; set; }
			public List<U_EVENT> UEVENT { get; set; }
			public List<U_EVENT_DETAIL> UEVENTDETAIL { get; set; }
			/// <summary>
			/// Response status code; in success only the value 0 causes the temp data to be
			/// written.
			/// </summary>
			public int STATUS { get; set; }
			public RESULT RESULT { get; set; }

			/// <summary>
			/// Response.
			/// </summary>
			/// <param name="message">Message are response.</param>
			protected override void success(PrepareEventQuestAPIResponse message)
			{
				// The base handler runs before any property is filled, so it sees the message but
				// none of this object's response properties.
				base.success(message);
				// Single objects are assigned as they are, with no null check.
				this.LTEMPSTATUS = message.LTEMPSTATUS;
				this.LTEMPSTAGE = message.LTEMPSTAGE;
				// Each list is rebuilt as a new List and filled with AddRange, so a null list in
				// the response becomes an empty one here, and adding to or removing from these
				// properties leaves the message's own lists unchanged.
				this.LTEMPFRIEND = new List<L_TEMP_FRIEND>();
				if (message.LTEMPFRIEND != null) {
					this.LTEMPFRIEND.AddRange(message.LTEMPFRIEND);
				}
				this.LTEMPDECK = new List<L_TEMP_DECK>();
				if (message.LTEMPDECK != null) {
					this.LTEMPDECK.AddRange(message.LTEMPDECK);
				}
				this.LTEMPAVATARSKILL = new List<L_TEMP_AVATAR_SKILL>();
				if (message.LTEMPAVATARSKILL != null) {
					this.LTEMPAVATARSKILL.AddRange(message.LTEMPAVATARSKILL);
				}
				this.LTEMPBATTLESKILL = new List<L_TEMP_BATTLE_SKILL>();
				if (message.LTEMPBATTLESKILL != null) {
					this.LTEMPBATTLESKILL.AddRange(message.LTEMPBATTLESKILL);
				}
				this.LTEMPSKILLUPPER = new List<L_TEMP_SKILL_UPPER>();
				if (message.LTEMPSKILLUPPER != null) {
					this.LTEMPSKILLUPPER.AddRange(message.LTEMPSKILLUPPER);
				}
				this.LTEMPSKILL = new List<L_TEMP_SKILL>();
				if (message.LTEMPSKILL != null) {
					this.LTEMPSKILL.AddRange(message.LTEMPSKILL);
				}
				this.LTEMPENEMY = new List<L_TEMP_ENEMY>();
				if (message.LTEMPENEMY != null) {
					this.LTEMPENEMY.AddRange(message.LTEMPENEMY);
				}
				this.LTEMPENEMYDETAIL = new List<L_TEMP_ENEMY_DETAIL>();
				if (message.LTEMPENEMYDETAIL != null) {
					this.LTEMPENEMYDETAIL.AddRange(message.LTEMPENEMYDETAIL);
				}
				this.LTEMPENEMYDROP = new List<L_TEMP_ENEMY_DROP>();
				if (message.LTEMPENEMYDROP != null) {
					this.LTEMPENEMYDROP.AddRange(message.LTEMPENEMYDROP);
				}
				this.LTEMPCOIN = new List<L_TEMP_COIN>();
				if (message.LTEMPCOIN != null) {
					this.LTEMPCOIN.AddRange(message.LTEMPCOIN);
				}
				this.LTEMPTREASURE = new List<L_TEMP_TREASURE>();
				if (message.LTEMPTREASURE != null) {
					this.LTEMPTREASURE.AddRange(message.LTEMPTREASURE);
				}
				this.LTEMPNOTE = new List<L_TEMP_NOTE>();
				if (message.LTEMPNOTE != null) {
					this.LTEMPNOTE.AddRange(message.LTEMPNOTE);
				}
				this.LTEMPBONUSCHARACTER = new List<L_TEMP_BONUS_CHARACTER>();
				if (message.LTEMPBONUSCHARACTER != null) {
					this.LTEMPBONUSCHARACTER.AddRange(message.LTEMPBONUSCHARACTER);
				}
				this.LTEMPBONUSSYMBOL = new List<L_TEMP_BONUS_SYMBOL>();
				if (message.LTEMPBONUSSYMBOL != null) {
					this.LTEMPBONUSSYMBOL.AddRange(message.LTEMPBONUSSYMBOL);
				}
				this.LTEMPBONUSVOLUME = new List<L_TEMP_BONUS_VOLUME>();
				if (message.LTEMPBONUSVOLUME != null) {
					this.LTEMPBONUSVOLUME.AddRange(message.LTEMPBONUSVOLUME);
				}
				this.MEVENT = new List<M_EVENT>();
				if (message.MEVENT != null) {
					this.MEVENT.AddRange(message.MEVENT);
				}
				this.MEVENTQUEST = new List<M_EVENT_QUEST>();
				if (message.MEVENTQUEST != null) {
					this.MEVENTQUEST.AddRange(message.MEVENTQUEST);
				}
				this.UEVENT = new List<U_EVENT>();
				if (message.UEVENT != null) {
					this.UEVENT.AddRange(message.UEVENT);
				}
				this.UEVENTDETAIL = new List<U_EVENT_DETAIL>();
				if (message.UEVENTDETAIL != null) {
					this.UEVENTDETAIL.AddRange(message.UEVENTDETAIL);
				}
				this.STATUS = message.STATUS;
				this.RESULT = message.RESULT;
				
				// M_EVENT is cleared on every success, so a response with no events leaves none
				// stored; when events exist they are stored and passed to RefreshDisplayQuestIcon.
				LocalDataController.DeleteData<M_EVENT>();
				if (this.MEVENT != null && this.MEVENT.Count > 0) {
					LocalDataController.SetData<M_EVENT>(this.MEVENT);

					SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayQuestIcon(this.MEVENT);
				}
				// Same clear-then-refill rule as M_EVENT: an empty MEVENTQUEST leaves the stored
				// set empty.
				LocalDataController.DeleteData<M_EVENT_QUEST>();
				if (this.MEVENTQUEST != null && this.MEVENTQUEST.Count > 0) {
					LocalDataController.SetData<M_EVENT_QUEST>(this.MEVENTQUEST);
				}
				// U_EVENT and U_EVENT_DETAIL are not cleared first; SetData is called only when
				// the response list has at least one row.
				if (this.UEVENT != null && this.UEVENT.Count > 0) {

					LocalDataController.SetData<U_EVENT>(this.UEVENT);
				}
				if (this.UEVENTDETAIL != null && this.UEVENTDETAIL.Count > 0) {
					LocalDataController.SetData<U_EVENT_DETAIL>(this.UEVENTDETAIL);
				}
				// For example, STATUS 0 calls DropTempTable and then writes all seventeen L_TEMP
				// sets, including empty lists; any other status skips this block, so stored temp
				// data is left as it was, though the properties above still hold the response.
				if (this.STATUS == 0) {
					QuestModel questModel = new QuestModel();
					questModel.DropTempTable();
					questModel = null;
					LocalDataController.SetData<L_TEMP_STATUS>(this.LTEMPSTATUS);
					// The temp sets are written one after another right after DropTempTable, so
					// each call stores the lists that came with this response.
					LocalDataController.SetData<L_TEMP_STAGE>(this.LTEMPSTAGE);
					LocalDataController.SetData<L_TEMP_FRIEND>(this.LTEMPFRIEND);
					LocalDataController.SetData<L_TEMP_DECK>(this.LTEMPDECK);
					LocalDataController.SetData<L_TEMP_AVATAR_SKILL>(this.LTEMPAVATARSKILL);
					LocalDataController.SetData<L_TEMP_BATTLE_SKILL>(this.LTEMPBATTLESKILL);
					LocalDataController.SetData<L_TEMP_SKILL_UPPER>(this.LTEMPSKILLUPPER);
					LocalDataController.SetData<L_TEMP_SKILL>(this.LTEMPSKILL);
					LocalDataController.SetData<L_TEMP_ENEMY>(this.LTEMPENEMY);
					LocalDataController.SetData<L_TEMP_ENEMY_DETAIL>(this.LTEMPENEMYDETAIL);
					LocalDataController.SetData<L_TEMP_ENEMY_DROP>(this.LTEMPENEMYDROP);
					LocalDataController.SetData<L_TEMP_COIN>(this.LTEMPCOIN);
					LocalDataController.SetData<L_TEMP_TREASURE>(this.LTEMPTREASURE);
					LocalDataController.SetData<L_TEMP_NOTE>(this.LTEMPNOTE);
					LocalDataController.SetData<L_TEMP_BONUS_CHARACTER>(this.LTEMPBONUSCHARACTER);
					LocalDataController.SetData<L_TEMP_BONUS_SYMBOL>(this.LTEMPBONUSSYMBOL);
					LocalDataController.SetData<L_TEMP_BONUS_VOLUME>(this.LTEMPBONUSVOLUME);
				}
			}
			
			/// <summary>
			/// Error the specified errorType, message and targetScene.
			/// </summary>
			/// <param name="errorType">Error type.</param>
			/// <param name="message">Message.</param>
			/// <param name="targetScene">Target scene.</param>
			protected override void error(string errorType, string message, string targetScene)
			{
				// Error
				base.error(errorType, message, targetScene);
			}
		}
		// Controller is over
	}
