/// <summary>
/// ユーザー情報 (U_STATUS) を取得し直す
/// </summary>
public class GetUserInfoAPI : UserStatusAPI
{
	public GetUserInfoAPI(OnSuccess onSuccess) : base("/user", onSuccess)
	{
	}
}
