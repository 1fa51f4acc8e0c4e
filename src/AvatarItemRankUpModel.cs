/*
 * Looks up master rank-up material rows for an avatar item at a target rank, either all of them or
 * only those matching given material IDs and a rank-up type, through LocalDataController queries.
 * The numeric codes for the material types are kept as instance fields both in this model and in
 * RankUpType.
 */
using System.Collections.Generic;
using BrireFen.WebApi;

public class AvatarItemRankUpModel
{
	/// <summary>
	/// No initializer, so this holds the default 0, the first of the codes 0 to 4.
	/// </summary>
	public int MATERIAL_TYPE_GOLD;
	public int MATERIAL_TYPE_MATERIAL = 1;
	public int MATERIAL_TYPE_ITEM_COST = 2;
	public int MATERIAL_TYPE_AVATAR_ITEM = 3;
	public int MATERIAL_TYPE_RECYCLEID = 4;
	//アバターランクアップ情報を返す
	public List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> GetAvatarRankUpItems(int avatarItemId,int upRank) {

		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ITEM_ID",avatarItemId);
		condition.Where("RANK",upRank);
		List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> targetRankUpItems = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>(condition);
		// Both branches return the query result unchanged, so a null or empty result reaches the
		// caller as it is.
		if(targetRankUpItems != null && targetRankUpItems.Count >0)
		{
			return targetRankUpItems;
		}
		return targetRankUpItems;
	}
	
	//アバターランクアップ情報を返す
	public List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> GetAvatarRankUpItemsById(int avatarItemId,int[] materialIds, int upRank,int type) {
		
		SqlCondition condition = new SqlCondition();
		// Rows must match all four conditions: item, any of materialIds, RANK_UP_TYPE equal to
		// type, and rank.
		condition.Where("AVATAR_ITEM_ID",avatarItemId);
		condition.Where ("MATERIAL_ID",materialIds);
		condition.Where ("RANK_UP_TYPE",type);
		condition.Where("RANK",upRank);
		List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> targetRankUpItems = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>(condition);
		if(targetRankUpItems != null && targetRankUpItems.Count >0)
		{
			return targetRankUpItems;
		}
		return targetRankUpItems;
	}




}

public class RankUpType
{
	/// <summary>
	/// Left at its default 0, the same code as MATERIAL_TYPE_GOLD.
	/// </summary>
	public int GOLD;
	public int MATERIAL = 1;
	public int COST = 2;
	public int AVATAR_ITEM = 3;
	public int AVATAR_RECYCLE = 4;

}
