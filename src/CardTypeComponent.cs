/*
 * Stores one CharacterType value per instance, starting as None until something assigns it.
 */
using UnityEngine;

public class CardTypeComponent : ArcMonoBehaviour
{
    public CharacterType OwnCardType = CharacterType.None;
}
