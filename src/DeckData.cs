using UnityEngine;

/// <summary>
/// デッキの情報.
/// </summary>
public class DeckData
{
	/// <summary>
	/// メインデッキのID.
	/// </summary>
	public int MainDeckId;

	/// <summary>
	/// カードコストのMAX値.
	/// </summary>
	public int MaxCost;
}
