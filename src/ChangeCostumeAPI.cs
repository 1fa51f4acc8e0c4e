/*
 * Posts avatars and worn items in one avatar request; the reply folds both row sets in by ID, then
 * reads deck status and the over-cost flag.
 */
using System.Collections.Generic;

/// <summary>
/// 衣装の変更: キャラクターの衣装 (U_AVATAR) と着たアイテム (U_AVATAR_ITEM) を送り, 変わったアバターとアイテムを
/// ローカルの一覧に入れる. コストを超えたかは MC_GameMaster.nIsOverCost.
/// </summary>
public class ChangeCostumeAPI : MC_UserApiBase
{
	public ChangeCostumeAPI(List<U_AVATAR> listAvatar, List<U_AVATAR_ITEM> listAvatarItem, OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
		wwwUnit.addParam("U_AVATAR", listAvatar);
		wwwUnit.addParam("U_AVATAR_ITEM", listAvatarItem);
	}

	protected override void readAnswer()
	{
		mergeRows<L_USER_AVATAR>(avatar => avatar.ID);
		mergeRows<L_USER_AVATAR_ITEM>(item => item.ID);
		saveRows<U_DECK_STATUS>();
		// int.Parse of ToString accepts a number or numeric text; a null value throws.
		Singleton<MC_GameMaster>.getInstance.nIsOverCost = int.Parse(dicJson["IS_OVER_COST"].ToString());
	}
}
