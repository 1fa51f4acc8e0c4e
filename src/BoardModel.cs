/*
 * Writes quest progress into the local data store: flags for friends met and for coins, treasures
 * and notes collected, plus a running list of acquired items that LoadGetItemData reads back into
 * GetItemDataList. Coin, treasure and reward saves each append an item row through saveGetItem,
 * while a note save only sets its flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;

/// <summary>
/// ボードデータを取得するクラスを提供します。
/// </summary>
public class BoardModel
{
	#region コンストラクタ

	/// <summary>
	/// ボードデータのクラスをインスタンスします。
	/// </summary>
	public BoardModel()
	{
	}

	#endregion

	#region プロパティ
	/// <summary>
	/// データベースから取得した「アイテム獲得情報テンポラルテーブル」の一覧を取得します。
	/// </summary>
	public List<BrireFen.WebApi.L_TEMP_GET_ITEM> GetItemDataList { get; private set; }
	#endregion

	#region メソッド
	/// <summary>
	/// Replaces GetItemDataList with every stored acquired-item row; the property stays null until
	/// this runs.
	/// </summary>
	public void LoadGetItemData() {
		GetItemDataList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_GET_ITEM> ();
	}

	/// <summary>
	/// 出会ったフレンドを保存します。
	/// </summary>
	public void SaveMeetFriend(FriendComponent friendComponent)
	{
		// Only the first row matching the friend id gets ISMEET set to 1; if no row matches,
		// nothing is written.
		SqlCondition condition = new SqlCondition();
		condition.Where("ID", friendComponent.Id);
		List<BrireFen.WebApi.L_TEMP_FRIEND> friends = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_FRIEND>(condition);

		if (friends != null && friends.Count > 0)
		{
			friends[0].ISMEET = 1;
			LocalDataController.SetData(friends[0]);
		}
	}

    private void saveCoin(QuestItemComponent questItemComponent)
    {
        BrireFen.WebApi.L_TEMP_COIN unit = new BrireFen.WebApi.L_TEMP_COIN();
        unit.ID = questItemComponent.Id;
        unit.ISGET = 1;
        LocalDataController.SetData(unit);

        // Coins are recorded as a GP item with item id 0 and no icon, using the quest item's
        // count.
        this.saveGetItem(QuestItemType.GP, 0, questItemComponent.Count, null, null);
    }

    /// <summary>
    /// コイン獲得フラグを保存します。
    /// </summary>
    public void SaveGotCoin(QuestItemComponent questItemComponent)
    {
        this.saveCoin(questItemComponent);

    }

    /// <summary>
    /// 宝箱獲得フラグを保存します。
    /// </summary>
    public void SaveGotTreasure(QuestItemComponent questItemComponent)
    {
        BrireFen.WebApi.L_TEMP_TREASURE unit = new BrireFen.WebApi.L_TEMP_TREASURE();
        unit.ID = questItemComponent.Id;
        unit.ISGET = 1;
        LocalDataController.SetData(unit);

        // Unlike coins, the treasure row keeps the quest item's own type and item id.
        this.saveGetItem(questItemComponent.ItemType, questItemComponent.ItemId, questItemComponent.Count, null, null);
    }

    /// <summary>
    /// 楽譜獲得フラグを保存します。
    /// </summary>
    public void SaveGotNote(QuestItemComponent questItemComponent)
    {
        BrireFen.WebApi.L_TEMP_NOTE unit = new BrireFen.WebApi.L_TEMP_NOTE();
        unit.ID = questItemComponent.Id;
        unit.ISGET = 1;
        LocalDataController.SetData(unit);
    }

    public void SaveRewards(QuestItemType tYPE, int iTEMID, int cOUNT, string iconAssetName, string iconAssetPath)
    {
        this.saveGetItem(tYPE, iTEMID, cOUNT, iconAssetName, iconAssetPath);
    }

    /// <summary>
    /// Numbers rows sequentially by reading every stored row first: with three rows already saved
    /// the new row gets 4, and with none or a null result it gets 1.
    /// </summary>
    private void saveGetItem(QuestItemType tYPE, int iTEMID, int cOUNT, string iconAssetName, string iconAssetPath )
    {
        int itemCount = 1;
        List<BrireFen.WebApi.L_TEMP_GET_ITEM> itemList = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_GET_ITEM>();
        if (itemList != null && itemList.Count > 0)
        {
            itemCount = itemList.Count + 1;
        }

        //テーブルの紐付け
        BrireFen.WebApi.L_TEMP_GET_ITEM unit = new BrireFen.WebApi.L_TEMP_GET_ITEM(itemCount, (int)tYPE, cOUNT, iTEMID, iconAssetName, iconAssetPath);
        LocalDataController.SetData(unit);
    }

	#endregion
}
