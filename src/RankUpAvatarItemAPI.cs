/*
 * Sends a rank-up request for one avatar item at a given rank, then merges the server's changed
 * rows into the stored avatar, avatar book, avatar item and material lists. For each list, the
 * stored copy is loaded first and the reply is loaded into MC_GameData and saved. That partial
 * list is then merged into the stored copy, and the merged result is saved over it, so the final
 * saved data is the merge. Deck status, user status and ERR_CODE are also taken from the reply,
 * and the callback reports only wwwUnit.state.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class RankUpAvatarItemAPI : MC_ApiBase
{
	const string phpName = "/rankUpAvatarItem.php?";
	private int nUserId;
	private string sUuid = string.Empty;

	public RankUpAvatarItemAPI(int nU_AvatarItemId, int nRank, OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
        sUuid = Singleton<MC_Config>.getInstance.sUuId;
        onConnected = onSuccess;
		
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);

		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		wwwUnit.addParam("U_AVATAR_ITEM_ID", nU_AvatarItemId);
		wwwUnit.addParam("RANK", nRank);
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/avatar" + phpName;
	}

	public override void onCompleted(WWW www)
	{
		if (isError(www))
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}

		// The stored list must be loaded before setParams and saveData below, because that save
		// overwrites storage with only the server's rows.
		List<L_USER_AVATAR> listUserAvatar_local = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(null);

		//リB=ユーザーアバター取得
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR>((Dictionary<string, object>)dicJson["L_USER_AVATAR"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>(Singleton<MC_GameData>.getInstance.listL_UserAvatar);
		
		// 内部データと比較して置き換える
        bool bIsExit = false;

        // Matching is by ID and stops at the first match; a server avatar whose ID is not stored
        // locally is not added. Example: local IDs [1,2,3] and server IDs [2,5] give [1,2 from
        // server,3].
        for (int i = 0, iMax = Singleton<MC_GameData>.getInstance.listL_UserAvatar.Count; i < iMax; ++i)
        {
            for (int j = 0, jMax = listUserAvatar_local.Count; j < jMax; ++j)
            {
                // 該当IDがあった場合
                if (Singleton<MC_GameData>.getInstance.listL_UserAvatar[i].ID == listUserAvatar_local[j].ID)
                {
					listUserAvatar_local[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatar[i];
                    break;
                }
            }
        }
		
		Singleton<MC_GameData>.getInstance.listL_UserAvatar = listUserAvatar_local;
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>(listUserAvatar_local);

		// ランクアップしたアバターをBOOKにあらたに登録し直す。
		List<L_USER_AVATAR_BOOK> listL_SrcAvatarBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null);
		
		//リD ユーザーアバター書籍取得
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>)dicJson["L_USER_AVATAR_BOOK"]);
		
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(Singleton<MC_GameData>.getInstance.listL_UserAvatarBook);
		// 内部データと比較して置き換える
		for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count; i++)
		{
			// Book rows from the reply are appended to the stored list without any ID comparison;
			// with stored rows [A,B] and server rows [C], the result is [A,B,C].
			listL_SrcAvatarBook.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[i] );
		}
		
		Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = listL_SrcAvatarBook;
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(listL_SrcAvatarBook);
		
		
		//リC=ユーザーアバター装備品取得
		List<L_USER_AVATAR_ITEM> listAvatarItem_local = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null);
		
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>)dicJson["L_USER_AVATAR_ITEM"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(Singleton<MC_GameData>.getInstance.listL_UserAvatarItem);
		
		
		// 内部データと比較して置き換える
        bIsExit = false;

        for (int i = 0, iMax = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count; i < iMax; ++i)
        {
            for (int j = 0, jMax = listAvatarItem_local.Count; j < jMax; ++j)
            {
                // 該当IDがあった場合
                if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ID == listAvatarItem_local[j].ID)
                {
					// ENABLE equal to 1 makes the server row replace the local one, and any other
					// value removes the local row. The break right after RemoveAt keeps the inner
					// loop from reading past the shortened list.
					if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i].ENABLE == 1)
					{
	                    listAvatarItem_local[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[i];
					}
					else{
						listAvatarItem_local.RemoveAt(j);
					}

                    break;
                }
            }
        }
		
		Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = listAvatarItem_local;
		// The dictionary is keyed by the item ID as text; ToDictionary throws ArgumentException if
		// the merged list holds the same ID twice.
		Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem = listAvatarItem_local.ToDictionary(value => value.ID.ToString());
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(listAvatarItem_local);

		//リD=ユーザー所有ギフト素材取得
		List<L_USER_AVATAR_MATERIAL> listLUserAvatarMaterial_local = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(null);
				
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>((Dictionary<string, object>)dicJson["L_USER_AVATAR_MATERIAL"]);
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial);
		
		// 内部データと比較して置き換える
        for (int i = 0, iMax = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count; i < iMax; ++i)
        {
            // Reset for each server row so the append below fires only when no stored row has the
            // same MATERIAL_ID. Example: stored [10:3] and server [10:0, 20:1] give [10:0, 20:1];
            // the zero-count row stays.
            bIsExit = false;
            for (int j = 0, jMax = listLUserAvatarMaterial_local.Count; j < jMax; ++j)
            {
                // 該当IDがあった場合
                if (Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i].MATERIAL_ID == listLUserAvatarMaterial_local[j].MATERIAL_ID)
                {
                    // ITEM_COUNTが0になった時も更新される。
                    listLUserAvatarMaterial_local[j] = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i];  
                    bIsExit = true;
                    break;
                }
            }

            // 該当IDが無かった場合
            if (!bIsExit)
            {
                listLUserAvatarMaterial_local.Add(Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[i]);
            }
        }
		
		Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial = listLUserAvatarMaterial_local;
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>(listLUserAvatarMaterial_local);

		//リG=ユーザーデッキ代表状態取得
		Singleton<MC_GameData>.getInstance.setParams<U_DECK_STATUS>((Dictionary<string, object>)dicJson["U_DECK_STATUS"]);
		
		//リI=ユーザー状態取得
		MC_User.SetU_Status(dicJson);
			
		//リK=アバター強化成否の取得
		Singleton<MC_GameMaster>.getInstance.nAvatarItemErrCode = int.Parse(dicJson["ERR_CODE"].ToString());

		// エラーがない場合ロード完了
		if (wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE)
        {
            // Deck status above is only put in memory and is not saved locally here. The callback
            // flag depends only on wwwUnit.state, so a true result can still carry a nonzero
            // nAvatarItemErrCode that the caller must check.
            onConnected(true);
        }
        else
        { 
            onConnected(false);
        }

		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}

}
