/*
 * Posts only the changed avatar items; the reply merges returned item rows and book rows, each
 * keyed by ID through the selector lambdas.
 */
using System.Collections.Generic;

/// <summary>
/// 衣装アイテムの変更 (ロックなど): 変えたアイテム (U_AVATAR_ITEM) を送り, 変わったアイテムと図鑑を
/// ローカルの一覧に入れる
/// </summary>
public class ChangeUserAvatarItemAPI : MC_UserApiBase
{
	public ChangeUserAvatarItemAPI(List<U_AVATAR_ITEM> listAvatarItem, OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
		wwwUnit.addParam("U_AVATAR_ITEM", listAvatarItem);
	}

	protected override void readAnswer()
	{
		mergeRows<L_USER_AVATAR_ITEM>(item => item.ID);
		mergeRows<L_USER_AVATAR_BOOK>(book => book.ID);
	}
}
