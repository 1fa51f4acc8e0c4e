/*
 * Holds Inspector-assigned SpriteRenderers for the two left-leg segments and their outlines; Start
 * and Update do nothing.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AvatarLegLComponent : ArcMonoBehaviour
{
    public SpriteRenderer LegLB;
    public SpriteRenderer LegLB_Outline;
    public SpriteRenderer LegLT;
    public SpriteRenderer LegLT_Outline;

    public AvatarLegLComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
