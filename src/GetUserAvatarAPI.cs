/// <summary>
/// ユーザーのアバター (キャラクターごとの衣装) を取得してローカルデータに置く
/// </summary>
public class GetUserAvatarAPI : GetRowsAPI<L_USER_AVATAR>
{
	public GetUserAvatarAPI(OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
	}
}
