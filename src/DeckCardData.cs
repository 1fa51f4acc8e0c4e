using UnityEngine;

/// <summary>
/// デッキのカード情報.
/// </summary>
public class DeckCardData{

	/// <summary>
	/// デッキのID.
	/// </summary>
	public int DeckId;

	/// <summary>
	/// デッキに編成されているカードのカードデータ.
	/// </summary>
	public UserCard[] CardDatas;
}
