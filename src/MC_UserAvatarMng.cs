/// <summary>
/// The user's costume art choice (L_USER_AVATAR_CHANGE, toggled in AvatarChange).
/// </summary>
public static class MC_UserAvatarMng
{
	/// <summary>
	/// IS_CHANGE of L_USER_AVATAR_CHANGE: CHANGE shows an item's first art (ASSET_PATH) instead of its max-rank art.
	/// </summary>
	public enum E_CHANGE
	{
		NONE = 0,
		CHANGE = 1,
	}
}
