using UnityEngine;

/// <summary>
/// 地面タイル.
/// </summary>
public class MC_TileGround : MC_TileBase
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
        // 勝手に止まるので発進アニメはなし.
        this.cQuest.cChara.playAction_forTile(this.cQuest.nPlayerId, this.eTile);
    }
}
