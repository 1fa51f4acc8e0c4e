/*
 * A board tile's grid position, type, passed flag and linked tile, all set by other code.
 */
using UnityEngine;
using BrireFen.WebApi;

public class BoardComponent : ArcMonoBehaviour
{
    public int PositionX { get; set; }

    public int PositionY { get; set; }

    public BoardType Type { get; set; }

    public bool IsPassed { get; set; }

    public BoardComponent MoveToTile { get; set; }

    void Awake()
    {
    }
}
