/*
 * Marks a PvP deck card object with its character type, None by default.
 */
using UnityEngine;
/// <summary>
/// PVPデッキカードを分類するためのコンポーネントクラス
/// </summary>
public class PvPDeckTypeComponent : MonoBehaviour {
	[SerializeField]
	public CharacterType OwnCardType = CharacterType.None;
}
