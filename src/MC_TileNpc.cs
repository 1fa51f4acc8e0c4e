using System;
using UnityEngine;

/// <summary>
/// NPCタイル.
/// </summary>
public class MC_TileNpc : MC_TileBase
{
    /// <summary>
    /// Raises the success event.
    /// </summary>
    /// <param name="bError">If set to <c>true</c> b error.</param>
    private void _onSuccess(bool bError) 
    {
        // Runs the same steps whether or not the dialogue reported an error.
        if (bError)
        {
        }

        // 会話完了したのでフラグを設定.
        this.cQuest.cLTempNpc[this.nDbIdx].IS_TALK = 1;

        // 止める.
        this.cQuest.bStopFeet = true;

        // 会話完了時にセーブ.
        this.cQuest.saveLocalData();

        // 台詞を記録する
        this.cQuest.recordTalk(this.cQuest.cLTempNpc[this.nDbIdx].TALK_ID);
    }

    /// <summary>
    /// Setup the specified eType, nIdx, goGimmick, vecPos and bPass.
    /// </summary>
    /// <param name="eType">E type.</param>
    /// <param name="nIdx">N index.</param>
    /// <param name="goGimmick">Go gimmick.</param>
    /// <param name="vecPos">Vec position.</param>
    /// <param name="bPass">If set to <c>true</c> b pass.</param>
    public override void setup(MC_Map.E_TYPE eType, int nIdx, GameObject goGimmick, Vector3 vecPos, bool bPass, Quest cQuest)
    {
        // The base setup must run first, because cQuest is read from this instance straight after
        // it.
        base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);
        
        // 指定されたIDのTEMPを探してdbIdxを保持する.
        this.nDbIdx = this.cQuest.cLTempNpc.Count;

        // The Count read above comes before this null check, so a null list throws there and never
        // reaches this check.
        if (this.cQuest.cLTempNpc != null)
        {
            for (int i = 0; i < this.cQuest.cLTempNpc.Count; i++)
            {
                if (nIdx == this.cQuest.cLTempNpc[i].ID)
                {
                    nDbIdx = i;
                    break;
                }
            }
        }
        
        // No entry whose ID matches nIdx, so no NPC visual is created.
        if (this.cQuest.cLTempNpc.Count <= nDbIdx)
        {
            // 存在しない.
            return;
        }

        if (string.IsNullOrEmpty(this.cQuest.cLTempNpc[nDbIdx].ASSET_PATH))
        {
            // パスが設定されていない場合はデフォルトのパスを設定する.
            this.cQuest.cLTempNpc[nDbIdx].ASSET_PATH = this.cQuest.cLTempStage.RESOURCES_PATH;
        }
        if (string.IsNullOrEmpty(this.cQuest.cLTempNpc[nDbIdx].ASSET_NAME) == false)
        {
            // Bundle names are looked up in lower case, so the stored path may have any casing.
            this.goGimmick = (GameObject)Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(this.cQuest.cLTempNpc[nDbIdx].ASSET_PATH.ToLower()).LoadAsset(this.cQuest.cLTempNpc[nDbIdx].ASSET_NAME));
            this.goGimmick.transform.SetParent(this.transform);
            this.goGimmick.transform.localPosition = new Vector3(0f, 0f, -0.1f);
        }
    }

    /// <summary>
    /// NPCタイルを削除する.
    /// </summary>
    public override void remove(){}

    /// <summary>
    /// Plays the gimmick.
    /// </summary>
    public override void playGimmick()
    {
        if (this.cQuest.cLTempNpc.Count <= nDbIdx)
        {
            Debug.Log("情報がありません : " + this.eTile + " : " + this.nTileIdx);
            return;
        }

        // Talks only once; _onSuccess sets IS_TALK to 1 and saves it.
        if (this.cQuest.cLTempNpc[this.nDbIdx].IS_TALK == 0)
        {
            // 台詞があったので台詞を表示.
            Singleton<MC_UtageMng>.getInstance.drawUtage(this.cQuest.cLTempNpc[this.nDbIdx].TALK_ID, new MC_UtageMng.OnSuccess(_onSuccess), false);
        }

    }

}
