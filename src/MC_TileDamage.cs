/*
 * Damage floor tile: when played it shakes the camera and plays a sound chosen by tile type,
 * reports the hit to Quest and triggers the character action for the tile.
 */
using UnityEngine;

public class MC_TileDamage : MC_TileBase {

    public override void remove()
    {
    }

    public override void playGimmick()
    {
        //カメラシェイク追加
        if (MC_Map.E_TYPE.DAMAGE_S == eTile)
        {
            cQuest.shakeCamera(0.6f, 0.5f);
            cQuest.playStageSE("Sound_SmallDamage");
        }
        else
        {
            cQuest.shakeCamera(0.6f, 1.0f);
            cQuest.playStageSE("Sound_LargeDamage");
        }

        cQuest.hitDamageTile(eTile);

        //設置した人が踏んだら小キャラを踏んだ時のアクション
        cQuest.cChara.playAction_forTile(cQuest.nPlayerId, eTile);
    }

}
