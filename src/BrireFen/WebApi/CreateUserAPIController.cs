/*
 * Registers a new user by sending the app version and platform type, and collects the starting
 * data the server returns. The constructor creates a transaction ID from the WebApiController's
 * current user ID and UUID when none is given. It puts those two values first in the parameter
 * array and logs the transaction locally. The success handler takes USTATUS, UQUEST, LUSERAVATAR
 * and RESULT as single values and copies every list into a fresh list, so a missing list comes out
 * empty. Unlike the quest-clear and gacha controllers, it stores nothing in local data and leaves
 * that to whoever reads these properties.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	public class CreateUserAPIController : ApiController<CreateUserAPIResponse>
	{
		public CreateUserAPIController(string aPPVERSION, int pLATFORMTYPE)
			: this(null, aPPVERSION, pLATFORMTYPE)
		{
		}

		/// <summary>
		/// The user ID and UUID are read from the singleton's status even when creating a user, so
		/// that status object has to exist first. If reading it throws, the exception is logged and
		/// ApiParamaters is never assigned.
		/// </summary>
		public CreateUserAPIController(string transactionid, string aPPVERSION, int pLATFORMTYPE)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<CreateUserAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<CreateUserAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<CreateUserAPIResponse>.ApiDelegate(this.CreateUserAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  aPPVERSION,  pLATFORMTYPE};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "CreateUserAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		/// <summary>ユーザーステータス</summary>
		public U_STATUS USTATUS { get; set; }
		/// <summary>ユーザー進捗情報【エリアクエスト】</summary>
		public U_QUEST UQUEST { get; set; }
		/// <summary>ユーザー進捗情報【エリアクエスト詳細】</summary>
		public List<U_QUEST_DETAIL> UQUESTDETAIL { get; set; }
		/// <summary>フレアリストアイテム【ユーザーアバター】</summary>
		public L_USER_AVATAR LUSERAVATAR { get; set; }
		/// <summary>フレアリストアイテム【ユーザーアバター書籍】</summary>
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
		/// <summary>フレアリストアイテム【ユーザーアバターアイテム】</summary>
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
		/// <summary>ユーザー所持アイテム【書籍】</summary>
		public List<L_BOOK> LBOOK { get; set; }
		/// <summary>ユーザー所持アイテム【カード】</summary>
		public List<L_CARD> LCARD { get; set; }
		/// <summary>ユーザーデッキ</summary>
		public List<U_DECK> UDECK { get; set; }
		/// <summary>ユーザーデッキステータス</summary>
		public List<U_DECK_STATUS> UDECKSTATUS { get; set; }
		/// <summary>RESULT区分</summary>
		public RESULT RESULT { get; set; }
		
		/// <summary>
		/// LUSERAVATAR is a single object here, unlike the avatar lists, so it stays null when the
		/// reply has none.
		/// </summary>
		protected override void success(CreateUserAPIResponse message)
		{
			base.success(message);

			this.USTATUS = message.USTATUS;
			this.UQUEST = message.UQUEST;
			this.UQUESTDETAIL = new List<U_QUEST_DETAIL>();
			if (message.UQUESTDETAIL != null)
			{
				this.UQUESTDETAIL.AddRange(message.UQUESTDETAIL);
			}
			this.LUSERAVATAR = message.LUSERAVATAR;
			this.LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
			if (message.LUSERAVATARBOOK != null)
			{
				this.LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
			}
			this.LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
			if (message.LUSERAVATARITEM != null)
			{
				this.LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
			}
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
			this.UDECK = new List<U_DECK>();
			if (message.UDECK != null)
			{
				this.UDECK.AddRange(message.UDECK);
			}
			this.UDECKSTATUS = new List<U_DECK_STATUS>();
			if (message.UDECKSTATUS != null)
			{
				this.UDECKSTATUS.AddRange(message.UDECKSTATUS);
			}
			this.RESULT = message.RESULT;
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
