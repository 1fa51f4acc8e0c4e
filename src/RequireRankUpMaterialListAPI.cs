/// <summary>
/// 衣装アイテムのランクアップに要る素材 (ゴールド, コスト, 素材) を取得してローカルデータに置く
/// </summary>
public class RequireRankUpMaterialListAPI : GetRowsAPI<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>
{
	/// <summary>
	/// The item's owned id, the avatar item's master id and its rank are sent to "/avatar"; reading
	/// the reply is left to GetRowsAPI.
	/// </summary>
	public RequireRankUpMaterialListAPI(int nU_ItemId, int nM_AvatarItemId, int nRank, OnSuccess onSuccess) : base("/avatar", onSuccess)
	{
		wwwUnit.addParam("U_ITEM_ID", nU_ItemId);
		wwwUnit.addParam("M_AVATAR_ITEM_ID", nM_AvatarItemId);
		wwwUnit.addParam("RANK", nRank);
	}
}
