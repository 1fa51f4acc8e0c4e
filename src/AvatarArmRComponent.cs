using UnityEngine;

/// <summary>
/// Holds the sprite renderers for the right arm, hand and held item, each paired with an outline
/// renderer.
/// </summary>
public class AvatarArmRComponent : ArcMonoBehaviour
{
    public SpriteRenderer ArmRB;
    public SpriteRenderer ArmRB_Outline;
    public SpriteRenderer HandR;
    public SpriteRenderer HandR_Outline;
    public SpriteRenderer ArmRT;
    public SpriteRenderer ArmRT_Outline;
    public SpriteRenderer Item_R;
    public SpriteRenderer Item_R_Outline;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
