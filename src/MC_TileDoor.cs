/*
 * Door tile whose open state, bPass, follows switches sharing its LINK_ID in the quest data. setup
 * finds the door row by tile index, records the tile position in it and restores the open flag
 * from INIT_FLAG. It also recounts how many linked switches are currently on. actGimmick adjusts
 * that count, opens or closes the door by the row's MODE and saves the result to INIT_FLAG.
 */
using UnityEngine;

public class MC_TileDoor : MC_TileBase {


    public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
    {
        base.setup(eType , nIdx, goGimmick, vecPos, bPass, cQuest);

        nDbIdx = cQuest.cLTempDoor.Count;
        if (null != cQuest.cLTempDoor)
        {
            for (int i = 0; i < cQuest.cLTempDoor.Count; i++)
            {
                if (nIdx == cQuest.cLTempDoor[i].ID)
                {
                    // Position is truncated to int; e.g. an x of 3.7 is stored as 3.
                    cQuest.cLTempDoor[i].X = (int)vecPos.x;
                    cQuest.cLTempDoor[i].Y = (int)vecPos.y;
                    nDbIdx = i;
                    break;
                }
            }
        }
        if (cQuest.cLTempDoor.Count <= nDbIdx)
            return;
        if (string.IsNullOrEmpty(cQuest.cLTempDoor[nDbIdx].ASSET_PATH)) { cQuest.cLTempDoor[nDbIdx].ASSET_PATH = cQuest.cLTempStage.RESOURCES_PATH; }

        this.goGimmick = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(cQuest.cLTempDoor[nDbIdx].ASSET_PATH.ToLower()).LoadAsset(cQuest.cLTempDoor[nDbIdx].ASSET_NAME)) as GameObject;
        this.goGimmick.transform.SetParent(transform);
        this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);

        if (!this.goGimmick.GetComponent<MC_QuestAnimEvent>())
        {
            this.goGimmick.AddComponent<MC_QuestAnimEvent>();
        }

        // An INIT_FLAG other than 0 starts the door open.
        this.bPass = ((0 == cQuest.cLTempDoor[nDbIdx].INIT_FLAG) ? false : true);
        // COUNT is rebuilt from the switches. A linked switch counts when its INIT_FLAG + COUNT is
        // odd; e.g. INIT_FLAG 0 with COUNT 3 counts, while INIT_FLAG 1 with COUNT 1 does not.
        cQuest.cLTempDoor[nDbIdx].COUNT = 0;
        if (null != cQuest.cLTempSwitch)
        {
            for (int i = 0; i < cQuest.cLTempSwitch.Count; i++)
            {
                if ((cQuest.cLTempDoor[nDbIdx].LINK_ID == cQuest.cLTempSwitch[i].LINK_ID)
                    && 0 != (cQuest.cLTempSwitch[i].INIT_FLAG + cQuest.cLTempSwitch[i].COUNT) % 2
                    )
                {
                    cQuest.cLTempDoor[nDbIdx].COUNT++;
                }
            }
        }

        // With the animator off, the On and Off children show the restored state statically.
        this.goGimmick.GetComponent<Animator>().enabled = false;
        this.goGimmick.transform.Find("On").gameObject.SetActive(this.bPass);
        this.goGimmick.transform.Find("Off").gameObject.SetActive(!this.bPass);
    }

    public override void remove()
    {
    }

    public override void playGimmick()
    {
    }

    public void actGimmick(int nFlag)
    {
        if (cQuest.cLTempDoor.Count <= nDbIdx)
        {
            Debug.Log("情報がありません : " + eTile + " : " + nTileIdx);
            return;
        }

        // nFlag is added to COUNT and the total is floored at 0; e.g. COUNT 0 with nFlag -1 stays
        // 0.
        cQuest.cLTempDoor[nDbIdx].COUNT += nFlag;
        if (cQuest.cLTempDoor[nDbIdx].COUNT <= 0) { cQuest.cLTempDoor[nDbIdx].COUNT = 0; }

        // Opens when COUNT reaches LIMIT_COUNT and closes as soon as it drops below. With
        // LIMIT_COUNT 2, COUNT going from 1 to 2 opens the door and from 2 to 1 closes it.
        if (0 == cQuest.cLTempDoor[nDbIdx].MODE)        //２つ以上スイッチが必要
        {
            if (false == bPass && cQuest.cLTempDoor[nDbIdx].LIMIT_COUNT <= cQuest.cLTempDoor[nDbIdx].COUNT)
            {
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("On");
                bPass = true;
                // Saved so the next setup restores the door open.
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 1;
            }
            else if (true == bPass && cQuest.cLTempDoor[nDbIdx].COUNT < cQuest.cLTempDoor[nDbIdx].LIMIT_COUNT)
            {
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("Off");
                bPass = false;
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 0;
            }
        }
        else if (1 == cQuest.cLTempDoor[nDbIdx].MODE)   //リンクしているスイッチが１つかOFFで戻る
        {
            if (false == bPass && cQuest.cLTempDoor[nDbIdx].LIMIT_COUNT <= cQuest.cLTempDoor[nDbIdx].COUNT)
            {
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("On");
                bPass = true;
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 1;
            }
            else if (true == bPass && 0 == cQuest.cLTempDoor[nDbIdx].COUNT)
            {
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("Off");
                bPass = false;
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 0;
            }
        }
        else if (2 == cQuest.cLTempDoor[nDbIdx].MODE)
        {
            if (false == bPass)
            {
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("On");
                bPass = true;
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 1;
            }
            else
            {
                cQuest.cLTempDoor[nDbIdx].INIT_FLAG = 0;
                goGimmick.GetComponent<Animator>().enabled = true;
                goGimmick.GetComponent<Animator>().SetTrigger("Off");
                bPass = false;
            }
        }
    }
}
