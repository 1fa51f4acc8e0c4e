/// <summary>
/// ユーザーの衣装素材を取得してローカルデータに置く
/// </summary>
public class GetUserAvatarMaterialAPI : GetRowsAPI<L_USER_AVATAR_MATERIAL>
{
	/// <summary>
	/// Shares the /avatar path, and GetRowsAPI then saves L_USER_AVATAR_MATERIAL rows.
	/// </summary>
	public GetUserAvatarMaterialAPI(OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
	}
}
