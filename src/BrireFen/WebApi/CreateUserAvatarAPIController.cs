/*
 * Creates an avatar for a character ID and, on success, saves the returned avatar, item and book
 * lists locally. The constructor follows the shared pattern: it reuses or creates a transaction
 * ID, puts the user ID, UUID and transaction ID ahead of the character ID, and logs the
 * transaction locally. success copies each list into a fresh one and then writes only lists that
 * have at least one entry. An empty or missing list therefore leaves the matching stored data
 * alone. The STATUS_CODE enum gives names to ERRCODE values.
 */
using System;
using System.Collections.Generic;

namespace BrireFen.WebApi
{
	public class CreateUserAvatarAPIController : ApiController<CreateUserAvatarAPIResponse>
	{
		/// <summary>ERRCODEの値 (DATABASEERROR: the avatar is already owned)</summary>
		public enum STATUS_CODE { SUCCESS = 0, DATABASEERROR = 1 }

		public CreateUserAvatarAPIController(int cHARACTERID)
			: this(null, cHARACTERID)
		{
		}

		public CreateUserAvatarAPIController(string transactionid, int cHARACTERID)
		{
			try 
			{
				this.OnSuccess  +=  new WebResponse<CreateUserAvatarAPIResponse>.SuccessDele(this.success);
				this.OnErrorEvent  +=  new WebResponse<CreateUserAvatarAPIResponse>.ErrorDele(this.error);
				this.ApiMethod  =  new WebResponse<CreateUserAvatarAPIResponse>.ApiDelegate(this.CreateUserAvatarAPI);
				this.TRANSACTIONID  =  transactionid;
				if (string.IsNullOrEmpty(transactionid))
				{
					this.TRANSACTIONID  =  this.CreateTransactionID( SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID );
				}
				// The character ID is the only API-specific value and goes fourth, after the three
				// shared values.
				this.ApiParamaters  =  new object[] {  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID ,  SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,  this.TRANSACTIONID,  cHARACTERID};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() {
					TRANSACTIONID = this.TRANSACTIONID, API = "CreateUserAvatarAPI", DODATE = this.CreateDate()
				});
			} 
			catch (Exception ex)
			{
				Log4u.Log( "Exception:::::Exception" );
				Log4u.Log( ex.ToString() );
			}
		}

		/// <summary>USER_ID取得</summary>
		public int USERID { get; set; }
		/// <summary>ユーザーアバター</summary>
		public List<L_USER_AVATAR> LUSERAVATAR { get; set; }
		/// <summary>ユーザーアバターアイテム</summary>
		public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
		/// <summary>ユーザーアバター書籍</summary>
		public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
		/// <summary>エラーコード</summary>
		public int ERRCODE { get; set; }
		/// <summary>RESULT区分</summary>
		public RESULT RESULT { get; set; }
		
		protected override void success(CreateUserAvatarAPIResponse message)
		{
			base.success(message);
			
			this.USERID = message.USERID;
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
			// ERRCODE is copied as it is and not compared with STATUS_CODE here, so the list
			// writes below happen whatever its value.
			this.ERRCODE = message.ERRCODE;
			this.RESULT = message.RESULT;
			
			// Example: a reply with two avatars, no items and one book writes the avatar and book
			// lists and skips the item write.
			if (this.LUSERAVATAR.Count > 0)
			{
				LocalDataController.SetData<L_USER_AVATAR>(this.LUSERAVATAR);
			}
			if (this.LUSERAVATARITEM.Count > 0)
			{
				LocalDataController.SetData<L_USER_AVATAR_ITEM>(this.LUSERAVATARITEM);
			}
			if (this.LUSERAVATARBOOK.Count > 0)
			{
				LocalDataController.SetData<L_USER_AVATAR_BOOK>(this.LUSERAVATARBOOK);
			}
		}

		protected override void error(string errorType, string message, string targetScene)
		{
			base.error(errorType, message, targetScene);
		}
	}
}
