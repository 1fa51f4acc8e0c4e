/*
 * Reads the card ownership limit row from local master data by a fixed LIMIT_ID.
 */
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;

/// <summary>
/// カード所持数拡張画面のデータを取得するクラスを提供します。
/// </summary>
public class CardBoxExpandModel
{
	#region コンストラクタ

	/// <summary>
	/// カード所持数拡張画面のデータを取得するクラスのインスタンスを作成します。
	/// </summary>
	public CardBoxExpandModel()
	{

	}
	#endregion

	#region Method
	
    /// <summary>
    /// カードの所持制限更新情報を取得
    /// </summary>
    public BrireFen.WebApi.M_SYSTEM_LIMIT getCardOwnLimit()
    {
        BrireFen.WebApi.M_SYSTEM_LIMIT mSystemLimit = new BrireFen.WebApi.M_SYSTEM_LIMIT();

        SqlCondition condition = new SqlCondition();
        // The limit id is fixed at 101, so only that one row is looked up.
        condition.Where("LIMIT_ID", 101);

        List<BrireFen.WebApi.M_SYSTEM_LIMIT> listData = LocalDataController.GetData<BrireFen.WebApi.M_SYSTEM_LIMIT>(condition);
        // If no row matches, the caller gets a freshly constructed M_SYSTEM_LIMIT rather than
        // null.
        if (listData.Count > 0)
        {
            mSystemLimit = listData[0];
        }

        return mSystemLimit;
    }

	#endregion
}
