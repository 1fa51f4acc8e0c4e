/*
 * Fetches the user's avatar item list and keeps it on the controller and in local master data. The
 * constructor registers success and error handlers, selects the request method, settles a
 * transaction ID, builds the parameter array from the shared user status and stores a transaction
 * record locally. Success copies the user ID, list and result, then hands the list to
 * LocalMasterData; error only forwards to the base class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BrireFen
{
    namespace WebApi
    {
        /// <summary>
        /// GetUserAvatarItemAPI APIクラス
        /// </summary>
        public class GetUserAvatarItemAPIController : ApiController<GetUserAvatarItemAPIResponse>
        {
            /// <summary>
            /// ユーザーID
            /// </summary>
            public int USERID { get; set; }
            /// <summary>
            /// ユーザーアバターアイテムリスト
            /// </summary>
            public List<L_USER_AVATAR_ITEM> LUSERAVATARITEM { get; set; }
            public RESULT RESULT { get; set; }

            /// <summary>
            /// GetUserAvatarItemAPI APIのコンストラクタ
            /// </summary>
            public GetUserAvatarItemAPIController()
                : this(null)
            {
            }

            /// <summary>
            /// GetUserAvatarItemAPI APIのコンストラクタ
            /// </summary>
            public GetUserAvatarItemAPIController(string transactionid)
            {
                // Everything in setup sits in one try block, so a failure at any step skips the
                // steps after it and is only logged.
                try
                {
                    //正常終了時に呼ばれるハンドラ
                    this.OnSuccess += new SuccessDele(success);
                    //エラー終了時に呼ばれるハンドラ
                    this.OnErrorEvent += new ErrorDele(error);
                    this.ApiMethod = GetUserAvatarItemAPI;

                    // The ID passed in is kept first; it is only overwritten when it is null or
                    // empty.
                    this.TRANSACTIONID = transactionid;
                    if (string.IsNullOrEmpty(transactionid))
                    {
                        this.TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                    }

                    // Holds user ID, UUID and the settled transaction ID in that order, built
                    // after the ID check so the generated value is used.
                    this.ApiParamaters = new object[] {
						WebApiController.Instance.uSTATUS.USERID,
						WebApiController.Instance.uSTATUS.UUID,
						TRANSACTIONID
					};

                    // The stored record carries the same transaction ID as the parameters, plus
                    // the API name and the CreateDate value taken at construction.
                    LocalDataController.SetData<APITRANSACTION>(
                        new APITRANSACTION()
                        {
                            TRANSACTIONID = this.TRANSACTIONID,
                            API = "GetUserAvatarItemAPI",
                            DODATE = CreateDate()
                        }
                    );
                }
                catch (Exception e)
                {
                    Log4u.Log("Exception:::::Exception");
                    Log4u.Log(e.ToString());
                }
            }

            /// <summary>
            /// 正常終了時に呼ばれるハンドラを設定。
            /// </summary>
            protected override void success(GetUserAvatarItemAPIResponse message)
            {
                base.success(message);
                // Taken from the reply rather than from the shared user status.
                this.USERID = message.USERID;
                this.LUSERAVATARITEM = new List<L_USER_AVATAR_ITEM>();
                if (message.LUSERAVATARITEM != null) this.LUSERAVATARITEM.AddRange(message.LUSERAVATARITEM);
                this.RESULT = message.RESULT;

                // Called after the list is rebuilt, so it receives a non-null list even when the
                // reply had no items.
                LocalMasterData<L_USER_AVATAR_ITEM>.CreateMasterData (LUSERAVATARITEM);
            }

            /// <summary>
            /// エラー終了時に呼ばれるハンドラを設定。
            /// </summary>
            protected override void error(string errorType, string message, string targetScene)
            {
                base.error(errorType, message, targetScene);
            }
        }
    }
}
