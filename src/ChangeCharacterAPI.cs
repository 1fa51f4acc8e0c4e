using System.Collections.Generic;

/// <summary>
/// 使うキャラクターの変更: キャラクターごとのアバター (U_AVATAR, IS_ACTIVE) を送り, 変わったアバターを
/// ローカルの一覧に入れる. デッキの状態とユーザー情報も置く.
/// </summary>
public class ChangeCharacterAPI : MC_UserApiBase
{
	public ChangeCharacterAPI(List<U_AVATAR> listAvatar, OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
		wwwUnit.addParam("U_AVATAR", listAvatar);
	}

	protected override void readAnswer()
	{
		mergeRows<L_USER_AVATAR>(avatar => avatar.ID);
		saveRows<U_DECK_STATUS>();
		MC_User.SetU_Status(dicJson);
	}
}
