/*
 * Sends a card power-up request naming the target card and a list of material IDs. On success it
 * folds the server's updated card, card-power and item rows into the lists already held locally.
 * Each merge loads the stored list, copies the response into MC_GameData, then patches the loaded
 * list and writes it back to both MC_GameData and MC_LocalData. Deck statuses and user status are
 * refreshed after the merges. The SUCCESS value is stored in MC_GameMaster before onConnected
 * fires.
 */
using UnityEngine;
using System.Collections.Generic;

// // ユーザーカードを強化
public class PowerUserCardAPI : MC_ApiBase {
	private int         nUserId         = 0;
	private string      sUuid           = string.Empty;

	public PowerUserCardAPI(int nPowerCardId, List<string> listCardId, MC_ApiBase.OnSuccess onSuccess)
	{
        nUserId                         = int.Parse(MC_Config.getInstance.sUserId);
		sUuid						    = MC_Config.getInstance.sUuId;
		onConnected					    = onSuccess;

		this.sTransactionId = MC_ApiMng.getInstance.createTransactionID(this.nUserId, this.sUuid);
		
		this.wwwUnit.addParam("USER_ID", this.nUserId);
        this.wwwUnit.addParam("UUID", this.sUuid);
        this.wwwUnit.addParam("TRANSACTIONID", this.sTransactionId);
        // ITEM_ID_LIST is passed to addParam as the list object itself, and addParam decides how
        // it is encoded.
        this.wwwUnit.addParam("POWER_CARD_ID", nPowerCardId);
        this.wwwUnit.addParam("ITEM_ID_LIST", listCardId);

        wwwUnit.sUrl = MC_Config.getInstance.sApiUrl + "/mix" + this.phpName;
	}

	public override void onCompleted(WWW www)
	{
		if(this.isError(www, true)) {
            this.eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

        // Loaded before setParam replaces cL_Card, so the list holds the stored cards as they were
        // before this response.
        List<L_CARD> listL_Card = MC_LocalData.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);

        MC_GameData.getInstance.setParam<L_CARD>((Dictionary<string, object>)this.dicJson["L_CARD"]);
        MC_LocalData.getInstance.saveData<L_CARD>(MC_GameData.getInstance.cL_Card);

        // Replaces only the first card whose ID matches the returned card. If no stored card
        // matches, the list is saved unchanged and the returned card is not added.
        for (int i = 0; i < listL_Card.Count; i++) {
            if (MC_GameData.getInstance.cL_Card.ID == listL_Card[i].ID) {
                listL_Card[i] = MC_GameData.getInstance.cL_Card;
                break;
            }
        }

        MC_GameData.getInstance.listL_Card = listL_Card;
        MC_LocalData.getInstance.saveData<L_CARD>(listL_Card);

        List<L_CARD_POWER> listL_CardPower = MC_LocalData.getInstance.loadData<L_CARD_POWER>(null, MC_LocalData.E_CONDITION.AND);
        MC_GameData.getInstance.setParam<L_CARD_POWER>((Dictionary<string, object>)this.dicJson["L_CARD_POWER"]);
        MC_LocalData.getInstance.saveData<L_CARD_POWER>(MC_GameData.getInstance.cL_CardPower);

        // Unlike the card merge, a card-power row whose ID_CARD_ID has no stored match is
        // appended. For example, stored rows for cards 1 and 2 plus a returned row for card 3
        // leave three rows.
        bool isUpdate = false;
        for (int i = 0; i < listL_CardPower.Count; i++) {
            if (MC_GameData.getInstance.cL_CardPower.ID_CARD_ID == listL_CardPower[i].ID_CARD_ID) {
                listL_CardPower[i] = MC_GameData.getInstance.cL_CardPower;
                isUpdate = true;
                break;
            }
        }

        if (!isUpdate) {
            listL_CardPower.Add(MC_GameData.getInstance.cL_CardPower);
        }
        MC_GameData.getInstance.listL_CardPower = listL_CardPower;

        MC_LocalData.getInstance.saveData<L_CARD_POWER>(listL_CardPower);

        // Reloads the rows keyed by ID_CARD_ID and merges that dictionary into MC_GameData; a null
        // result skips the merge.
        Dictionary<string, L_CARD_POWER> dicL_CardPower = MC_LocalData.getInstance.loadData<L_CARD_POWER>("ID_CARD_ID", null, MC_LocalData.E_CONDITION.AND);

        if (dicL_CardPower != null) {
            MC_GameData.getInstance.mergeParamDic<L_CARD_POWER>(dicL_CardPower);
        }

        if (this.dicJson.ContainsKey("L_ITEM_LIST")) {
            List<L_ITEM_LIST> listL_ItemList_Temp = MC_LocalData.getInstance.loadData<L_ITEM_LIST>(null, MC_LocalData.E_CONDITION.AND);
            MC_GameData.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)this.dicJson["L_ITEM_LIST"]);
            MC_LocalData.getInstance.saveData<L_ITEM_LIST>(MC_GameData.getInstance.listL_ItemList);

            // Each returned item replaces every local entry with the same ITEM_ID. Returned items
            // with no local entry are appended to the saved list.
            for (int i = 0; i < MC_GameData.getInstance.listL_ItemList.Count; i++) {
                bool bFound = false;
                for (int j = 0; j < listL_ItemList_Temp.Count; j++) {
                    if (listL_ItemList_Temp[j].ITEM_ID == MC_GameData.getInstance.listL_ItemList[i].ITEM_ID) {
                        listL_ItemList_Temp[j] = MC_GameData.getInstance.listL_ItemList[i];
                        bFound = true;
                    }
                }
                if (!bFound) {
                    listL_ItemList_Temp.Add(MC_GameData.getInstance.listL_ItemList[i]);
                }
            }

            // Example: stored items 5 and 7 with returned items 7 and 9 become 5, the returned 7,
            // then 9.
            MC_GameData.getInstance.listL_ItemList = listL_ItemList_Temp;
            MC_LocalData.getInstance.saveData<L_ITEM_LIST>(listL_ItemList_Temp);
        }

        // U_DECK_STATUS is read without a ContainsKey check, so a response without it throws. The
        // PvP and raid deck statuses are optional and stay as they were when absent.
        MC_GameData.getInstance.setParams<U_DECK_STATUS>((Dictionary<string, object>)this.dicJson["U_DECK_STATUS"]);
        MC_LocalData.getInstance.saveData<U_DECK_STATUS>(MC_GameData.getInstance.listU_DeckStatus);
        if (this.dicJson.ContainsKey("U_PVP_DECK_STATUS")) {
            MC_GameData.getInstance.setParams<U_PVP_DECK_STATUS>((Dictionary<string, object>)this.dicJson["U_PVP_DECK_STATUS"]);
            MC_LocalData.getInstance.saveData<U_PVP_DECK_STATUS>(MC_GameData.getInstance.listU_PvPDeckStatus);
        }

        if (this.dicJson.ContainsKey("U_RAID_DECK_STATUS"))
        {
            MC_GameData.getInstance.setParams<U_RAID_DECK_STATUS>((Dictionary<string, object>) this.dicJson["U_RAID_DECK_STATUS"]);
            MC_LocalData.getInstance.saveData<U_RAID_DECK_STATUS>(MC_GameData.getInstance.listU_RaidDeckStatus);
        }
		MC_User.SetU_Status(this.dicJson);

        // Calling ToString before int.Parse accepts SUCCESS whether it arrives as a boxed number
        // or a numeric string.
        MC_GameMaster.getInstance.nUserCardSuccess = int.Parse(this.dicJson["SUCCESS"].ToString());

		if(this.wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE) {
            this.onConnected(true);
		}
		else {
            this.onConnected(false);
		}

		this.eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
