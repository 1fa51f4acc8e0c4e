using System;
using System.Collections.Generic;
using BrireFen.WebApi;

/// <summary>
/// データ引き継ぎのModelクラス
/// </summary>
public class TransferModel
{
	// API
	public StartUserTransferAPIController startUserTransfer;
	public ConfirmUserTransferAPIController confirmUserTransfer;
	public PublishUserTransferAPIController pulishUserTransfer;
	public GetUserManagementAPIController getUserManagement;

	// APIから取得した時のアクション
	public Action OnResult = null;

	// ユーザーテーブルを1つ取り込んだ時のアクション
	public Action OnSaveData = null;

	// 取り込みが成功しているか (set by the caller before UserDataSync)
	public bool isSuccessSaveData;

	// The code and password entered on the transfer screen, kept for the confirm screen's new model.
	private static string code;
	private static string password;

	/// <summary>
	/// 端末に保存された引き継ぎ情報
	/// </summary>
	public List<BrireFen.WebApi.U_TRANSFER> GetUTransfer()
	{
		return LocalDataController.GetData<BrireFen.WebApi.U_TRANSFER>();
	}

	public string GetCode()
	{
		return code;
	}

	public void SetCode(string value)
	{
		code = value;
	}

	public string GetPassword()
	{
		return password;
	}

	public void SetPassword(string value)
	{
		password = value;
	}

	/// <summary>
	/// 引き継ぎを開始する (the new user's status and transfer record are stored by the API).
	/// </summary>
	public void StartUserTransfer(string customerId, string pass)
	{
		startUserTransfer = new StartUserTransferAPIController(customerId, pass, WebApiController.Instance.ClientAppVersion, WebApiController.Instance.PlatformType);
		startUserTransfer.RequestMethod = OnResult;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<StartUserTransferAPIResponse>(startUserTransfer);
	}

	/// <summary>
	/// 引き継ぎコードとパスワードを確認する
	/// </summary>
	public void ConfirmUserTransfer(string customerId, string pass)
	{
		confirmUserTransfer = new ConfirmUserTransferAPIController(customerId, pass);
		confirmUserTransfer.RequestMethod = OnResult;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ConfirmUserTransferAPIResponse>(confirmUserTransfer);
	}

	/// <summary>
	/// 引き継ぎコードを発行する
	/// </summary>
	public void PublishUserTransfer(string pass)
	{
		pulishUserTransfer = new PublishUserTransferAPIController(pass);
		pulishUserTransfer.RequestMethod = OnResult;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<PublishUserTransferAPIResponse>(pulishUserTransfer);
	}

	/// <summary>
	/// ユーザー管理情報 (the list of user tables) を取得する
	/// </summary>
	public void GetUserManagement()
	{
		getUserManagement = new GetUserManagementAPIController();
		getUserManagement.RequestMethod = OnResult;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetUserManagementAPIResponse>(getUserManagement);
	}

	/// <summary>
	/// 端末に保存されたユーザー管理情報
	/// </summary>
	public List<BrireFen.WebApi.M_USER_MANAGEMENT> GetMUserManagement()
	{
		return LocalDataController.GetData<BrireFen.WebApi.M_USER_MANAGEMENT>();
	}

	/// <summary>
	/// Requests each user table named in the user management list, one after another; each reply
	/// is stored by its API and then reported through OnSaveData.
	/// </summary>
	public void UserDataSync()
	{
		foreach (BrireFen.WebApi.M_USER_MANAGEMENT table in GetMUserManagement())
		{
			GetUserTableAPIController userTable = new GetUserTableAPIController(table.TABLEID);
			userTable.RequestMethod = OnSaveData;
			SingletonMonoBehaviour<WebApiController>.Instance.StackApi<GetUserTableAPIResponse>(userTable);
		}
		SingletonMonoBehaviour<WebApiController>.Instance.DoApi();
	}

	/// <summary>
	/// 引き継ぎを終了する: the local transfer record is removed, so the title no longer leads to
	/// the transfer scene.
	/// </summary>
	public void TransferEnd()
	{
		LocalDataController.DeleteData<BrireFen.WebApi.U_TRANSFER>();
	}
}
