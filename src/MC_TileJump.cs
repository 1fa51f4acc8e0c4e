using UnityEngine;

/// <summary>
/// 大ジャンプタイル.
/// </summary>
public class MC_TileJump : MC_TileBase
{
    // 移動方向.
    private MC_QuestDef.E_MOVE_DIR eDir;

    /// <summary>
    /// Init the specified eDir.
    /// </summary>
    /// <param name="eDir">E dir.</param>
    public void init(MC_QuestDef.E_MOVE_DIR eDir)
    {

        // 移動方向設定.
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
        // Moves to the index one past this tile in the given direction; the movement itself is
        // decided inside movePlayer.
        this.cQuest.playStageSE("Sound_LargeJump");

        // 指定方向に2コマ移動.
        this.cQuest.movePlayer(this.eDir, this.nTileIdx + 1);
    }
}
