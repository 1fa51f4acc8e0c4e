/*
 * Holds Inspector-assigned SpriteRenderers for the two right-leg segments and their outlines;
 * Start and Update do nothing.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AvatarLegRComponent : ArcMonoBehaviour
{
    public SpriteRenderer LegRB;
    public SpriteRenderer LegRB_Outline;
    public SpriteRenderer LegRT;
    public SpriteRenderer LegRT_Outline;

    public AvatarLegRComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
