/*
 * Sends a quest-clear result to the server and writes the server's reply into local storage. The
 * constructor builds the request. It keeps or creates a transaction ID, puts the user ID, UUID and
 * transaction ID ahead of the quest results in the parameter array, and logs the transaction
 * locally. When the reply arrives, success copies each field into the public properties, with
 * missing lists becoming empty ones. It then drops the quest temp table and stores user status,
 * cards, books, avatars and quest progress. Last, it may request a data sync when the returned
 * quest is stage 1, quest 1, and may mark the tutorial quest as ended.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	public class ClearUserQuestAPIController : ApiController<ClearUserQuestAPIResponse>
	{
		/// <summary>
		/// Passes null as the transaction ID, so the main constructor always creates a fresh one.
		/// </summary>
		public ClearUserQuestAPIController(int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL)
			: this(null, aREAID, sTAGEID, qUESTID, eXP, gP, nOTECOUNT, tREASURECOUNT, mIKUCOINCOUNT, fRIENDID, cARDIDLIST,aVATARIDLIST, mATERIALIDLIST, lTEMPTREASURE, uTUTORIAL)
		{
		}
		
		/// <summary>
		/// All setup runs inside the try block, so any exception is logged and not rethrown. This
		/// includes a failure while reading the WebApiController singleton's status. The instance
		/// is returned with whatever was set before the failure.
		/// </summary>
		public ClearUserQuestAPIController(string transactionid, int aREAID, int sTAGEID, int qUESTID, int eXP, int gP, int nOTECOUNT, int tREASURECOUNT, int mIKUCOINCOUNT, int fRIENDID, List<int> cARDIDLIST, List<int> aVATARIDLIST, List<int> mATERIALIDLIST, List<L_TEMP_TREASURE> lTEMPTREASURE, List<U_TUTORIAL> uTUTORIAL)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<ClearUserQuestAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<ClearUserQuestAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<ClearUserQuestAPIResponse>.ApiDelegate(this.ClearUserQuestAPI);
				this.TRANSACTIONID  =  transactionid;
				// A null or empty ID is replaced by one built from the current user ID and UUID. A
				// non-empty ID passed in is kept as it is, so a caller can send under an earlier
				// ID.
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				// TRANSACTIONID must be final before this line because it is the third element.
				// The order is user ID, UUID, transaction ID, then the constructor arguments in
				// their declared order, with the lists placed in the array by reference.
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  aREAID,  sTAGEID,  qUESTID,  eXP,  gP,  nOTECOUNT,  tREASURECOUNT,  mIKUCOINCOUNT,  fRIENDID,  cARDIDLIST,  aVATARIDLIST,  mATERIALIDLIST,  lTEMPTREASURE,  uTUTORIAL};
				// The transaction is recorded under the API name and creation date as the last
				// setup step, so it is written only when every earlier step succeeded.
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "ClearUserQuestAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		public U_STATUS USTATUS { get; set; }
		public List<L_BOOK> LBOOK { get; set; }
		public List<L_CARD> LCARD { get; set; }
		public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
		public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
		public List<L_TEMP_RESULT_ITEM> LTEMPRESULTITEM { get; set; }
		public U_QUEST UQUEST { get; set; }
		public List<U_QUEST_DETAIL> UQUESTDETAIL { get; set; }
		public int YELLPOINT { get; set; }
		public List<U_TUTORIAL> UTUTORIAL { get; set; }
		public int ITEMSTATUS { get; set; }
		public RESULT RESULT { get; set; }

		/// <summary>
		/// The base handler runs first. Each list is then rebuilt as a new list, so a null list in
		/// the response becomes empty and the later Count checks cannot hit null.
		/// </summary>
		protected override void success(ClearUserQuestAPIResponse message)
		{
			base.success(message);

			this.USTATUS = message.USTATUS;
			this.LBOOK = new List<L_BOOK>();
			if (message.LBOOK != null)
			{
				this.LBOOK.AddRange(message.LBOOK);
			}
			this.LCARD = new List<L_CARD>();
			if (message.LCARD != null)
			{
				this.LCARD.AddRange(message.LCARD);
			}
			this.LUSERAVATAR = new List<L_USER_AVATAR>();
			if (message.LUSERAVATAR != null)
			{
				this.LUSERAVATAR.AddRange(message.LUSERAVATAR);
			}
			this.LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
			if (message.LUSERAVATARITEM != null)
			{
				this.LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
			}
			this.LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
			if (message.LUSERAVATARBOOK != null)
			{
				this.LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
			}
			this.LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
			if (message.LUSERAVATARMATERIAL != null)
			{
				this.LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
			}
			this.LTEMPRESULTITEM = new List<L_TEMP_RESULT_ITEM>();
			if (message.LTEMPRESULTITEM != null)
			{
				this.LTEMPRESULTITEM.AddRange(message.LTEMPRESULTITEM);
			}
			this.UQUEST = message.UQUEST;
			this.UQUESTDETAIL = new List<U_QUEST_DETAIL>();
			if (message.UQUESTDETAIL != null)
			{
				this.UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
			}
			this.UTUTORIAL = new List<U_TUTORIAL>();
			if (message.UTUTORIAL != null)
			{
				this.UTUTORIAL.AddRange(message.UTUTORIAL);
				// Tutorial rows are stored only when the response carries the list; a null list
				// leaves stored tutorial data unwritten.
				LocalDataController.SetData<U_TUTORIAL>(this.UTUTORIAL);
			}
			this.YELLPOINT = message.YELLPOINT;
			this.ITEMSTATUS = message.ITEMSTATUS;
			this.RESULT = message.RESULT;

			// The quest temp table is dropped once the result has arrived, before any of the new
			// data is written.
			QuestModel qmodel = new QuestModel();
			qmodel.DropTempTable();
			qmodel = null;

			if (this.USTATUS != null)
			{
				UserModel umodel = new UserModel();
				umodel.SetLocalUserStatus(this.USTATUS);
			}

			// Books are saved only inside the card branch, so a reply with books but zero cards
			// writes neither.
			if(this.LCARD.Count > 0)
			{
				LocalDataController.SetData<L_CARD>(this.LCARD);
				if(this.LBOOK.Count > 0)
				{
					LocalDataController.SetData<L_BOOK>(this.LBOOK);
				}
			}

			if (this.LUSERAVATAR != null)
			{
				LocalDataController.SetData<L_USER_AVATAR>(this.LUSERAVATAR);
			}
			if (this.LUSERAVATARBOOK != null)
			{
				LocalDataController.SetData<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK);
			}
			if (this.LUSERAVATARITEM != null)
			{
				LocalDataController.SetData<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM);
			}
			if (this.LUSERAVATARMATERIAL != null)
			{
				LocalDataController.SetData<L_USER_AVATAR_MATERIAL>(this.LUSERAVATARMATERIAL);
			}

			// When the reply has a quest, DeleteData runs before SetData, so the new record is
			// written only after the stored U_QUEST data has been removed.
			if(this.UQUEST != null)
			{
				// クエスト進捗データの作成
				LocalDataController.DeleteData<U_QUEST>();
				LocalDataController.SetData<U_QUEST>(this.UQUEST);
			}
			if(this.UQUESTDETAIL != null)
			{
				LocalDataController.SetData<U_QUEST_DETAIL>(this.UQUESTDETAIL);
			}

			// Example: a UQUEST with AREAID 3, STAGEID 1 and QUESTID 1, plus a detail entry (3, 1,
			// 1) whose CHALLENGECOUNT is 0, sets the main scene's sync status to execute. A
			// CHALLENGECOUNT of 2, or no matching entry so that Find returns null, leaves the
			// status as it was.
			if(
				this.UQUEST != null &&
				this.UQUEST.STAGEID == 1 &&
				this.UQUEST.QUESTID == 1 &&
				this.UQUESTDETAIL != null
			)
			{
				U_QUEST_DETAIL data = this.UQUESTDETAIL.Find(
					delegate(U_QUEST_DETAIL new_data)
					{
						return (
							new_data.AREAID == this.UQUEST.AREAID &&
							new_data.STAGEID == this.UQUEST.STAGEID &&
							new_data.QUESTID == this.UQUEST.QUESTID
						);
					}
				);

				if(data != null && data.CHALLENGECOUNT == 0)
				{
					MainSceneController.dataSyncStatus =
						MainSceneController.DataSyncStatus.execute;
				}
			}

			// A returned status with ISTUTORIALDONE equal to 0 makes the navigation controller run
			// its tutorial-quest-end step.
			if (this.USTATUS != null && this.USTATUS.ISTUTORIALDONE == 0)
			{
				SingletonMonoBehaviour<NavigationController>.Instance.SetTutorialQuestEnd();
			}
		}

		/// <summary>
		/// Error handling is left wholly to the base class.
		/// </summary>
		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
