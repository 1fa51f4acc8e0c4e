/*
 * Requests an automatically built deck for one deck id. On success it replaces that deck's local
 * rows with the returned entries, clears the new-card flag on the cards they use, and saves the
 * returned deck statuses. The constructor records an APITRANSACTION row. The base success handler
 * may delete that row after its RESULT check, which runs before any local write here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.WebApi;

namespace BrireFen.WebApi
{
    public class AutoUserDeckAPIController : ApiController<AutoUserDeckAPIResponse>
    {
        #region methods

        /// <summary>
        /// Chains with a null transaction id so that a new one is generated.
        /// </summary>
        public AutoUserDeckAPIController(int dECKID)
        : this(null, dECKID)
        {
        }

        public AutoUserDeckAPIController(string transactionid, int dECKID)
        {
            try{

                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = AutoUserDeckAPI;
                TRANSACTIONID = transactionid;

                if(string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID);
                }

                // Sent as USERID, UUID, TRANSACTIONID, then the deck id.
                ApiParamaters = new object[] {

                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID,
                    SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.UUID ,
                    TRANSACTIONID,
                    dECKID,
                };

                APITRANSACTION transaction = new APITRANSACTION(){
                    TRANSACTIONID = TRANSACTIONID,
                    API           = "AutoUserDeckAPI",
                    DODATE        = CreateDate(),
                    
                };
                LocalDataController.SetData<APITRANSACTION>(transaction);
            } catch (System.Exception e) {
                // This controller logs setup failures through Unity's Debug.Log, and the exception
                // is not rethrown.
                Debug.Log( "Exception:::::Exception" );
                Debug.Log(e.ToString());
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// U_DECKのアクセサ.
        /// </summary>
        public List<U_DECK> UDECK { get; set; }

        /// <summary>
        /// U_DECK_STATUSのアクセサ.
        /// </summary>
        public List<U_DECK_STATUS> UDECKSTATUS { get; set; }

        /// <summary>
        /// RESULTのアクセサ.
        /// </summary>
        public RESULT RESULT { get; set; }


        #endregion

        #region Implementation of ApiController

        /// <summary>
        /// 成功時の呼び出しになります。結果のチェック等を行います。
        /// </summary>
        /// <param name="message">Message.</param>
        protected override void success(AutoUserDeckAPIResponse message)
        {
            // The result check and transaction cleanup run before the returned lists are copied
            // and stored.
            base.success(message);
            UDECK = new List<U_DECK>();
            if(null != message.UDECK){ UDECK.AddRange(message.UDECK); }

            UDECKSTATUS = new List<U_DECK_STATUS>();
            if(null != message.UDECKSTATUS){ UDECKSTATUS.AddRange(message.UDECKSTATUS); }

            RESULT = message.RESULT;

            if(UDECK != null && UDECK.Count > 0)
            {
                SqlCondition sqlcondition = new SqlCondition();
                // The delete uses the first entry's DECKID alone, so the returned list is treated
                // as one deck. All entries are then registered through DeckModel.
                sqlcondition.Where("DECK_ID", UDECK[0].DECKID);
                LocalDataController.DeleteData<U_DECK>(sqlcondition);
                DeckModel deckModel = new DeckModel();
                deckModel.RegistUserDeckList(UDECK);

                //新規獲得カード情報更新
                int[] idCardIds = new int[UDECK.Count];
                // Collects each entry's IDCARDID in order. For example, three entries using cards
                // 5, 8 and 5 give [5, 8, 5], with duplicates kept.
                for(int i = 0;i < UDECK.Count;i ++)
                {
                    idCardIds[i] = UDECK[i].IDCARDID;
                }
                //DBから取得
                sqlcondition = new SqlCondition();
                sqlcondition.Where("ID",idCardIds);
                // Looks up local L_CARD rows with the id array as the ID condition; null or no
                // rows skips the update.
                List<L_CARD> lCardList = LocalDataController.GetData<L_CARD>(sqlcondition);
                if(null != lCardList && lCardList.Count > 0)
                {
                    //新規獲得カード情報削除
                    for(int i = 0;i < lCardList.Count;i ++)
                    {
                        // Marks each found card as no longer new, then writes them all back in one
                        // SetData call.
                        lCardList[i].ISNEW = 0;
                    }
                    LocalDataController.SetData(lCardList);
                }
            }

            // Statuses are saved independently of the deck branch, even when UDECK was empty.
            if(UDECKSTATUS != null && UDECKSTATUS.Count > 0)
            {
                LocalDataController.SetData<U_DECK_STATUS>(UDECKSTATUS);
            }

        }

        /// <summary>
        /// エラー時の呼び出しになります。
        /// </summary>
        protected override void error(string errorType, string message,string targetScene)
        {
            base.error(errorType, message,targetScene);
        }
        #endregion

    }
}
