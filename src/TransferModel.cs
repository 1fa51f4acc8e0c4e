using System.Collections.Generic;

/// <summary>
/// データ引き継ぎのModelクラス
/// </summary>
public class TransferModel
{
	/// <summary>
	/// 端末に保存された引き継ぎ情報
	/// </summary>
	public List<BrireFen.WebApi.U_TRANSFER> GetUTransfer()
	{
		return LocalDataController.GetData<BrireFen.WebApi.U_TRANSFER>();
	}
}
