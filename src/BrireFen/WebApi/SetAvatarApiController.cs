
/*
 * Sends avatar item and avatar material updates to the server and copies the results into local
 * storage. Each controller's constructor attaches its success and error handlers and selects the
 * API method. It then builds the parameter array: user ID, UUID and transaction ID from
 * WebApiController.Instance.uSTATUS, followed by the payload list. It also records an
 * APITRANSACTION row under the transaction ID before any response arrives. On success, the
 * response fields are copied into the public properties, with null lists turned into empty ones.
 * Only the item controller writes its lists to local data; the material controller just exposes
 * its list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{

    ////////////////////////////////////////////////////////////////
    ///  ユーザーアバターアイテム更新
    ////////////////////////////////////////////////////////////////
    public class SetUserAvatarItemAPIController : ApiController<SetUserAvatarItemAPIResponse>
    {
        public int USERID { get; set; }
        /// <summary>ユーザーアバターアイテム一覧</summary>
        public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
        /// <summary>ユーザーアバターブック一覧</summary>
        public List<L_USER_AVATAR_BOOK> LUSERAVATARBOOK { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        /// <summary>
        /// Passing null makes the main constructor generate a new transaction ID.
        /// </summary>
        public SetUserAvatarItemAPIController(List<U_AVATAR_ITEM> uAVATARITEM)
		: this(null, uAVATARITEM)
        { }
        /// <summary>
        /// A non-empty transactionid is used as given, so the request and its APITRANSACTION row
        /// carry an ID the caller already holds; an empty string is treated like null.
        /// </summary>
        public SetUserAvatarItemAPIController(string transactionid,List<U_AVATAR_ITEM> uAVATARITEM)
        {
			// Exceptions in this setup are only logged, so the object is still constructed with
			// whatever was set before the failure, for example handlers attached but no
			// ApiParamaters.
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserAvatarItemAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					// The new ID is built from the current user's ID and UUID, the same pair that
					// is sent as the first two API parameters.
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,uAVATARITEM };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserAvatarItemAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(SetUserAvatarItemAPIResponse message)
        {
            // The base handler runs before any property is set from the response.
            base.success(message);
            //変数に格納
            USERID = message.USERID;
            // The list is rebuilt on every success, so a null list in the response gives an empty
            // list rather than null or the previous call's data.
            LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
            if (message.LUSERAVATARITEM != null)
            {
                LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
            }
            LUSERAVATARBOOK = new List<L_USER_AVATAR_BOOK>();
            if (message.LUSERAVATARBOOK != null)
            {
                LUSERAVATARBOOK.AddRange(message.LUSERAVATARBOOK);
            }
            RESULT = message.RESULT;


            //成功時処理
            if (LUSERAVATARITEM.Count > 0)
            {
                // Local rows are written only when at least one item came back, so an empty or
                // missing list leaves the stored avatar items untouched.
                LocalDataController.SetData<L_USER_AVATAR_ITEM>(LUSERAVATARITEM);
            }
            if (LUSERAVATARBOOK.Count > 0)
            {
                // The book list has its own guard and is written independently of the item list.
                LocalDataController.SetData<L_USER_AVATAR_BOOK>(LUSERAVATARBOOK);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            // Only forwards to the base handler; no local data changes on error.
            base.error(errorType, message, targetScene);
        }
    }
    ////////////////////////////////////////////////////////////////
    ///  ユーザーアバター素材更新
    ////////////////////////////////////////////////////////////////
    public class SetUserAvatarMaterialAPIController : ApiController<SetUserAvatarMaterialAPIResponse>
    {
        public int USERID { get; set; }
        /// <summary>ユーザーアバター素材一覧</summary>
        public List<L_USER_AVATAR_MATERIAL> LUSERAVATARMATERIAL { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserAvatarMaterialAPIController(List<U_AVATAR_MATERIAL> uAVATARMATERIAL)
		: this(null, uAVATARMATERIAL)
        { }
        public SetUserAvatarMaterialAPIController(string transactionid,List<U_AVATAR_MATERIAL> uAVATARMATERIAL)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserAvatarMaterialAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,uAVATARMATERIAL };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserAvatarMaterialAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        /// <summary>
        /// Unlike the item controller, this handler keeps the material list only in
        /// LUSERAVATARMATERIAL and does not write it to local data.
        /// </summary>
        protected override void success(SetUserAvatarMaterialAPIResponse message)
        {
            base.success(message);
            //変数に格納
            USERID = message.USERID;
            LUSERAVATARMATERIAL = new List<L_USER_AVATAR_MATERIAL>();
            if (message.LUSERAVATARMATERIAL != null)
            {
                LUSERAVATARMATERIAL.AddRange(message.LUSERAVATARMATERIAL);
            }
            RESULT = message.RESULT;
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
}
