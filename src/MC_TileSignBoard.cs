using UnityEngine;

/// <summary>
/// 看板タイル.
/// </summary>
public class MC_TileSignBoard : MC_TileBase
{
    /// <summary>
    /// Remove this instance.
    /// </summary>
    public override void remove(){}

    /// <summary>
    /// Plays the gimmick.
    /// </summary>
    public override void playGimmick()
    {
        // The tile index picks which sign board is shown.
        this.cQuest.drawSignBoard(this.nTileIdx);
    }
}
