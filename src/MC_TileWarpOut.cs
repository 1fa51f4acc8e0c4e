using UnityEngine;

/// <summary>
/// ワープアウトマス. The exit of the warp with the same number: it looks like the entry unless
/// L_TEMP_WARP names an OUT_ asset, and MC_Character plays its gimmick when the player comes out.
/// </summary>
public class MC_TileWarpOut : MC_TileWarpIn
{
	public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
	{
		base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);
		if (cQuest.cLTempWarp.Count <= nDbIdx || string.IsNullOrEmpty(cQuest.cLTempWarp[nDbIdx].OUT_ASSET_NAME))
		{
			return;
		}

		// 出口のアセットに差し替える
		L_TEMP_WARP cWarp = cQuest.cLTempWarp[nDbIdx];
		cWarp.OUT_ASSET_PATH = string.IsNullOrEmpty(cWarp.OUT_ASSET_PATH) ? cQuest.cLTempStage.RESOURCES_PATH : cWarp.OUT_ASSET_PATH;
		Destroy(this.goGimmick);
		this.goGimmick = (GameObject)Instantiate(AssetBundleMng.getInstance.getAssetBundle(cWarp.OUT_ASSET_PATH.ToLower()).LoadAsset(cWarp.OUT_ASSET_NAME));
		this.goGimmick.transform.SetParent(transform);
		this.goGimmick.transform.localPosition = new Vector3(0.0f, 0.0f, -0.1f);
		this.goGimmick.AddComponent<MC_QuestAnimEvent>();
	}

	/// <summary>
	/// 飛び出す時の音
	/// </summary>
	public override void playGimmick()
	{
		bool bSe = nDbIdx < cQuest.cLTempWarp.Count && !string.IsNullOrEmpty(cQuest.cLTempWarp[nDbIdx].OUT_SE_ASSET_NAME);
		cQuest.playStageSE(bSe ? cQuest.cLTempWarp[nDbIdx].OUT_SE_ASSET_NAME : MC_QuestDef.SE_WARP);
	}
}
