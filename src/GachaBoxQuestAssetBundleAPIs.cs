/*
 * Five server requests on MC_ApiBase: a gacha draw, card and costume box expansion, a quest area
 * and stage data fetch, and an asset bundle fetch. Each request constructor parses the user id and
 * reads the uuid from MC_Config, asks MC_ApiMng for a transaction id from them, adds the
 * parameters to wwwUnit and sets its URL. Each onCompleted first checks the reply for an error,
 * setting ERROR and returning without a callback. Otherwise it parses the reply's tables into
 * MC_GameData with setParams, saves them through MC_LocalData, copies single values onto
 * MC_GameMaster or MC_Config, calls onConnected with whether wwwUnit reached DONE, and sets
 * COMPLETE. GetAssetBundleAPI instead answers at once from AssetBundleMng when the bundle is
 * already held, and otherwise sets wwwUnit up for an asset transfer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Draws gacha nGachaId, sending the owned point and stone counts, the given limit and the purchase
/// flag. The reply rewrites the card, book, id list, special gacha reward and bonus reward tables,
/// and carries optional event point, ticket, voltage and item data.
/// </summary>
public class ExecGachaAPI : MC_ApiBase
{
    private int nUserId;
    private int nGachaId;
    private int nGivenLimit;
    private int nYellPoint;
    private int nMikucoin;
    private int nPurchaseFlag;
    private string sUuid = string.Empty;
    //--------------------------------------------
    public ExecGachaAPI(int nGachaId, int nGivenLimit, int nYellPoint, int nMikucoin, int nPurchaseFlag, OnSuccess onSuccess)
    {
        // int.Parse throws if sUserId is not numeric text; the parsed id feeds both
        // createTransactionID and the USER_ID parameter.
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        this.nGachaId = nGachaId;
        this.nGivenLimit = nGivenLimit;
        this.nYellPoint = nYellPoint;
        this.nMikucoin = nMikucoin;
        this.nPurchaseFlag = nPurchaseFlag;
        this.onConnected = onSuccess;

        // This must run after nUserId and sUuid are set, since it is built from them; the result
        // is sent as TRANSACTIONID and kept in sTransactionId.
        this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        this.wwwUnit.addParam("GACHA_ID", this.nGachaId);
        this.wwwUnit.addParam("GIVEN_LIMIT", this.nGivenLimit);
        this.wwwUnit.addParam("OWNED_POINT", this.nYellPoint);
        this.wwwUnit.addParam("OWNED_STONE", this.nMikucoin);
        this.wwwUnit.addParam("PURCHASE_FLAG", this.nPurchaseFlag);
        // The endpoint is the gacha directory under sApiUrl, followed by phpName from the base
        // class.
        this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/gacha/" + phpName;

    }

    public override void onCompleted(WWW www)
    {
        // On an error reply the state becomes ERROR and the method returns before any table is
        // touched, so onConnected is not called on this path.
        if(this.isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        MC_User.SetU_Status(dicJson);

        //////////////////////////////////////////   カードデータの登録
        List<L_CARD> listL_Card = (List<L_CARD>)Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
        List<L_CARD> listL_Card2 = new List<L_CARD>();
        // L_CARD2 is optional. Its rows are saved and then copied one by one into a separate list,
        // so lCard2 does not hold MC_GameData.listL_Card itself, which the drawn cards are parsed
        // into next.
        if (this.dicJson.ContainsKey("L_CARD2") == true)
        {
            Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string, System.Object>)this.dicJson["L_CARD2"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
            for (int nCnt = 0; nCnt < Singleton<MC_GameData>.getInstance.listL_Card.Count; nCnt++)
            {
                listL_Card2.Add(Singleton<MC_GameData>.getInstance.listL_Card[nCnt]);
            }
            Singleton<MC_GameMaster>.getInstance.lCard2 = listL_Card2;
        }
		
        //今回引いたカードデータ
        Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string, System.Object>)this.dicJson["L_CARD"]);
        // Only the drawn rows are saved here; the merged list is saved again below.
        Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);

        //全部のカードデータ
        for (int nCnt = 0; nCnt < Singleton<MC_GameData>.getInstance.listL_Card.Count; nCnt++)
        {
            // Example: 40 local cards and 10 drawn give a 50-row list. listL_Card was loaded
            // before the L_CARD2 save, so it holds only the earlier local rows plus these drawn
            // ones.
            listL_Card.Add(Singleton<MC_GameData>.getInstance.listL_Card[nCnt]);
        }

        // The order matters: lCard takes the drawn-only list before listL_Card is replaced by the
        // merged one. Swapping these two lines would make lCard the whole box.
        Singleton<MC_GameMaster>.getInstance.lCard = Singleton<MC_GameData>.getInstance.listL_Card;
        Singleton<MC_GameData>.getInstance.listL_Card = listL_Card;
        Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(listL_Card);

        //////////////////////////////////////////   図鑑データの登録
        List<L_BOOK> listL_Book = (List<L_BOOK>)Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>(null, MC_LocalData.E_CONDITION.AND);
        // Every card in the merged list marks each book row with the same CARD_ID as owned
        // (OWN_TYPE 1); for example, card 12 marks every book row whose CARD_ID is 12. Rows with
        // no matching card keep their stored value, and the nested scan costs cards times books
        // comparisons.
        for (int nCnt = 0; nCnt < Singleton<MC_GameData>.getInstance.listL_Card.Count; nCnt++)
        {
            for (int nCnt2 = 0; nCnt2 < listL_Book.Count; nCnt2++)
            {
                if (Singleton<MC_GameData>.getInstance.listL_Card[nCnt].CARD_ID == listL_Book[nCnt2].CARD_ID)
                {
                    listL_Book[nCnt2].OWN_TYPE = 1;
                }
            }
        }
        Singleton<MC_GameData>.getInstance.listL_Book = listL_Book;
        Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(listL_Book);

        //////////////////////////////////////////   提供IDデータの登録
        Singleton<MC_GameData>.getInstance.setParams<ID_LIST>((Dictionary<string, System.Object>)this.dicJson["ID_LIST"]);
        // ID_LIST, L_SPECIAL_GACHA, L_BONUS_REWARD, ERR_CODE and SPECIAL_GACHA_RESULT_MESSAGE are
        // read without a ContainsKey check, unlike the keys further down, so the reply has to
        // carry each of them.
        Singleton<MC_LocalData>.getInstance.saveData<ID_LIST>(Singleton<MC_GameData>.getInstance.listIdList);

        //////////////////////////////////////////   スペシャルガチャ選択時の報酬データの登録
        //すべてのガチャの報酬データ登録
        Singleton<MC_GameData>.getInstance.setParams<L_SPECIAL_GACHA>((Dictionary<string, System.Object>)this.dicJson["L_SPECIAL_GACHA"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_SPECIAL_GACHA>(Singleton<MC_GameData>.getInstance.listL_SpecialGacha);

        //////////////////////////////////////////   特殊ガチャボーナスリザルトメッセージデータ登録
        Singleton<MC_GameData>.getInstance.setParams<L_BONUS_REWARD>((Dictionary<string, System.Object>)this.dicJson["L_BONUS_REWARD"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_BONUS_REWARD>(Singleton<MC_GameData>.getInstance.listL_BonusReward);


        //////////////////////////////////////////   エラーコードの確認
        Singleton<MC_Config>.getInstance.ERR_CODE = (int)(System.Int64)this.dicJson["ERR_CODE"];

        //////////////////////////////////////////   特殊ガチャエラーメッセージ
        Singleton<MC_Config>.getInstance.SPECIAL_GACHA_RESULT_MESSAGE = (string)this.dicJson["SPECIAL_GACHA_RESULT_MESSAGE"];

        //////////////////////////////////////////   交換ポイント
        if (this.dicJson.ContainsKey("U_EVENT_POINT") == true)
        {
            // U_EVENT_POINT is optional; when it is absent the stored event points are left as
            // they were.
            Singleton<MC_GameData>.getInstance.setParams<U_EVENT_POINT>((Dictionary<string, System.Object>)this.dicJson["U_EVENT_POINT"]);
            Singleton<MC_LocalData>.getInstance.saveData<U_EVENT_POINT>(Singleton<MC_GameData>.getInstance.listU_EventPoint);
        }

        //////////////////////////////////////////   ガチャ対象ガチャID
        if ((this.dicJson.ContainsKey("L_GACHA_LIST") == true) && (Singleton<MC_GameMaster>.getInstance.gachaStepUp == 1))
        {
            // L_GACHA_LIST is taken only while gachaStepUp is 1; otherwise listGachaEvent keeps
            // its earlier value even if the key is present.
            Singleton<MC_GameMaster>.getInstance.listGachaEvent = MC_Master.convartClass_fromDic<L_GACHA_LIST>((Dictionary<string, System.Object>)this.dicJson["L_GACHA_LIST"]);
        }

        //////////////////////////////////////////   ガチャチケット残数
        if (this.dicJson.ContainsKey("GACHA_TICKET_FLAG"))
        {
            if (this.dicJson["GACHA_TICKET_FLAG"] != null)
            {
                // The value is unboxed as long and then narrowed, because a direct (int) unbox of
                // a boxed long throws InvalidCastException. The same key handling repeats below:
                // an absent key leaves the old value, and a null value gives 0. For example,
                // GACHA_TICKET_FLAG null sets the flag to 0, while a missing GACHA_TICKET_FLAG
                // keeps the previous flag.
                Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag = (int)(System.Int64)this.dicJson["GACHA_TICKET_FLAG"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nGachaTicketFlag = 0;
            }
        }

        if (this.dicJson.ContainsKey("L_LIMITED_GACHA_TICKET"))
        {
            if (this.dicJson["L_LIMITED_GACHA_TICKET"] != null)
            {
                // The limited ticket count follows the same absent, null or long rule as the
                // ticket flag.
                Singleton<MC_GameMaster>.getInstance.nGachaTicketCount = (int)(System.Int64)this.dicJson["L_LIMITED_GACHA_TICKET"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nGachaTicketCount = 0;
            }
        }

        if (this.dicJson.ContainsKey("L_CONFIRM_GACHA_TICKET"))
        {
            if (this.dicJson["L_CONFIRM_GACHA_TICKET"] != null)
            {
                // The confirmed-rank ticket count follows the same rule.
                Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount = (int)(System.Int64)this.dicJson["L_CONFIRM_GACHA_TICKET"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nGachaTicketRankCount = 0;
            }
        }

        //////////////////////////////////////////   ボルテージポイント
        if (this.dicJson.ContainsKey("BEFORE_VOLTAGE_POINT"))
        {
            if (this.dicJson["BEFORE_VOLTAGE_POINT"] != null)
            {
                // The before and after voltage points are stored separately, so a result screen
                // can show the change between them; each follows the absent, null or long rule.
                Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint = (int)(System.Int64)this.dicJson["BEFORE_VOLTAGE_POINT"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nBeforeVoltagePoint = 0;
            }
        }

        if (this.dicJson.ContainsKey("AFTER_VOLTAGE_POINT"))
        {
            if (this.dicJson["AFTER_VOLTAGE_POINT"] != null)
            {
                Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint = (int)(System.Int64)this.dicJson["AFTER_VOLTAGE_POINT"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nAfterVoltagePoint = 0;
            }
        }

        if (this.dicJson.ContainsKey("MUSIC_VOLTAGE_CARD_LIST"))
        {
            if (this.dicJson["MUSIC_VOLTAGE_CARD_LIST"] != null)
            {
                // A present list is converted from the reply's dictionary; a null value gives a
                // fresh empty ID_LIST rather than null, and an absent key keeps the old list.
                Singleton<MC_GameMaster>.getInstance.listMusicVoltageCardList = MC_Master.convartClass_fromDic<ID_LIST>((Dictionary<string, System.Object>)this.dicJson["MUSIC_VOLTAGE_CARD_LIST"]);
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.listMusicVoltageCardList = new ID_LIST();
            }
        }

        if (this.dicJson.ContainsKey("MUSIC_VOLTAGE_ID_LIST"))
        {
            if (this.dicJson["MUSIC_VOLTAGE_ID_LIST"] != null)
            {
                // The music voltage id list follows the same rule as the card list above.
                Singleton<MC_GameMaster>.getInstance.listMusicVoltageIdList = MC_Master.convartClass_fromDic<ID_LIST>((Dictionary<string, System.Object>)this.dicJson["MUSIC_VOLTAGE_ID_LIST"]);
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.listMusicVoltageIdList = new ID_LIST();
            }
        }

        if (this.dicJson.ContainsKey("IS_VOLTAGE_COUNT"))
        {
            if (this.dicJson["IS_VOLTAGE_COUNT"] != null)
            {
                // The voltage count and over-count flags again use the absent, null or long rule.
                Singleton<MC_GameMaster>.getInstance.nIsVoltageCount = (int)(System.Int64)this.dicJson["IS_VOLTAGE_COUNT"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nIsVoltageCount = 0;
            }
        }

        if (this.dicJson.ContainsKey("IS_VOLTAGE_OVER_COUNT"))
        {
            if (this.dicJson["IS_VOLTAGE_OVER_COUNT"] != null)
            {
                Singleton<MC_GameMaster>.getInstance.nIsVoltageOverCount = (int)(System.Int64)this.dicJson["IS_VOLTAGE_OVER_COUNT"];
            }
            else
            {
                Singleton<MC_GameMaster>.getInstance.nIsVoltageOverCount = 0;
            }
        }

        if (this.dicJson.ContainsKey("L_MUSIC_VOLTAGE_REWARD"))
        {
            Singleton<MC_GameData>.getInstance.setParams<L_MUSIC_VOLTAGE_REWARD>((Dictionary<string, System.Object>)this.dicJson["L_MUSIC_VOLTAGE_REWARD"]);
            // The reward rows are saved as received and then appended to
            // MC_GameMaster.listMusicVoltageReward, which is added to rather than replaced, so
            // entries from earlier calls stay unless that list is cleared.
            Singleton<MC_LocalData>.getInstance.saveData<L_MUSIC_VOLTAGE_REWARD>(Singleton<MC_GameData>.getInstance.listL_MusicVoltageReward);

            for (int nCnt = 0; nCnt < Singleton<MC_GameData>.getInstance.listL_MusicVoltageReward.Count; nCnt++)
            {
                Singleton<MC_GameMaster>.getInstance.listMusicVoltageReward.Add(Singleton<MC_GameData>.getInstance.listL_MusicVoltageReward[nCnt]);
            }
        }

        if (this.dicJson.ContainsKey("L_ITEM_LIST"))
        {
            // The stored items are loaded before setParams parses the reply, so this list reflects
            // storage before this response; the reply rows alone are then saved.
            List<L_ITEM_LIST> listItemList = (List<L_ITEM_LIST>)Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>(null, MC_LocalData.E_CONDITION.AND);
            Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, System.Object>)this.dicJson["L_ITEM_LIST"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);

            // Example: local items 3 and 5, returned items 5 and 8 give 3, the returned 5, and 8.
            // The inner loop does not stop at the first match, so every local row sharing an
            // ITEM_ID is replaced.
            for (int nCnt = 0; nCnt < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; nCnt++)
            {
                bool bFound = false;
                for (int nCnt2 = 0; nCnt2 < listItemList.Count; nCnt2++)
                {
                    // Items already present locally are replaced; a returned item id with no
                    // local entry is appended to the merged list.
                    if (listItemList[nCnt2].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[nCnt].ITEM_ID)
                    {
                        listItemList[nCnt2] = Singleton<MC_GameData>.getInstance.listL_ItemList[nCnt];
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    listItemList.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[nCnt]);
                }
            }
            // After this, memory and storage hold the full local list with the updated and new entries.
            Singleton<MC_GameData>.getInstance.listL_ItemList = listItemList;

            // The merged list is written back, replacing the save of the reply rows just above.
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(listItemList);
        }

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }
        // COMPLETE is set on both the success and the failure callback paths.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }
}

/// <summary>
/// Expands the card box. It sends the stone cost, the limit before expansion and the owned stone
/// count, and stores the server's ERR_CODE in nCardBoxErrCode for the caller to inspect after the
/// callback.
/// </summary>
public class ExpandCardBoxAPI : MC_ApiBase
{
    private int nUserId;
    private int nStoneCnt;                                          //消費コスト
    private int nPossessionLimit;                                   //消費前の最大所持数
    private int nOwnedStone;                                        //ミクコイン所持数
    private string sUuid = string.Empty;

    //--------------------------------------------
    public ExpandCardBoxAPI(int nStoneCnt, int nPossessionLimit, int nOwnedStone, OnSuccess onSuccess)
    {
        this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        this.sUuid = Singleton<MC_Config>.getInstance.sUuId;
        this.nStoneCnt = nStoneCnt;
        this.nPossessionLimit = nPossessionLimit;
        this.nOwnedStone = nOwnedStone;
        this.onConnected = onSuccess;

        // The transaction id is built from the user id and uuid set just above.
        this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        this.wwwUnit.addParam("STONE_CNT", this.nStoneCnt);
        this.wwwUnit.addParam("POSSESSION_LIMIT", this.nPossessionLimit);
        this.wwwUnit.addParam("OWNED_STONE", this.nOwnedStone);
        // The endpoint is the card directory under sApiUrl, followed by phpName.
        this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/card/" + phpName;

    }

    public override void onCompleted(WWW www)
    {
        if (this.isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        MC_User.SetU_Status(dicJson);

        //////////////////////////////////////////   カード拡張が成功したかの判定
        Singleton<MC_GameMaster>.getInstance.nCardBoxErrCode = (int)(System.Int64)this.dicJson["ERR_CODE"];

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }
}

/// <summary>
/// The costume box counterpart of ExpandCardBoxAPI. It sends the same three values straight from
/// its arguments without keeping them in fields, and stores ERR_CODE in nCostumeBoxErrCode.
/// </summary>
public class ExpandCostumeBoxAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    //--------------------------------------------
    public ExpandCostumeBoxAPI(int nStoneCnt, int nPossessionLimit, int nOwnedStone, OnSuccess onSuccess)
    {
        this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        this.sUuid = Singleton<MC_Config>.getInstance.sUuId;
        this.onConnected = onSuccess;

        this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        this.wwwUnit.addParam("STONE_CNT", nStoneCnt);
        this.wwwUnit.addParam("POSSESSION_LIMIT", nPossessionLimit);
        this.wwwUnit.addParam("OWNED_STONE", nOwnedStone);
        this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/avatar" + phpName;

    }

    public override void onCompleted(WWW www)
    {
        if (this.isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        MC_User.SetU_Status(dicJson);

        //////////////////////////////////////////   アバター拡張が成功したかの判定
        Singleton<MC_GameMaster>.getInstance.nCostumeBoxErrCode = int.Parse(this.dicJson["ERR_CODE"].ToString());

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }
}

/// <summary>
/// Fetches quest area and stage status. Only the user id, uuid and transaction id are sent; the
/// reply must carry nine tables, while L_AREA_BGM and L_DOUBLE may be missing.
/// </summary>
public class GetAreaStageQuestAPI : MC_ApiBase
{
    private int nUserId;
    private string sUuid = string.Empty;

    //--------------------------------------------
    public GetAreaStageQuestAPI(OnSuccess onSuccess)
    {
        this.nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        this.sUuid = Singleton<MC_Config>.getInstance.sUuId;
        this.onConnected = onSuccess;

        this.sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);

        this.wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest/" + phpName;

    }

    public override void onCompleted(WWW www)
    {
        if (this.isError(www, true))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        //////////////////////////////////////////////////////////
        //マスターデータ格納
        Singleton<MC_GameData>.getInstance.setParams<L_AREA_STATUS>((Dictionary<string, System.Object>)this.dicJson["L_AREA_STATUS"]);
        // Each table is parsed into MC_GameData and then saved from the list setParams filled, so
        // the parse must come before the save.
        Singleton<MC_LocalData>.getInstance.saveData<L_AREA_STATUS>(Singleton<MC_GameData>.getInstance.listL_AreaStatus);

        Singleton<MC_GameData>.getInstance.setParams<L_STAGE_STATUS>((Dictionary<string, System.Object>)this.dicJson["L_STAGE_STATUS"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_STATUS>(Singleton<MC_GameData>.getInstance.listL_StageStatus);

        Singleton<MC_GameData>.getInstance.setParams<L_STAGE_MAP_STATUS>((Dictionary<string, System.Object>)this.dicJson["L_STAGE_MAP_STATUS"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_MAP_STATUS>(Singleton<MC_GameData>.getInstance.listL_StageMapStatus);

        Singleton<MC_GameData>.getInstance.setParams<L_STAGE_PICTURE_STATUS>((Dictionary<string, System.Object>)this.dicJson["L_STAGE_PICTURE_STATUS"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_PICTURE_STATUS>(Singleton<MC_GameData>.getInstance.listL_StagePictureStatus);

        Singleton<MC_GameData>.getInstance.setParams<L_STAGE_MAP_MELOPY_TEXT>((Dictionary<string, System.Object>)this.dicJson["L_STAGE_MAP_MELOPY_TEXT"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_MAP_MELOPY_TEXT>(Singleton<MC_GameData>.getInstance.listL_StageMapMelopyText);

        Singleton<MC_GameData>.getInstance.setParams<L_AREA_TALK>((Dictionary<string, System.Object>)this.dicJson["L_AREA_TALK"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_AREA_TALK>(Singleton<MC_GameData>.getInstance.listL_AreaTalk);

        Singleton<MC_GameData>.getInstance.setParams<L_STAGE_TALK>((Dictionary<string, System.Object>)this.dicJson["L_STAGE_TALK"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_TALK>(Singleton<MC_GameData>.getInstance.listL_StageTalk);

        Singleton<MC_GameData>.getInstance.setParams<L_QUEST_START_DETAIL_DATE>((Dictionary<string, System.Object>)this.dicJson["L_QUEST_START_DETAIL_DATE"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_QUEST_START_DETAIL_DATE>(Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate);

        Singleton<MC_GameData>.getInstance.setParams<L_EVENT_QUEST_START_DETAIL_DATE>((Dictionary<string, System.Object>)this.dicJson["L_EVENT_QUEST_START_DETAIL_DATE"]);
        Singleton<MC_LocalData>.getInstance.saveData<L_EVENT_QUEST_START_DETAIL_DATE>(Singleton<MC_GameData>.getInstance.listL_EventQuestStartDetailDate);

        // When L_AREA_BGM or L_DOUBLE is absent, the earlier stored copy stays in use.
        if (this.dicJson.ContainsKey("L_AREA_BGM") == true)
        {
            Singleton<MC_GameData>.getInstance.setParams<L_AREA_BGM>((Dictionary<string, System.Object>)this.dicJson["L_AREA_BGM"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_AREA_BGM>(Singleton<MC_GameData>.getInstance.listL_AreaBgm);
        }

        if (this.dicJson.ContainsKey("L_DOUBLE") == true)
        {
            Singleton<MC_GameData>.getInstance.setParams<L_DOUBLE>((Dictionary<string, System.Object>)this.dicJson["L_DOUBLE"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_DOUBLE>(Singleton<MC_GameData>.getInstance.listL_Double);
        }

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }
}

/// <summary>
/// Loads an asset bundle under its name as key. The four constructors differ in where the path,
/// hash, CRC and version come from, and in whether the caller's callback also receives a keyword
/// object.
/// </summary>
public class GetAssetBundleAPI : MC_ApiBase
{
    //--------------------------------------------
    public GetAssetBundleAPI(M_ASSET_BUNDLE_LIST cMAssetBundleList, OnAssetSuccess onSuccess)
    {

        // The bundle name is both the AssetBundleMng cache key and the name passed back in every
        // callback.
        this.sKey = cMAssetBundleList.ASSET_BUNDLE_NAME;

        this.onAssetConnected = onSuccess;
        // A bundle counts as cached only when it is registered and not null. In that case the
        // callback runs right here inside the constructor, the state is COMPLETE, and wwwUnit is
        // never set up.
        if ((Singleton<AssetBundleMng>.getInstance.isAssetBundle(sKey)) && (Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey) != null))
        {
            onSuccess(sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey));
            eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
            return;
        }

        // This overload puts the name into the URL. With domain D, path P and name N, the URL is
        // DP/N.
        this.wwwUnit.sUrl = _getUrl(Singleton<MC_Config>.getInstance.sAssetBundleUrl, cMAssetBundleList.ASSET_BUNDLE_PATH, cMAssetBundleList.ASSET_BUNDLE_NAME);
        this.wwwUnit.sHash = cMAssetBundleList.HASH;
        this.wwwUnit.sCrc = cMAssetBundleList.CRC;
        this.wwwUnit.nVersion = cMAssetBundleList.VERSION;
        // The timeout flag is turned off for bundle transfers.
        this.wwwUnit.bTimeout = false;

        Debug.Log(wwwUnit.sUrl);

        this.wwwUnit.eConnectType = Net_wwwMng.E_CONNECT_TYPE.ASSET;
    }

    //--------------------------------------------
    public GetAssetBundleAPI(M_ASSET_BUNDLE_LIST_2 cMAssetBundleList2, OnAssetSuccess onSuccess)
    {

        this.sKey = cMAssetBundleList2.ASSET_BUNDLE_NAME;
        this.onAssetConnected = onSuccess;
        if ((Singleton<AssetBundleMng>.getInstance.isAssetBundle(sKey)) && (Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey) != null))
        {
            onSuccess(sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey));
            eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
            return;
        }

        // These overloads keep the name in sPath and the URL is the domain plus the path only; for
        // example, D and P give DP. Both completion handlers use sPath as the PlayerPrefs version
        // key, and onCompleted also uses it as the local file name.
        this.wwwUnit.sPath = cMAssetBundleList2.ASSET_BUNDLE_NAME;
        this.wwwUnit.sUrl = _getUrl(Singleton<MC_Config>.getInstance.sAssetBundleUrl, cMAssetBundleList2.ASSET_BUNDLE_PATH);

        this.wwwUnit.sHash = cMAssetBundleList2.HASH;
        this.wwwUnit.sCrc = cMAssetBundleList2.CRC;
        this.wwwUnit.nVersion = cMAssetBundleList2.VERSION;
        this.wwwUnit.bTimeout = false;
        // A transfer that ends with an AssetBundleCreateRequest is handled by onCompleted_asset.
        this.wwwUnit.onDone_asset = onCompleted_asset;
        this.wwwUnit.eConnectType = Net_wwwMng.E_CONNECT_TYPE.ASSET;
    }

    //--------------------------------------------
    public GetAssetBundleAPI(M_ASSET_BUNDLE_LIST_2 cMAssetBundleList2, OnAssetSuccess_inKeyword onSuccess, System.Object objKeyward)
    {

        this.sKey = cMAssetBundleList2.ASSET_BUNDLE_NAME;
        // The keyword is stored and handed back with every result, so the caller can tell which
        // request finished. onAssetConnected stays null, and the completion handlers test for that
        // null to pick this callback.
        this.objKeyword = objKeyward;
        this.onAssetConnected_inKeyword = onSuccess;

        if ((Singleton<AssetBundleMng>.getInstance.isAssetBundle(sKey)) && (Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey) != null))
        {
            onSuccess(sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey), objKeyward);
            eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
            return;
        }

        this.wwwUnit.sPath = cMAssetBundleList2.ASSET_BUNDLE_NAME;
        this.wwwUnit.sUrl = _getUrl(Singleton<MC_Config>.getInstance.sAssetBundleUrl, cMAssetBundleList2.ASSET_BUNDLE_PATH);

        this.wwwUnit.sHash = cMAssetBundleList2.HASH;
        this.wwwUnit.sCrc = cMAssetBundleList2.CRC;
        this.wwwUnit.nVersion = cMAssetBundleList2.VERSION;
        this.wwwUnit.bTimeout = false;
        this.wwwUnit.onDone_asset = onCompleted_asset;
        this.wwwUnit.eConnectType = Net_wwwMng.E_CONNECT_TYPE.ASSET;
    }

    //--------------------------------------------
    public GetAssetBundleAPI(string sAssetPath, string sAssetName, string sHash, string sCrc, int nVersion, OnAssetSuccess onSuccess)
    {
        // Takes the same values as the M_ASSET_BUNDLE_LIST_2 overload, given as separate
        // arguments.
        this.sKey = sAssetName;
        this.onAssetConnected = onSuccess;
        if ((Singleton<AssetBundleMng>.getInstance.isAssetBundle(sKey)) && (Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey) != null))
        {
            onSuccess(sKey, Singleton<AssetBundleMng>.getInstance.getAssetBundle(sKey));
            eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
            return;
        }

        this.wwwUnit.sPath = sAssetName;
        this.wwwUnit.sUrl = _getUrl(Singleton<MC_Config>.getInstance.sAssetBundleUrl, sAssetPath);

        this.wwwUnit.sHash = sHash;
        this.wwwUnit.sCrc = sCrc;
        this.wwwUnit.nVersion = nVersion;
        this.wwwUnit.bTimeout = false;
        this.wwwUnit.onDone_asset = onCompleted_asset;
        this.wwwUnit.eConnectType = Net_wwwMng.E_CONNECT_TYPE.ASSET;
    }

    //--------------------------------------------
    private string _getUrl(string sDomain, string sPath)
    {
        // No separator is added between the domain and the path, so the domain must end with one
        // or the path must begin with one.
        return string.Format("{0}{1}", sDomain, sPath);
    }

    //--------------------------------------------
    private string _getUrl(string sDomain, string sPath, string sName)
    {
        return string.Format("{0}{1}/{2}", sDomain, sPath, sName);
    }

    //--------------------------------------------
    public override void onCompleted(WWW www)
    {
        // A null www ends the request as COMPLETE without any callback.
        if (www == null)
        {
            eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
            return;
        }

        //エラー判定
        if (Singleton<MC_ApiAssetMng>.getInstance.isAssetError(this, www))
        {
            // An asset error sets ERROR and returns without a callback.
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        //ローカル保存
        Singleton<AssetBundleMng>.getInstance.save(MC_Def.LOCAL_ASSETBUNDLE_DIR + this.wwwUnit.sPath + ".pack", www.bytes);
        // The file and the version record are written before the state check, so they are stored
        // even when the transfer did not reach DONE.
        Singleton<MC_PlayerPrefs>.getInstance.setData(this.wwwUnit.sPath, this.wwwUnit.nVersion.ToString());

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            // The bundle is registered under sKey before the callback, so a later request for the
            // same name is answered from the cache in its constructor.
            Singleton<AssetBundleMng>.getInstance.add(this.sKey, www.assetBundle, AssetBundleMng.E_LOAD_TYPE.GAME);
            if (this.onAssetConnected != null)
            {
                onAssetConnected(sKey, www.assetBundle);
            }
            else
            {
                onAssetConnected_inKeyword(sKey, www.assetBundle, this.objKeyword);
            }
        }
        else
        {
            if (null != www.assetBundle)
            {
                // On failure, Unload(true) also releases any objects already loaded from the
                // bundle, and the callback receives null in place of the bundle.
                www.assetBundle.Unload(true);
            }
            if (this.onAssetConnected != null)
            {
                onAssetConnected(sKey, null);
            }
            else
            {
                onAssetConnected_inKeyword(sKey, null, this.objKeyword);
            }
        }
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }

    //--------------------------------------------
    public void onCompleted_asset(AssetBundleCreateRequest asset)
    {
        //エラー判定
        if (Singleton<MC_ApiAssetMng>.getInstance.isClientError_asset(this, asset))
        {
            // On a load error, the version record for sPath is deleted and MC_ApiAssetMng is asked
            // to reconnect. This method then returns without a callback and without changing
            // eApiState.
            Debug.Log("Local Load Error : " + this.sKey);
            Singleton<MC_PlayerPrefs>.getInstance.delete(this.wwwUnit.sPath);
            Singleton<MC_ApiAssetMng>.getInstance.reConnect();
            return;
        }

        // Only the version is recorded here; this path writes no file.
        Singleton<MC_PlayerPrefs>.getInstance.setData(this.wwwUnit.sPath, this.wwwUnit.nVersion.ToString());

        //通信
        if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            Singleton<AssetBundleMng>.getInstance.add(this.sKey, asset.assetBundle, AssetBundleMng.E_LOAD_TYPE.GAME);
            if (this.onAssetConnected != null)
            {
                onAssetConnected(sKey, asset.assetBundle);
            }
            else
            {
                onAssetConnected_inKeyword(sKey, asset.assetBundle, this.objKeyword);
            }
        }
        else
        {
            if (null != asset.assetBundle)
            {
                // As in onCompleted, a failed transfer frees the bundle and reports null to
                // whichever callback is set.
                asset.assetBundle.Unload(true);
            }
            if (this.onAssetConnected != null)
            {
                onAssetConnected(sKey, null);
            }
            else
            {
                onAssetConnected_inKeyword(sKey, null, this.objKeyword);
            }
        }


        // COMPLETE is reached on both callback paths, but not on the load error path above.
        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
        return;
    }
}
