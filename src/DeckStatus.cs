using UnityEngine;

/// <summary>
/// デッキに編成されているカードのステータス究極パラメータ.
/// </summary>
public class DeckStatus{

	/// <summary>
	/// 攻撃力の合計値.
	/// </summary>
	public int TotalAttack;

	/// <summary>
	/// 防御力の合計値.
	/// </summary>
	public int TotalDefense;

	/// <summary>
	/// HPの合計値.
	/// </summary>
	public int TotalHp;

	/// <summary>
	/// コストの合計値.
	/// </summary>
	public int TotalCost;

	/// <summary>
	/// 攻撃力の上昇値の合計値.
	/// </summary>
	public int BonusAttack;

	/// <summary>
	/// 防御力の上昇値の合計値.
	/// </summary>
	public int BonusDefense;

	/// <summary>
	/// HPの上昇値の合計値.
	/// </summary>
	public int BonusHp;
}
