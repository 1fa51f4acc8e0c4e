/*
 * Sends the target card, material card IDs and item strings to "/mix". On success readAnswer
 * stores the returned card and used IDs in MC_GameData, rebuilds the saved card list from them,
 * stores deck, item and user status rows, and records the SUCCESS value.
 */
using System.Collections.Generic;

/// <summary>
/// カード合成: 素材のカード (CARD_ID_LIST) とアイテム ("アイテムID,数" の ITEM_ID_LIST) を合成先のカードに使う.
/// 合成後のカードを MC_GameData.cL_Card に, 使ったカードの ID を listIdList に置き, ローカルのカード一覧から
/// 素材を除いて合成先を置き換える. 成功の種類は MC_GameMaster.nUserCardSuccess.
/// </summary>
public class MixUserCardAPI : MC_UserApiBase
{
	public MixUserCardAPI(int nMixCardId, List<int> listCardId, List<string> listItem, OnSuccess onSuccess) : base("/mix", onSuccess)
	{
		wwwUnit.addParam("MIX_CARD_ID", nMixCardId);
		wwwUnit.addParam("CARD_ID_LIST", listCardId);
		wwwUnit.addParam("ITEM_ID_LIST", listItem);
	}

	protected override void readAnswer()
	{
		MC_GameData cGameData = Singleton<MC_GameData>.getInstance;
		// The response must hold L_CARD and ID_LIST as dictionaries, or the cast throws.
		cGameData.setParam<L_CARD>((Dictionary<string, object>)dicJson["L_CARD"]);
		cGameData.setParams<ID_LIST>((Dictionary<string, object>)dicJson["ID_LIST"]);

		List<L_CARD> listL_Card = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>();
		// Removes the target's old row and every used material by ID before adding the new row, so
		// the target appears once.
		listL_Card.RemoveAll(card => card.ID == cGameData.cL_Card.ID || cGameData.listIdList.Exists(used => used.ID == card.ID));
		listL_Card.Add(cGameData.cL_Card);
		cGameData.listL_Card = listL_Card;
		Singleton<MC_LocalData>.getInstance.saveData(listL_Card);

		saveRows<U_DECK_STATUS>();
		// Items are merged by ITEM_ID only when the response includes them.
		if (dicJson.ContainsKey("L_ITEM_LIST"))
		{
			mergeRows<L_ITEM_LIST>(item => item.ITEM_ID);
		}
		MC_User.SetU_Status(dicJson);
		// SUCCESS must be present and integer text, or Parse throws.
		Singleton<MC_GameMaster>.getInstance.nUserCardSuccess = int.Parse(dicJson["SUCCESS"].ToString());
	}
}
