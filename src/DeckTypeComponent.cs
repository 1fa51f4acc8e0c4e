/*
 * Unity component holding a character type that defaults to CharacterType.None.
 */
using UnityEngine;

/// <summary>
/// デッキの番号に付与するキャラの種類用のコンポーネント
/// </summary>
public class DeckTypeComponent : MonoBehaviour {

    public CharacterType OwnCardType = CharacterType.None;

    public DeckTypeComponent()
    {

    }
}
