using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 衣装アイテムの変更 (ロックなど): 変えたアイテム (U_AVATAR_ITEM) を送り, 変わったアイテムと図鑑を
/// ローカルの一覧に入れる
/// </summary>
public class ChangeUserAvatarItemAPI : MC_ApiBase
{
	public ChangeUserAvatarItemAPI(List<U_AVATAR_ITEM> listAvatarItem, OnSuccess onSuccess)
	{
		setUserRequest("/avatar", onSuccess);
		wwwUnit.addParam("U_AVATAR_ITEM", listAvatarItem);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		mergeRows<L_USER_AVATAR_ITEM>(item => item.ID);
		mergeRows<L_USER_AVATAR_BOOK>(book => book.ID);
		complete();
	}
}
