/*
 * Common base for map tile components. setup stores the tile's type, index, position, passability,
 * gimmick object and owning Quest. The virtual remove and playGimmick hooks do nothing unless a
 * tile type overrides them.
 */
using UnityEngine;

public class MC_TileBase : MonoBehaviour {

	protected int nId;
    public MC_Map.E_TYPE eTile;
    public int nTileIdx;
    /// <summary>
    /// Row of this tile in its Quest data list, set by subclasses; a value equal to that list's
    /// Count means no row matched.
    /// </summary>
    public int nDbIdx;
    public bool bPass;
    public MC_Map.E_TILE_ITEM eTileItem;
    public Vector3 vecPos;

    protected GameObject goGimmick = null;
    protected GameObject goAnim = null;
    protected GameObject goEffect = null;


    protected Quest cQuest = null;


    public virtual void setup(MC_Map.E_TYPE eType,int nIdx,GameObject goGimmick,Vector3 vecPos,bool bPass,Quest cQuest)
    {
        eTile = eType;
        nTileIdx = nIdx;
        this.goGimmick = goGimmick;
        this.vecPos = vecPos;
        this.bPass = bPass;
        this.cQuest = cQuest;

    }
    public virtual void remove()
    {
    }
    public virtual void playGimmick()
    {
    }
    public virtual void playGimmick_before()
    {
    }
}
