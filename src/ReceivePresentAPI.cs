/*
 * Sends the chosen present IDs and a page number to the present endpoint. When the response
 * arrives, it folds the returned records into the game data in memory and into the local save. The
 * constructor only queues parameters and the URL on wwwUnit. onCompleted then reads dicJson once
 * isError has passed. Each optional section (cards, books, avatar items, avatar books, materials,
 * backgrounds, items) is merged by key with the list loaded from local storage, written back and
 * saved. The book step reads the card list that the card step has just rewritten, so the order of
 * the sections matters.
 */
using System.Collections.Generic;
using UnityEngine;


public class ReceivePresentAPI : MC_ApiBase
{
    /// <summary>
    /// sUuid and nUserId are read from MC_Config once, at construction, and reused for both the
    /// transaction ID and the request parameters.
    /// </summary>
    private string sUuid = string.Empty;
    private int nUserId = 0;
    /// <summary>
    /// int.Parse on the configured user ID throws FormatException before any parameter is added if
    /// that string is not a whole number. onSuccess is kept as onConnected and only called later
    /// from onCompleted.
    /// </summary>
    public ReceivePresentAPI(List<int> listPresentId, int nPageNum, OnSuccess onSuccess)
    {
        nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
        // The transaction ID is built from the same user ID and UUID sent beside it, so both must
        // be read first.
        sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
        wwwUnit.addParam("USER_ID", nUserId);
        wwwUnit.addParam("UUID", sUuid);
        wwwUnit.addParam("TRANSACTIONID", sTransactionId);
        wwwUnit.addParam("PRESENT_ID_LIST", listPresentId);
        wwwUnit.addParam("PAGE_NUM", nPageNum);
        // The URL is the configured API base, then "/present", then phpName.
        wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/present" + phpName;
    }

    /// <summary>
    /// On error it sets ERROR and returns without calling onConnected. Otherwise it applies each
    /// section in turn and stores the success flag and page number on MC_GameMaster. It then calls
    /// onConnected and only after that sets COMPLETE.
    /// </summary>
    public override void onCompleted(WWW www)
    {
        // WebAPI呼び出し時の共通処理
        if (isError(www))
        {
            eApiState = MC_ApiMng.E_API_STATE.ERROR;
            return;
        }
        // 各Prefabの呼び出し時の処理
        Singleton<MC_GameData>.getInstance.setParams<ID_LIST>((Dictionary<string, object>)dicJson["ID_LIST"]);
        Singleton<MC_LocalData>.getInstance.saveData<ID_LIST>(Singleton<MC_GameData>.getInstance.listIdList);
        // Each optional section below runs only when its key is present and its dictionary is not
        // empty. An empty dictionary leaves both local and in-memory data as they were.
        if (dicJson.ContainsKey("U_STATUS"))
        {
            Dictionary<string, object> dicParamU_STATUS = (Dictionary<string, object>)dicJson["U_STATUS"];
            if (dicParamU_STATUS.Count > 0)
            {
                // The whole response, not the U_STATUS sub-dictionary, is handed to SetU_Status;
                // the count check only decides whether it is called.
                MC_User.SetU_Status(dicJson);
            }
        }

        
        if (dicJson.ContainsKey("L_CARD"))
        {
            Dictionary<string, object> dicParamL_CARD = (Dictionary<string, object>)dicJson["L_CARD"];
            if (dicParamL_CARD.Count > 0)
            {
                Dictionary<string,L_CARD> dicGetCard = new Dictionary<string, L_CARD>();
                // Stored cards are loaded before setParams runs. listGetCard then holds whatever
                // listL_Card contains after that call.
                List<L_CARD> listUserCards = new List<L_CARD>(Singleton<MC_LocalData>.getInstance.loadData<L_CARD>());
                Singleton<MC_GameData>.getInstance.setParams<L_CARD>((Dictionary<string, object>)dicJson["L_CARD"]);
                List<L_CARD> listGetCard = new List<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
                // Stored cards go into dicGetCard first, so when a received card has an ID already
                // stored, the stored record is kept and the received one is dropped. For example,
                // stored ID 5 with received IDs 5 and 7 gives the stored 5 plus the received 7.
                // Duplicate IDs within one list keep only the first.
                for (int i = 0;i < listUserCards.Count;i++)
                {
                    if (!dicGetCard.ContainsKey(listUserCards[i].ID.ToString()))
                    {
                        dicGetCard.Add(listUserCards[i].ID.ToString(), listUserCards[i]);
                    }
                }
                for (int i=0;i< listGetCard.Count;i++)
                {
                    if (!dicGetCard.ContainsKey(listGetCard[i].ID.ToString()))
                    {
                        dicGetCard.Add(listGetCard[i].ID.ToString(), listGetCard[i]);
                    }
                }
                listUserCards = null;
                listGetCard = null;

                List<L_CARD> listTmpAllCard = new List<L_CARD>();
                // Null records are left out of the list passed to copyParams. dicGetCard still
                // holds them, and that same dictionary becomes dicL_Card below.
                foreach (var all in dicGetCard.Values)
                {
                    if (all != null)
                    {
                        listTmpAllCard.Add(all);
                    }
                }
                // copyParams is given the merged list, and the save that follows writes listL_Card
                // as it stands after that call. dicL_Card is assigned the merge dictionary keyed
                // by ID string.
                Singleton<MC_GameData>.getInstance.copyParams<L_CARD>(listTmpAllCard);
                Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(Singleton<MC_GameData>.getInstance.listL_Card);
                Singleton<MC_GameData>.getInstance.dicL_Card = dicGetCard;
            }
        }
        if (dicJson.ContainsKey("L_BOOK"))
        {
            Dictionary<string, object> dicParamL_BOOK = (Dictionary<string, object>)dicJson["L_BOOK"];
            if (dicParamL_BOOK.Count > 0)
            {
                // Books are keyed by CARD_ID instead of ID, and stored books again take precedence
                // over received books with the same CARD_ID.
                Dictionary<string,L_BOOK> dicGetBooks = new Dictionary<string, L_BOOK>();
                List<L_BOOK> listBooks = new List<L_BOOK>(Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>());
                Singleton<MC_GameData>.getInstance.setParams<L_BOOK>((Dictionary<string, object>)dicJson["L_BOOK"]);
                List<L_BOOK> listGetBook = new List<L_BOOK>(Singleton<MC_GameData>.getInstance.listL_Book);

                for (int i=0;i<listBooks.Count;i++)
                {
                    if (!dicGetBooks.ContainsKey(listBooks[i].CARD_ID.ToString()))
                    {
                        dicGetBooks.Add(listBooks[i].CARD_ID.ToString(), listBooks[i]);
                    }
                }
                for (int i=0;i< listGetBook.Count;i++)
                {
                    if (!dicGetBooks.ContainsKey(listGetBook[i].CARD_ID.ToString()))
                    {
                        dicGetBooks.Add(listGetBook[i].CARD_ID.ToString(), listGetBook[i]);
                    }
                }
                listBooks = null;
                listGetBook = null;
                List<L_BOOK> listTmpAllBooks = new List<L_BOOK>();

                foreach (var all in dicGetBooks.Values)
                {
                    if (all != null)
                    {
                        // listL_Card here is what the card step left when L_CARD was present, or
                        // the earlier list otherwise. A book whose CARD_ID matches any held card
                        // gets OWN_TYPE 1. This code never sets any book back to another value.
                        foreach (var card in Singleton<MC_GameData>.getInstance.listL_Card) {
                            if (all.CARD_ID == card.CARD_ID)
                            {
                                all.OWN_TYPE = 1;
                                break;
                            }
                        }
                        listTmpAllBooks.Add(all);
                    }
                }

                Singleton<MC_GameData>.getInstance.copyParams<L_BOOK>(listTmpAllBooks);
                Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>(Singleton<MC_GameData>.getInstance.listL_Book);
            }
        }
        if (dicJson.ContainsKey("L_USER_AVATAR_ITEM"))
        {
            Dictionary<string, object> dicParamL_USER_AVATAR_ITEM = (Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"];
            if (dicParamL_USER_AVATAR_ITEM.Count > 0)
            {
                // Same merge keyed by ID with stored items first; the Count checks only skip loops
                // that would do nothing.
                Dictionary<string,L_USER_AVATAR_ITEM> dicTmpAvatarItem = new Dictionary<string, L_USER_AVATAR_ITEM>();
                List<L_USER_AVATAR_ITEM> listAvatarItem = new List<L_USER_AVATAR_ITEM>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>());
                Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"]);
                List<L_USER_AVATAR_ITEM> listGetAvatarItem = new List<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
                if (listAvatarItem.Count > 0)
                {
                    for (int i = 0; i < listAvatarItem.Count; i++)
                    {
                        if (!dicTmpAvatarItem.ContainsKey(listAvatarItem[i].ID.ToString()))
                        {
                            dicTmpAvatarItem.Add(listAvatarItem[i].ID.ToString(), listAvatarItem[i]);
                        }
                    }
                }
                if (listGetAvatarItem.Count > 0) {
                    for (int i = 0; i < listGetAvatarItem.Count; i++)
                    {
                        if (!dicTmpAvatarItem.ContainsKey(listGetAvatarItem[i].ID.ToString()))
                        {
                            dicTmpAvatarItem.Add(listGetAvatarItem[i].ID.ToString(), listGetAvatarItem[i]);
                        }
                        // Each received item is also added to dicL_UserAvatarItem unless its ID is
                        // already a key there, so an existing dictionary entry is never replaced
                        // by a received one.
                        if (!Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey(listGetAvatarItem[i].ID.ToString()))
                        {
                            Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add(listGetAvatarItem[i].ID.ToString(), listGetAvatarItem[i]);
                        }
                    }
                }
                listAvatarItem = null;
                listGetAvatarItem = null;
                List<L_USER_AVATAR_ITEM> listTmpAvatarItem = new List<L_USER_AVATAR_ITEM>();

                foreach (var all in dicTmpAvatarItem.Values)
                {
                    if (all != null)
                    {
                        listTmpAvatarItem.Add(all);
                    }
                }

                Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_ITEM>(listTmpAvatarItem);
                Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
            }
        }

        if (dicJson.ContainsKey("L_USER_AVATAR_BOOK"))
        {
            Dictionary<string, object> dicParamL_USER_AVATAR_BOOK = (Dictionary<string, object>)dicJson["L_USER_AVATAR_BOOK"];
            if (dicParamL_USER_AVATAR_BOOK.Count > 0)
            {
                // Same merge as the avatar items, keyed by ID with stored entries taking
                // precedence.
                Dictionary<string, L_USER_AVATAR_BOOK> dicTmpAvatarBook = new Dictionary<string, L_USER_AVATAR_BOOK>();
                List<L_USER_AVATAR_BOOK> listAvatarBook = new List<L_USER_AVATAR_BOOK>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>());
                Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)dicJson["L_USER_AVATAR_BOOK"]);
                List<L_USER_AVATAR_BOOK> listGetAvatarBook = new List<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
                if (listAvatarBook.Count > 0)
                {
                    for (int i = 0; i < listAvatarBook.Count; i++)
                    {
                        if (!dicTmpAvatarBook.ContainsKey(listAvatarBook[i].ID.ToString()))
                        {
                            dicTmpAvatarBook.Add(listAvatarBook[i].ID.ToString(), listAvatarBook[i]);
                        }
                    }
                }
                if (listGetAvatarBook.Count > 0)
                {
                    for (int i = 0; i < listGetAvatarBook.Count; i++)
                    {
                        if (!dicTmpAvatarBook.ContainsKey(listGetAvatarBook[i].ID.ToString()))
                        {
                            dicTmpAvatarBook.Add(listGetAvatarBook[i].ID.ToString(), listGetAvatarBook[i]);
                        }
                        // The merge dictionary is keyed by ID, but dicL_UserAvatarBook is keyed by
                        // AVATAR_ITEM_ID. Two received entries with different IDs but the same
                        // AVATAR_ITEM_ID therefore both reach the list, but only the first reaches
                        // the dictionary.
                        if (!Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.ContainsKey(listGetAvatarBook[i].AVATAR_ITEM_ID.ToString()))
                        {
                            Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.Add(listGetAvatarBook[i].AVATAR_ITEM_ID.ToString(), listGetAvatarBook[i]);
                        }
                    }
                }
                listAvatarBook = null;
                listGetAvatarBook = null;
                List<L_USER_AVATAR_BOOK> listTmpAvatarBook = new List<L_USER_AVATAR_BOOK>();

                foreach (var all in dicTmpAvatarBook.Values)
                {
                    if (all != null)
                    {
                        listTmpAvatarBook.Add(all);
                    }
                }

                Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_BOOK>(listTmpAvatarBook);
                Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
            }
        }

        if (dicJson.ContainsKey("L_USER_AVATAR_MATERIAL"))
        {
            Dictionary<string, object> dicParamL_USER_AVATAR_MATERIA = (Dictionary<string, object>)dicJson["L_USER_AVATAR_MATERIAL"];
            if (dicParamL_USER_AVATAR_MATERIA.Count > 0)
            {
                Dictionary<string, L_USER_AVATAR_MATERIAL> dicTmpAvatarMaterial = new Dictionary<string, L_USER_AVATAR_MATERIAL>();
                List<L_USER_AVATAR_MATERIAL> listAvatarMaterial = new List<L_USER_AVATAR_MATERIAL>(Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>());
                Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)dicJson["L_USER_AVATAR_MATERIAL"]);
                List<L_USER_AVATAR_MATERIAL> listGetAvatarMaterial= new List<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
                
                // Unlike the card, book and avatar sections, received materials are added first,
                // so a received material wins over a stored one with the same ID. For example,
                // stored ID 3 and received ID 3 keep the received 3.
                for (int i = 0;i< listGetAvatarMaterial.Count;i++)
                {
                    if (!dicTmpAvatarMaterial.ContainsKey(listGetAvatarMaterial[i].ID.ToString()))
                    {
                        dicTmpAvatarMaterial.Add(listGetAvatarMaterial[i].ID.ToString(), listGetAvatarMaterial[i]);
                    }
                }
                for (int i = 0; i < listAvatarMaterial.Count; i++)
                {
                    if (!dicTmpAvatarMaterial.ContainsKey(listAvatarMaterial[i].ID.ToString()))
                    {
                        dicTmpAvatarMaterial.Add(listAvatarMaterial[i].ID.ToString(), listAvatarMaterial[i]);
                    }
                }
                listAvatarMaterial = null;
                listGetAvatarMaterial = null;
                List<L_USER_AVATAR_MATERIAL> listTmpAvatarMaterial = new List<L_USER_AVATAR_MATERIAL>();

                foreach (var all in dicTmpAvatarMaterial.Values)
                {
                    if (all != null)
                    {
                        listTmpAvatarMaterial.Add(all);
                    }
                }
                
                Singleton<MC_GameData>.getInstance.copyParams<L_USER_AVATAR_MATERIAL>(listTmpAvatarMaterial);
                Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
            }
 
        }

        // Background entries arrive under BG_LIST but are handled as U_BACKGROUND and keyed by
        // BG_ID.
        if (dicJson.ContainsKey("BG_LIST"))
        {
            Dictionary<string, object> dicParamBG_LIST = (Dictionary<string, object>)dicJson["BG_LIST"];

            if (dicParamBG_LIST.Count > 0)
            {
                Dictionary<string, U_BACKGROUND> dicTmpUBackGround = new Dictionary<string, U_BACKGROUND>();
                List<U_BACKGROUND> listUserBg = new List<U_BACKGROUND>(Singleton<MC_LocalData>.getInstance.loadData<U_BACKGROUND>());
                Singleton<MC_GameData>.getInstance.setParams<U_BACKGROUND>((Dictionary<string, object>)dicJson["BG_LIST"]);
                List<U_BACKGROUND> listGetBg = new List<U_BACKGROUND>(Singleton<MC_GameData>.getInstance.listU_Bg);

                // Received backgrounds are inserted first, so they override stored backgrounds
                // with the same BG_ID, as materials do.
                for (int i = 0;i< listGetBg.Count;i++)
                {
                    if (!dicTmpUBackGround.ContainsKey(listGetBg[i].BG_ID.ToString()))
                    {
                        dicTmpUBackGround.Add(listGetBg[i].BG_ID.ToString(), listGetBg[i]);
                    }
                }

                for (int i = 0; i < listUserBg.Count; i++)
                {
                    if (!dicTmpUBackGround.ContainsKey(listUserBg[i].BG_ID.ToString()))
                    {
                        dicTmpUBackGround.Add(listUserBg[i].BG_ID.ToString(), listUserBg[i]);
                    }
                }
                listUserBg = null;
                listGetBg = null;
                List<U_BACKGROUND> listTmpUserBg = new List<U_BACKGROUND>();

                foreach (var all in dicTmpUBackGround.Values)
                {
                    if (all != null)
                    {
                        listTmpUserBg.Add(all);
                    }
                }

                Singleton<MC_GameData>.getInstance.copyParams<U_BACKGROUND>(listTmpUserBg);
                Singleton<MC_LocalData>.getInstance.saveData<U_BACKGROUND>(Singleton<MC_GameData>.getInstance.listU_Bg);
            }
        }

        // Items already saved locally are updated; an item ID the server sends that is not in
        // the local list is appended to the final list.
        if (dicJson.ContainsKey("L_ITEM_LIST"))
        {
            // This section has no empty check; the key alone starts it. The received list is saved
            // first, and the merged list overwrites that save at the end.
            List<L_ITEM_LIST> listItemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>();
            Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)dicJson["L_ITEM_LIST"]);
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);

            for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++)
            {
                bool bFound = false;
                // The inner loop does not break, so every stored entry with a matching ITEM_ID is
                // replaced. For example, stored IDs [4, 9, 4] with a received 4 give [received 4,
                // 9, received 4], and a received 12 would be appended after them.
                for (int j = 0; j < listItemList.Count; j++)
                {
                    if (listItemList[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
                    {
                        listItemList[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
                        bFound = true;
                    }
                }
                if (!bFound)
                {
                    listItemList.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
                }
            }

            // listL_ItemList is replaced by the merged list, which keeps the stored order with new
            // IDs at the end.
            Singleton<MC_GameData>.getInstance.listL_ItemList = listItemList;
            Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(listItemList);
        }

        // IS_SUCCESS and PAGE_NUM are required, and a missing key throws. bool.Parse accepts only
        // "True" or "False" text in any case, so a value such as 1 throws FormatException.
        Singleton<MC_GameMaster>.getInstance.bPresentIsSuccess =
            bool.Parse(dicJson["IS_SUCCESS"].ToString());
        Singleton<MC_GameMaster>.getInstance.nPresentPageNum =
            int.Parse(dicJson["PAGE_NUM"].ToString());

        // onConnected receives true only when wwwUnit reports DONE. eApiState becomes COMPLETE
        // after the callback returns, whichever value it was given.
        if(wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            onConnected(true);
        }
        else
        {
            onConnected(false);
        }

        eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
    }
}
