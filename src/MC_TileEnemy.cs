using UnityEngine;

/// <summary>
/// エネミータイル.
/// </summary>
public class MC_TileEnemy : MC_TileBase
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
        // バトル待機アニメを再生する.
        this.cQuest.cChara.playAction_forTile(this.cQuest.nPlayerId, MC_Map.E_TYPE.START);
    }
}
