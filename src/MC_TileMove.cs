using UnityEngine;

/// <summary>
/// 前進方向タイル.
/// </summary>
public class MC_TileMove : MC_TileBase
{
    // スライド方向.
    private MC_QuestDef.E_MOVE_DIR eDir;

    /// <summary>
    /// Init the specified eDir.
    /// </summary>
    /// <param name="eDir">E dir.</param>
    public void init(MC_QuestDef.E_MOVE_DIR eDir)
    {
        // スライド方向設定.
        this.eDir = eDir;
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
        // Slides the player exactly one tile along the stored direction.
        this.cQuest.playStageSE("Sound_Increase");
        // 指定方向に1コマスライド.
        this.cQuest.skatePlayer(this.eDir, 1);
    }
}
