using UnityEngine;

/// <summary>
/// DownタイルとUPタイルを反転させるやつ.
/// </summary>
public class MC_TileReversal : MC_TileBase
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
        // Sets the quest-wide reversal flag; this class never clears it.
        this.cQuest.bReversal = true;
        this.cQuest.cChara.playAction_forTile(this.cQuest.nPlayerId, this.eTile);
    }
}
