/*
 * Holds Inspector-assigned SpriteRenderers for the lower body's away and near layers and a
 * lower-wear side layer, each paired with an outline renderer; the class has no behaviour of its
 * own.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AvatarLowerGraphicsComponent : ArcMonoBehaviour
{
    public SpriteRenderer BodyLower_Away;
    public SpriteRenderer BodyLower_Away_Outline;
    public SpriteRenderer BodyLower_Near;
    public SpriteRenderer BodyLower_Near_Outline;
    public SpriteRenderer Wear_Lower_Side;
    public SpriteRenderer Wear_Lower_Side_Outline;

    public AvatarLowerGraphicsComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
