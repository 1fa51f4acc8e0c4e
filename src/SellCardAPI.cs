/*
 * Posts the chosen card IDs and item entries to "/card", then reads the reply into game data, item
 * rows and user status.
 */
using System.Collections.Generic;

/// <summary>
/// カード売却: 売ったカードの ID を MC_GameData.listIdList に置く (ローカルのカード一覧からは呼び出し元が除く).
/// 一緒に売ったアイテム ("アイテムID,数") の残りと, 売却額の入ったユーザー情報も置く.
/// </summary>
public class SellCardAPI : MC_UserApiBase
{
	public SellCardAPI(List<int> listCardId, List<string> listItem, OnSuccess onSuccess) : base("/card", onSuccess)
	{
		wwwUnit.addParam("CARD_ID_LIST", listCardId);
		wwwUnit.addParam("ITEM_ID_LIST", listItem);
	}

	protected override void readAnswer()
	{
		Singleton<MC_GameData>.getInstance.setParams<ID_LIST>((Dictionary<string, object>)dicJson["ID_LIST"]);
		// The reply may leave out L_ITEM_LIST, and then the local item rows are not touched.
		if (dicJson.ContainsKey("L_ITEM_LIST"))
		{
			mergeRows<L_ITEM_LIST>(item => item.ITEM_ID);
		}
		// Reads the whole reply.
		MC_User.SetU_Status(dicJson);
	}
}
