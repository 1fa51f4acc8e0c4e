/*
 * Breakable tile whose state lives in the quest's cLTempBreakTile rows. setup finds the row whose
 * ID equals the tile index, spawns its gimmick prefab and shows the On or Off child from PASSED.
 * playGimmick_before marks the row passed and plays the Break animation.
 */
using UnityEngine;

public class MC_TileBreakTile : MC_TileBase {


    public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
    {
        base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);
        // Defaults to Count, meaning no row, until the loop finds the first row whose ID matches
        // nIdx.
        nDbIdx = cQuest.cLTempBreakTile.Count;
        if (null != cQuest.cLTempBreakTile)
        {
            for (int i = 0; i < cQuest.cLTempBreakTile.Count; i++)
            {
                if (nIdx == cQuest.cLTempBreakTile[i].ID)
                {
                    nDbIdx = i;
                    break;
                }
            }
        }

        if (cQuest.cLTempBreakTile.Count <= nDbIdx)
            return;
        // An empty ASSET_PATH falls back to the stage's RESOURCES_PATH and is written back into
        // the row.
        if (string.IsNullOrEmpty(cQuest.cLTempBreakTile[nDbIdx].ASSET_PATH)) { cQuest.cLTempBreakTile[nDbIdx].ASSET_PATH = cQuest.cLTempStage.RESOURCES_PATH; }

        this.goGimmick = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(cQuest.cLTempBreakTile[nDbIdx].ASSET_PATH.ToLower()).LoadAsset(cQuest.cLTempBreakTile[nDbIdx].ASSET_NAME)) as GameObject;
        this.goGimmick.transform.SetParent(transform);
        this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);

        if (!this.goGimmick.GetComponent<MC_QuestAnimEvent>())
        {
            this.goGimmick.AddComponent<MC_QuestAnimEvent>();
        }

        // The animator stays off so the On/Off children show the saved state until the tile
        // breaks.
        this.goGimmick.GetComponent<Animator>().enabled = false;
        this.goGimmick.transform.Find("On").gameObject.SetActive((0 == cQuest.cLTempBreakTile[nDbIdx].PASSED) ? false : true);
        this.goGimmick.transform.Find("Off").gameObject.SetActive((0 == cQuest.cLTempBreakTile[nDbIdx].PASSED) ? true : false);
    }

    public override void remove()
    {
    }

    public override void playGimmick()
    {
    }
    public override void playGimmick_before()
    {
        if (cQuest.cLTempBreakTile.Count <= nDbIdx)
        {
            Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
            return;
        }

        // PASSED 1 is stored so a later setup shows On, and the tile stops being passable.
        cQuest.cLTempBreakTile[nDbIdx].PASSED = 1;
        bPass = false;
        goGimmick.GetComponent<Animator>().enabled = true;
        goGimmick.GetComponent<Animator>().SetTrigger("Break");
    }

}
