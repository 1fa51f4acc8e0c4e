
/*
 * Sends a friend's favorite flag to the server, stores the returned friend rows locally and
 * refreshes the friend icon. The constructor attaches handlers, selects the API and builds the
 * parameters: user ID, UUID, transaction ID, friend ID and flag. It records an APITRANSACTION row
 * first. On success the response list is copied, with null becoming an empty list. Only a
 * non-empty list leads to the local write and the UI refresh.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{

    ////////////////////////////////////////////////////////////////
    ///  フレンドお気に入り更新
    ////////////////////////////////////////////////////////////////
    public class SetUserFriendFavoriteAPIController : ApiController<SetUserFriendFavoriteAPIResponse>
    {
        /// <summary>ユーザーフレンド情報一覧</summary>
        public List<L_FRIEND> LFRIEND { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserFriendFavoriteAPIController(int fRIENDID,int fAVORITE)
		: this(null, fRIENDID,fAVORITE)
        { }
        /// <summary>
        /// A null or empty transactionid leads to a newly generated ID; any other value is used as
        /// is.
        /// </summary>
        public SetUserFriendFavoriteAPIController(string transactionid,int fRIENDID,int fAVORITE)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserFriendFavoriteAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,fRIENDID,fAVORITE };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserFriendFavoriteAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(SetUserFriendFavoriteAPIResponse message)
        {
            base.success(message);
            //変数に格納
            LFRIEND = new List<L_FRIEND>();
            // A null friend list from the server leaves LFRIEND empty, which skips both the save
            // and the refresh.
            if (message.LFRIEND != null)
            {
                LFRIEND.AddRange(message.LFRIEND);
            }
            RESULT = message.RESULT;


            //成功時処理
            if (LFRIEND != null && LFRIEND.Count > 0)
            {
                // Rows are saved before the icon refresh, so the refresh runs after the local
                // friend data has been updated.
                LocalDataController.SetData<L_FRIEND>(LFRIEND);
                
                // When no GeneralUIRootController instance exists, the refresh is skipped but the
                // saved rows remain.
                if (GeneralUIRootController.Instance != null)
                {
                    GeneralUIRootController.Instance.RefreshDisplayFriendIcon();
                }
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            // Only forwards to the base handler; neither local data nor the icon is changed.
            base.error(errorType, message, targetScene);
        }
    }
}
