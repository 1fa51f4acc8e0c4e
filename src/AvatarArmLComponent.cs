using UnityEngine;

/// <summary>
/// Holds the sprite renderers for the left arm, hand and held item, each paired with an outline
/// renderer.
/// </summary>
public class AvatarArmLComponent : ArcMonoBehaviour
{
    public SpriteRenderer ArmLB;
    public SpriteRenderer ArmLB_Outline;
    public SpriteRenderer HandL;
    public SpriteRenderer HandL_Outline;
    public SpriteRenderer ArmLT;
    public SpriteRenderer ArmLT_Outline;
    public SpriteRenderer Item_L;
    public SpriteRenderer Item_L_Outline;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
