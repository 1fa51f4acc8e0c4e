using System.Collections.Generic;

/// <summary>
/// The player's own status (U_STATUS), kept in the local data through LocalDataController, and
/// the conversion between the user ID and the nine-digit ID shown to players.
/// </summary>
public class UserModel
{
	/// <summary>
	/// Saves the status as the local one; rows are keyed by USER_ID, so a newer status of the same
	/// user replaces the old one. The API calls that follow send the user ID of this status, and the
	/// header and footer show it.
	/// </summary>
	public void SetLocalUserStatus(BrireFen.WebApi.U_STATUS status)
	{
		LocalDataController.SetData(status);
		if (WebApiController.Instance != null) WebApiController.Instance.SetUserStatus(status);
		if (GeneralUIRootController.Instance != null) GeneralUIRootController.Instance.RefreshDisplayCount(status);
	}

	/// <summary>
	/// The locally saved status, or null before a user has been created.
	/// </summary>
	public BrireFen.WebApi.U_STATUS GetLocalUserStatus()
	{
		List<BrireFen.WebApi.U_STATUS> list = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		return (list != null && list.Count > 0) ? list[0] : null;
	}

	/// <summary>
	/// The saved status of the given user, or null if there is none.
	/// </summary>
	public BrireFen.WebApi.U_STATUS GetUserInfo(int userId)
	{
		SqlCondition condition = new SqlCondition();
		condition.Where("USER_ID", userId);
		List<BrireFen.WebApi.U_STATUS> list = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>(condition);
		return (list != null && list.Count > 0) ? list[0] : null;
	}

	/// <summary>
	/// -1 while no user has been created.
	/// </summary>
	public int GetUserId()
	{
		BrireFen.WebApi.U_STATUS status = GetLocalUserStatus();
		return status == null ? -1 : status.USERID;
	}

	public int GetUserStone()
	{
		return GetUserStone(GetLocalUserStatus());
	}

	/// <summary>
	/// Purchased and free stones are kept apart; this is their sum.
	/// </summary>
	public int GetUserStone(BrireFen.WebApi.U_STATUS status)
	{
		return status == null ? 0 : status.PURCHASESTONE + status.FREESTONE;
	}

	public int GetUserPoint()
	{
		BrireFen.WebApi.U_STATUS status = GetLocalUserStatus();
		return status == null ? 0 : status.YELLPOINT;
	}

	public int GetUserStaminaMax()
	{
		BrireFen.WebApi.U_STATUS status = GetLocalUserStatus();
		return status == null ? 0 : status.STMMAX;
	}

	public bool GetIsInvited()
	{
		BrireFen.WebApi.U_STATUS status = GetLocalUserStatus();
		return status != null && status.ISINVITED > 0;
	}

	/// <summary>
	/// The ID shown to players: the user ID as nine digits, e.g. 123 gives "000000123".
	/// </summary>
	public string ConvertDispUserID(int userId)
	{
		return userId.ToString("D9");
	}

	/// <summary>
	/// Undoes ConvertDispUserID; the grouping commas of a shown ID ("000,000,123") are ignored.
	/// Text that is no number gives 0, which is no user.
	/// </summary>
	public int ConvertUserIDFromDispUserID(string dispUserId)
	{
		int userId;
		return int.TryParse((dispUserId ?? string.Empty).Replace(",", string.Empty), out userId) ? userId : 0;
	}
}
