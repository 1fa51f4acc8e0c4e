
/*
 * Sends deck edits to the server and stores the returned deck rows locally.
 * SetUserDeckAPIController sends one change as a before and after triple of deck ID, deck order
 * and card ID. SetUserDeckMultiAPIController sends one deck ID with a whole card ID list. Both
 * constructors attach handlers, choose the API method, build parameters headed by user ID, UUID
 * and transaction ID, and record an APITRANSACTION row first. On success, both copy the deck and
 * deck status lists, STATUS and RESULT, then save them. They differ in how decks are saved: the
 * single edit passes them to DeckModel, while the multi edit deletes one deck's rows and writes
 * the new rows itself.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace BrireFen.WebApi
{
    ////////////////////////////////////////////////////////////////
    ///  ユーザーデッキ更新
    ////////////////////////////////////////////////////////////////
    public class SetUserDeckAPIController : ApiController<SetUserDeckAPIResponse>
    {
        /// <summary>ユーザーデッキ一覧</summary>
        public List<U_DECK> UDECK { get; set; }
        /// <summary>ユーザーデッキ状態一覧</summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }
        /// <summary>ステータス</summary>
        public int STATUS { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserDeckAPIController(int bEFOREDECKID,int bEFOREDECKORDER,int bEFOREUCARDID,int aFTERDECKID,int aFTERDECKORDER,int aFTERUCARDID)
		: this(null, bEFOREDECKID,bEFOREDECKORDER,bEFOREUCARDID,aFTERDECKID,aFTERDECKORDER,aFTERUCARDID)
        { }
        /// <summary>
        /// After the three leading values, the six ints are sent in this order: before deck ID,
        /// before order, before card ID, then after deck ID, after order, after card ID.
        /// </summary>
        public SetUserDeckAPIController(string transactionid,int bEFOREDECKID,int bEFOREDECKORDER,int bEFOREUCARDID,int aFTERDECKID,int aFTERDECKORDER,int aFTERUCARDID)
        {
			// Exceptions here go to Debug.Log instead of Log4u, and construction still completes.
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserDeckAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,bEFOREDECKID,bEFOREDECKORDER,bEFOREUCARDID,aFTERDECKID,aFTERDECKORDER,aFTERUCARDID };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserDeckAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Debug.Log("Exception:::::Exception");
				Debug.Log(ex.ToString());
			}
		}

        protected override void success(SetUserDeckAPIResponse message)
        {
            base.success(message);
            //変数に格納
            UDECK = new List<U_DECK>();
            // A null list from the server becomes an empty list, so the count checks below skip
            // saving.
            if (message.UDECK != null)
            {
                UDECK.AddRange(message.UDECK);
            }
            UDECKSTATUS = new List<U_DECK_STATUS>();
            if (message.UDECKSTATUS != null)
            {
                UDECKSTATUS.AddRange(message.UDECKSTATUS);
            }
            STATUS = message.STATUS;
            RESULT = message.RESULT;


            //成功時処理
            //保存処理
            if (UDECK != null && UDECK.Count > 0)
            {
                // Deck rows are saved through DeckModel.RegistUserDeckList rather than a direct
                // LocalDataController.SetData call.
                DeckModel model = new DeckModel();
                model.RegistUserDeckList(UDECK);
            }
            if (UDECKSTATUS != null && UDECKSTATUS.Count > 0)
            {
                // Deck status rows are written only when at least one came back.
                LocalDataController.SetData<U_DECK_STATUS>(UDECKSTATUS);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            base.error(errorType, message, targetScene);
        }
    }
    ////////////////////////////////////////////////////////////////
    ///  ユーザーデッキ更新1回目プレイ時の一括設定
    ////////////////////////////////////////////////////////////////
    public class SetUserDeckMultiAPIController : ApiController<SetUserDeckMultiAPIResponse>
    {
        /// <summary>ユーザーデッキ一覧</summary>
        public List<U_DECK> UDECK { get; set; }
        /// <summary>ユーザーデッキ状態一覧</summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }
        /// <summary>ステータス</summary>
        public int STATUS { get; set; }
        /// <summary>処理結果</summary>
        public RESULT RESULT { get; set; }

        public SetUserDeckMultiAPIController(int dECKID,List<int> cARDIDLIST)
		: this(null, dECKID,cARDIDLIST)
        { }
        /// <summary>
        /// cARDIDLIST is sent as a single parameter object after dECKID; its contents are not
        /// checked here.
        /// </summary>
        public SetUserDeckMultiAPIController(string transactionid,int dECKID,List<int> cARDIDLIST)
        {
			try
			{
				// Delegate
				OnSuccess += success;
				OnErrorEvent += error;
				ApiMethod = SetUserDeckMultiAPI;

				//トランザクションID設定.新規なら生成する
				TRANSACTIONID = transactionid;

				if (string.IsNullOrEmpty(transactionid))
				{
					TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID);
				}
				//API引数
				ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID,WebApiController.Instance.uSTATUS.UUID,TRANSACTIONID,dECKID,cARDIDLIST };

				//仮に保存
				LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION()
				{
					TRANSACTIONID = TRANSACTIONID,
					API = "SetUserDeckMultiAPI",
					DODATE = CreateDate(),
				});
			}
			catch (Exception ex)
			{
				Debug.Log("Exception:::::Exception");
				Debug.Log(ex.ToString());
			}
		}

        protected override void success(SetUserDeckMultiAPIResponse message)
        {
            base.success(message);
            //変数に格納
            UDECK = new List<U_DECK>();
            if (message.UDECK != null)
            {
                UDECK.AddRange(message.UDECK);
            }
            UDECKSTATUS = new List<U_DECK_STATUS>();
            if (message.UDECKSTATUS != null)
            {
                UDECKSTATUS.AddRange(message.UDECKSTATUS);
            }
            STATUS = message.STATUS;
            RESULT = message.RESULT;


            //成功時処理
            //保存処理
            if (UDECK != null && UDECK.Count > 0)
            {
                //2ユーザーデータのｺﾋﾟｶｰﾄﾞ情報クリア
                SqlCondition condition = new SqlCondition();
                // The delete key is the DECKID of the first returned row only. For example, if the
                // response holds rows for deck 2, all local deck-2 rows are removed and replaced.
                // Rows for any other deck in the same response would be written without their old
                // rows being cleared.
                condition.Where("DECK_ID", UDECK[0].DECKID);
                LocalDataController.DeleteData<U_DECK>(condition);
                // Deleting before writing means cards that were dropped from the deck do not
                // remain in the local rows.
                LocalDataController.SetData<U_DECK>(UDECK);
            }
            if (UDECKSTATUS != null && UDECKSTATUS.Count > 0)
            {
                LocalDataController.SetData<U_DECK_STATUS>(UDECKSTATUS);
            }
       }

        protected override void error(string errorType, string message, string targetScene)
        {
            // Only forwards to the base handler; the local deck rows are left as they were.
            base.error(errorType, message, targetScene);
        }
    }
}
