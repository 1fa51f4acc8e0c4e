/*
 * Builds and handles the request that fetches the rank-up material list for one user avatar item.
 * The constructor registers the handlers, sets a transaction id, packs the parameters and records
 * the call locally. On a response, success copies the returned USERID, material list, response
 * code and result into properties. Nothing is written to local storage, so callers read
 * MAVATARITEMRANKUPMATERIALITEM directly.
 */
using UnityEngine;
using System.Collections.Generic;



namespace BrireFen.WebApi
{
    /// <summary>
    /// アバター装備アイテムランクアップ素材リストを要求
    /// </summary>
    public class RequireRankUpMaterialListAPIController : ApiController<RequireRankUpMaterialListAPIResponse>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uITEMID">ユーザアイテムＩＤ</param>
        /// <param name="mAVATARITEMID">アバター装備アイテムマスタＩＤ</param>
        /// <param name="rANK">アバター装備アイテムレア度</param>
        public RequireRankUpMaterialListAPIController(int uITEMID, int mAVATARITEMID, int rANK)
            : this(null, uITEMID, mAVATARITEMID, rANK)
        {
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uITEMID">ユーザアイテムＩＤ</param>
        /// <param name="mAVATARITEMID">アバター装備アイテムマスタＩＤ</param>
        /// <param name="rANK">アバター装備アイテムレア度</param>
        public RequireRankUpMaterialListAPIController(string transactionid, int uITEMID, int mAVATARITEMID, int rANK)
        {
            // An exception here is logged with Debug.Log and swallowed; the object is still
            // returned.
            try
            {
                OnSuccess += success;
                OnErrorEvent += error;
                ApiMethod = RequireRankUpMaterialListAPI;
                TRANSACTIONID = transactionid;
                // Without a given id, a new one is made from the current user's USERID and UUID.
                if (string.IsNullOrEmpty(transactionid))
                {
                    TRANSACTIONID = CreateTransactionID(WebApiController.Instance.uSTATUS.USERID, WebApiController.Instance.uSTATUS.UUID);
                }
                // Parameters are positional. Here the order is USERID, user item ID, master item
                // ID and rank, then UUID and the transaction id, which differs from the other
                // requests in this folder, where UUID and the id follow USERID directly.
                ApiParamaters = new object[] { WebApiController.Instance.uSTATUS.USERID, uITEMID, mAVATARITEMID, rANK, WebApiController.Instance.uSTATUS.UUID, TRANSACTIONID };
                // The APITRANSACTION row is saved when the controller is built, before any
                // response.
                LocalDataController.SetData<APITRANSACTION>(new APITRANSACTION() { TRANSACTIONID = TRANSACTIONID, API = "RequireRankUpMaterialListAPI", DODATE = CreateDate() });
            }
            catch (System.Exception ex)
            {
                Debug.Log("Exception:::::Exception");
                Debug.Log(ex.ToString());
            }
        }


        /// <summary>
        /// ユーザＩＤ
        /// </summary>
        public int USERID
        {
            get;
            set;
        }

        /// <summary>
        /// アバター装備アイテムランクアップ素材リスト
        /// </summary>
        public List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> MAVATARITEMRANKUPMATERIALITEM
        {
            get;
            set;
        }

        /// <summary>
        /// レスポンスコード
        /// </summary>
        public int ERRCODE
        {
            get;
            set;
        }

        /// <summary>
        /// アバター装備アイテムランクアップ素材リストを要求:コンストラクタで設定したパラメータの戻り値
        /// </summary>
        public RESULT RESULT
        {
            get;
            set;
        }

        /// <summary>
        /// 通信成功時の処理
        /// </summary>
        protected override void success(RequireRankUpMaterialListAPIResponse message)
        {
            base.success(message);
            USERID =  message.USERID;
            // The material list is always non-null after success, and empty when the response has
            // none. ERRCODE is stored but not checked here.
            MAVATARITEMRANKUPMATERIALITEM = new List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();
            if (message.MAVATARITEMRANKUPMATERIALITEM != null)
            {
                MAVATARITEMRANKUPMATERIALITEM.AddRange(message.MAVATARITEMRANKUPMATERIALITEM);
            }
            ERRCODE =  message.ERRCODE;
            this.RESULT =  message.RESULT;
        }

        /// <summary>
        /// 通信失敗時の処理
        /// </summary>
        protected override void error(string errorType,string message, string targetScene)
        {
            base.error(errorType,message, targetScene);
        }
    }
}
