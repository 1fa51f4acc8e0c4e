/*
 * Holds Inspector-assigned SpriteRenderer references for one avatar head: the base head, several
 * hair layers, front and back hat layers, and eyebrow, eye and mouth renderers. Every non-face
 * layer has a matching _Outline renderer. Start and Update are empty, so the class does nothing by
 * itself and only exposes these renderers to other code.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class AvatarHeadComponent : ArcMonoBehaviour
{
    public SpriteRenderer Base_Head;
    public SpriteRenderer Base_Head_Outline;
    public SpriteRenderer Hair_Front;
    public SpriteRenderer Hair_Front_Outline;
    public SpriteRenderer Hair_Front_Side;
    public SpriteRenderer Hair_Front_Side_Outline;
    public SpriteRenderer Hair_Back;
    public SpriteRenderer Hair_Back_Outline;
    public SpriteRenderer Wear_Hat;
    public SpriteRenderer Wear_Hat_Outline;
    public SpriteRenderer Wear_Hat_Back;
    public SpriteRenderer Wear_Hat_Back_Outline;
    public SpriteRenderer Hair_Long;
    public SpriteRenderer Hair_Long_Outline;
    public SpriteRenderer Hair_TwinTail_L;
    public SpriteRenderer Hair_TwinTail_L_Outline;
    public SpriteRenderer Hair_TwinTail_R;
    public SpriteRenderer Hair_TwinTail_R_Outline;
    /// <summary>
    /// Each face feature has one renderer per variant, with no outline partners; nothing in this
    /// class chooses which variant is visible.
    /// </summary>
    public SpriteRenderer Face_EyeBrow_Normal;
    public SpriteRenderer Face_EyeBrow_Kiri;
    public SpriteRenderer Face_EyeBrow_Shobon;
    public SpriteRenderer Face_Eye_Normal;
    public SpriteRenderer Face_Eye_Close;
    public SpriteRenderer Face_Eye_Kyaa;
    public SpriteRenderer Face_Eye_Kyoton;
    public SpriteRenderer Face_Eye_NikoNiko;
    public SpriteRenderer Face_Eye_Oko;
    public SpriteRenderer Face_Mouth_Open;
    public SpriteRenderer Face_Mouth_Nikkori;
    public SpriteRenderer Face_Mouth_Anguri;
    public SpriteRenderer Face_Mouth_Oko;
    public SpriteRenderer Face_Mouth_Pokaan;

    public AvatarHeadComponent()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
