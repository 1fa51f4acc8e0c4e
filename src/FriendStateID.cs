/// <summary>
/// States run from 1 to 7, then skip 8: Others is 9 and ThxCheer is 12.
/// </summary>
public enum FriendStateID
{
	Friend = 1,
	Apply,
	Cancel,
	NG,
	Refuse,
	Refused,
	Applied,
	Others = 9,
	ApplyFriend,
	Request,
	ThxCheer,
}
