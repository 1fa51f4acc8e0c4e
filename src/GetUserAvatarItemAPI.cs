/// <summary>
/// ユーザーの衣装アイテムを取得してローカルデータに置く
/// </summary>
public class GetUserAvatarItemAPI : GetRowsAPI<L_USER_AVATAR_ITEM>
{
	/// <summary>
	/// Same /avatar path as the other avatar APIs; only the saved row type differs.
	/// </summary>
	public GetUserAvatarItemAPI(OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
	}
}
