/*
 * Prepares a PvP match for a deck and opponent. When STATUS is 0, it copies the returned match
 * status, users and decks into MC_GameData and saves them locally. The STATUS value goes to
 * MC_GameMaster whichever branch runs, and IS_HOLDING is written afterward whenever isError
 * passes.
 */
using UnityEngine;
using System.Collections.Generic;

// // プレイヤー準備
public class PreparePvpAPI : MC_ApiBase {
    private int nUserId    = 0;
    private string sUuid       = string.Empty;

    public PreparePvpAPI(int nDeckId, int nPlayerId, int nIsPlaying, MC_ApiBase.OnSuccess onSuccess)
    {
        nUserId = int.Parse(MC_Config.getInstance.sUserId);
        sUuid = MC_Config.getInstance.sUuId;
        onConnected = onSuccess;

        this.sTransactionId = MC_ApiMng.getInstance.createTransactionID(this.nUserId, this.sUuid);

        this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        this.wwwUnit.addParam("DECK_ID", nDeckId);
        this.wwwUnit.addParam("PLAYER_ID", nPlayerId);

        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/pvp" + this.phpName;
    }

    public override void onCompleted(WWW www)
    {
        if (this.isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }

        // Calling ToString before int.Parse accepts the status as a boxed number or a numeric
        // string.
        MC_GameMaster.getInstance.nPvpStatus = int.Parse(this.dicJson["STATUS"].ToString());
        // A non-zero STATUS skips all three sets, leaving the previous match data in memory and
        // storage.
        if (MC_GameMaster.getInstance.nPvpStatus == 0)
        {
            MC_GameData.getInstance.setParam<L_TEMP_PVP_STATUS>((Dictionary<string, object>)this.dicJson["L_TEMP_PVP_STATUS"]);
            MC_LocalData.getInstance.saveData<L_TEMP_PVP_STATUS>(MC_GameData.getInstance.cL_TempPvpStatus);

            MC_GameData.getInstance.setParams<L_TEMP_PVP_USER>((Dictionary<string, object>)this.dicJson["L_TEMP_PVP_USER"]);
            MC_LocalData.getInstance.saveData<L_TEMP_PVP_USER>(MC_GameData.getInstance.listL_TempPvpUser);

            MC_GameData.getInstance.setParams<L_TEMP_PVP_DECK>((Dictionary<string, object>)this.dicJson["L_TEMP_PVP_DECK"]);
            MC_LocalData.getInstance.saveData<L_TEMP_PVP_DECK>(MC_GameData.getInstance.listL_TempPvpDeck);
        }
        // This line sits outside the STATUS check, so when STATUS is non-zero IS_HOLDING is
        // written onto whatever cL_TempPvpStatus already holds. The key must be present, or the
        // indexer throws.
        MC_GameData.getInstance.cL_TempPvpStatus.IS_HOLDING = int.Parse(this.dicJson["IS_HOLDING"].ToString());

        if (this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
        }
        else {
            this.onConnected(false);
        }

        this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
