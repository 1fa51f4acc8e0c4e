using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrireFen.WebApi
{
		/// <summary>
		/// Api controller.
		/// </summary>
		public class PermitUserFriendAPIController : ApiController<PermitUserFriendAPIResponse>
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PermitUserFriendAPIController"/> class with a new transaction id.
			/// </summary>
			/// <param name="fRIENDIDLIST"></param>
			public PermitUserFriendAPIController (List<int> fRIENDIDLIST) : this(null, fRIENDIDLIST)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="BrireFen.WebApi.PermitUserFriendAPIController"/> class.
			/// </summary>
			/// <param name="transactionid"></param>
			/// <param name="fRIENDIDLIST"></param>
			public PermitUserFriendAPIController (string transactionid, List<int> fRIENDIDLIST)
			{
				// Setup failures are caught and logged, so the constructor never throws.
				try {
					// Dele
					this.OnSuccess += success;
					this.OnErrorEvent += error;
					// Api
					this.ApiMethod = PermitUserFriendAPI;
					this.TRANSACTIONID = transactionid;
					// A null or empty id gets a new one from the current user's id and UUID.
					if (string.IsNullOrEmpty(transactionid)) {
						this.TRANSACTIONID = this.CreateTransactionID (WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
					}
					// Positional order: user id, UUID, transaction id, then the list of friend
					// ids.
					this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						this.TRANSACTIONID,
						fRIENDIDLIST
				};
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = this.TRANSACTIONID, API = "PermitUserFriendAPI", DODATE = this.CreateDate() });
				} catch (Exception ex) {
					Debug.Log("Exception:::::Exception");
					Debug.Log(ex.ToString());
				}
			}
			public U_STATUS USTATUS { get; set; }
			public List<L_FRIEND> LFRIEND { get; set; }
			public int STATUS { get; set; }
			public RESULT RESULT { get; set; }

			/// <summary>
			/// Response.
			/// </summary>
			/// <param name="message">Message are response.</param>
			protected override void success(PermitUserFriendAPIResponse message)
			{
				base.success(message);
				this.USTATUS = message.USTATUS;
				this.STATUS = message.STATUS;
				this.RESULT = message.RESULT;
				// LFRIEND is always a fresh list, so it is never null after a reply, even when the
				// reply has no friends.
				this.LFRIEND = new List<L_FRIEND>();
				if (message.LFRIEND != null) {
					this.LFRIEND.AddRange(message.LFRIEND);
				}

				// The local user status is only overwritten when the reply carries one.
				if (this.USTATUS != null) {
				    var userModel = new UserModel ();
				    userModel.SetLocalUserStatus (this.USTATUS);
				}
				// Friends are stored and the icon refreshed only when the reply lists at least one
				// friend and STATUS is 0 or 5; otherwise the local friend data stays as it was.
				if (LFRIEND.Count >0) {
					if(this.STATUS == 0 || this.STATUS == 5){
					LocalDataController.SetData<L_FRIEND>(this.LFRIEND);
					// The UI root may not exist in the current scene, so the refresh is skipped
					// then.
					if(SingletonMonoBehaviour<GeneralUIRootController>.Instance != null){
					SingletonMonoBehaviour<GeneralUIRootController>.Instance.RefreshDisplayFriendIcon();}
				}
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
