
/*
 * Sends a card's favorite flag to the server and, on success, writes the returned ID and FAVORITE
 * into a local L_CARD record. The constructor attaches handlers, selects the API and builds the
 * parameters: user ID, UUID, transaction ID, card ID and flag. It also records an APITRANSACTION
 * row before the request. The success handler then copies the values the server returned and saves
 * them.
 */
using System;

using UnityEngine;
namespace BrireFen.WebApi
{
    ////////////////////////////////////////////////////////////////
    ///  ユーザーカード情報お気に入り更新
    ////////////////////////////////////////////////////////////////
    public class SetUserCardFavoriteAPIController : ApiController<SetUserCardFavoriteAPIResponse>
    {
        public int ID { get; set; }
        public int FAVORITE { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserCardFavoriteAPIController(int iD,int fAVORITE)
		: this(null, iD,fAVORITE)
        { }
        /// <summary>
        /// iD and fAVORITE are sent as given, with no range check here.
        /// </summary>
        public SetUserCardFavoriteAPIController(string transactionid,int iD,int fAVORITE)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserCardFavoriteAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,iD,fAVORITE };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserCardFavoriteAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Log4u.Log("Exception:::::Exception");
				Log4u.Log(ex.ToString());
			}
		}

        protected override void success(SetUserCardFavoriteAPIResponse message)
        {
            base.success(message);
            //変数に格納
            ID = message.ID;
            FAVORITE = message.FAVORITE;
            // The L_CARD written below sets only ID and FAVORITE; its other members keep their
            // default values. The write happens whatever RESULT holds.
            RESULT = message.RESULT;


            //成功時処理
            LocalDataController.SetData<L_CARD>(
                new L_CARD()
                {
                    ID = ID,
                    FAVORITE = FAVORITE
                }
            );
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            // Only forwards to the base handler; no L_CARD record is written on error.
            base.error(errorType, message, targetScene);
        }
    }
}
