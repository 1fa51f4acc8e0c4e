using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カード売却: 売ったカードの ID を MC_GameData.listIdList に置く (ローカルのカード一覧からは呼び出し元が除く).
/// 一緒に売ったアイテム ("アイテムID,数") の残りと, 売却額の入ったユーザー情報も置く.
/// </summary>
public class SellCardAPI : MC_ApiBase
{
	public SellCardAPI(List<int> listCardId, List<string> listItem, OnSuccess onSuccess)
	{
		setUserRequest("/card", onSuccess);
		wwwUnit.addParam("CARD_ID_LIST", listCardId);
		wwwUnit.addParam("ITEM_ID_LIST", listItem);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		Singleton<MC_GameData>.getInstance.setParams<ID_LIST>((Dictionary<string, object>)dicJson["ID_LIST"]);
		if (dicJson.ContainsKey("L_ITEM_LIST"))
		{
			mergeRows<L_ITEM_LIST>(item => item.ITEM_ID);
		}
		MC_User.SetU_Status(dicJson);
		complete();
	}
}
