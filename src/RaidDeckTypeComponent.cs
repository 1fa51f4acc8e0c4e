/*
 * Marks a raid deck card object with its character type, None by default.
 */
using UnityEngine;
/// <summary>
/// レイド選択カードを分類するためのコンポーネントクラス
/// </summary>
public class RaidDeckTypeComponent : MonoBehaviour {
	[SerializeField]
	public CharacterType OwnCardType = CharacterType.None;
}
