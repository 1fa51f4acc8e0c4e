/// <summary>
/// フレンド一覧 (申請中・申請されたものも含む) とユーザー情報を取得し直す
/// </summary>
public class GetUserFriendAPI : UserFriendAPI
{
	public GetUserFriendAPI(OnSuccess onSuccess) : base(onSuccess)
	{
	}
}
