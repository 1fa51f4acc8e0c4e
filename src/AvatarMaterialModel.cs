/*
 * Reads the user's avatar material rows by MATERIAL_ID from local data and stores new ones with
 * LocalDataController. Both getters run the same query on L_USER_AVATAR_MATERIAL and return its
 * result unchanged, null or empty included.
 */
using System.Collections.Generic;
using BrireFen.WebApi;

public class AvatarMaterialModel
{
	//マテリアル情報を返す
	public List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> GetVAvatarMaterials(int[] materialIds) {

		SqlCondition condition = new SqlCondition();
		condition.Where("MATERIAL_ID",materialIds);
		List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> targetMaterials = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>(condition);
		if(targetMaterials != null && targetMaterials.Count >0)
		{
			return targetMaterials;
		}
		return targetMaterials;
	}

	//ユーザーマテリアル情報を返す
	public List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> GetUserAvatarMaterials(int[] materialIds) {

		SqlCondition condition = new SqlCondition();
		condition.Where("MATERIAL_ID",materialIds);
		List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> targetMaterials = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL>(condition);
		if(targetMaterials != null && targetMaterials.Count >0)
		{
			return targetMaterials;
		}
		return targetMaterials;
	}
	
	//ローカルデータにマテリアルを格納する
	public void RegistAvatarMaterial(List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> datas) {
		// An empty list skips the write; a null list cannot be passed, since Count is read first.
		if (datas.Count > 0) {
			LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> (datas);
		}
	}
}
