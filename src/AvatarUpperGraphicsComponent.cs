using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Holds SpriteRenderers for the upper body and the front and back collar layers, each with an
/// outline renderer; Start and Update are empty, so the class only exposes references.
/// </summary>
public class AvatarUpperGraphicsComponent : ArcMonoBehaviour
{
    public SpriteRenderer BodyUpper;
    public SpriteRenderer Wear_Collar;
    public SpriteRenderer Wear_Collar_Outline;
    public SpriteRenderer Wear_Collar_Back;
    public SpriteRenderer Wear_Collar_Back_Outline;
    public SpriteRenderer BodyUpper_Outline;

    public AvatarUpperGraphicsComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
