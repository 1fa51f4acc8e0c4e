/// <summary>
/// 表の値の意味 (共通)
/// </summary>
public static class MC_Const
{
	/// <summary>アイテムの所持状態 (L_USER_AVATAR_ITEM.STATUS)</summary>
	public enum ITEM_OWN_ENUM
	{
		NORMAL = 1,
		EQUIP = 2,
	}

	/// <summary>データが有効か (L_USER_AVATAR.IS_ACTIVE など)</summary>
	public enum DATA_STATUS
	{
		DATA_OK = 1,
	}
}
