using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 使うキャラクターの変更: キャラクターごとのアバター (U_AVATAR, IS_ACTIVE) を送り, 変わったアバターを
/// ローカルの一覧に入れる. デッキの状態とユーザー情報も置く.
/// </summary>
public class ChangeCharacterAPI : MC_ApiBase
{
	public ChangeCharacterAPI(List<U_AVATAR> listAvatar, OnSuccess onSuccess)
	{
		setUserRequest("/avatar", onSuccess);
		wwwUnit.addParam("U_AVATAR", listAvatar);
	}

	public override void onCompleted(WWW www)
	{
		if (isFailed(www))
		{
			return;
		}
		mergeRows<L_USER_AVATAR>(avatar => avatar.ID);
		saveRows<U_DECK_STATUS>();
		MC_User.SetU_Status(dicJson);
		complete();
	}
}
