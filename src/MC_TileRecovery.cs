using UnityEngine;

/// <summary>
/// 回復タイル.
/// </summary>
public class MC_TileRecovery : MC_TileBase
{
    // 回復テーブル情報.
    private L_TEMP_RECOVERY cLRecovery;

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
        base.setup(eType, nIdx, goGimmick, vecPos, bPass, cQuest);

        // Keeps the first entry whose RECOVERY_ID matches; if there is none, cLRecovery stays null
        // and playGimmick only logs.
        if (this.cQuest.cLTempRecovery != null)
        {
            for (int i = 0; i < this.cQuest.cLTempRecovery.Count; i++)
            {
                if (nIdx == this.cQuest.cLTempRecovery[i].RECOVERY_ID)
                {
                    this.cLRecovery = this.cQuest.cLTempRecovery[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Remove this instance.
    /// </summary>
    public override void remove(){}

    /// <summary>
    /// Plays the gimmick.
    /// </summary>
    public override void playGimmick()
    {
        // Reached when setup matched no recovery entry for this tile's index.
        if (this.cLRecovery == null)
        {
            Debug.Log("情報がありません : " + this.eTile + " : " + this.nTileIdx);
            return;
        }
        // 停止アニメ再生.
        this.cQuest.cChara.playAction_forTile(this.cQuest.nPlayerId, this.eTile);

        // エフェクトを表示させる.
        this.goGimmick.GetComponent<ParticleSystem>().Play();

        // The sound and effect start before the heal is applied.
        this.cQuest.playStageSE("Sound_Recovery");

        // 回復させる.
        this.cQuest.hitRecoveryTile(this.cLRecovery);
    }
}
