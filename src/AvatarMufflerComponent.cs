/*
 * Holds the muffler SpriteRenderer and its outline for other code to drive; Start and Update are
 * empty.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AvatarMufflerComponent : ArcMonoBehaviour
{
    public SpriteRenderer Wear_Muffler;
    public SpriteRenderer Wear_Muffler_Outline;

    public AvatarMufflerComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
