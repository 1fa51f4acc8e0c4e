/// <summary>
/// ユーザー ID で探す: 見つかったユーザー (いなければ空) がフレンドの一覧になる (フレンド検索が先頭を読む)
/// </summary>
public class SearchUserFriendAPI : UserFriendAPI
{
	public SearchUserFriendAPI(int nFriendId, OnSuccess onSuccess) : base(onSuccess)
	{
		wwwUnit.addParam("FRIEND_ID", nFriendId);
	}
}
