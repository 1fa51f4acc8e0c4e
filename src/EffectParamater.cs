/// <summary>
/// Effect codes are grouped by range: plain stats 1 to 8, ComboEffect 23, then four blocks of ten
/// starting at 201, 221, 251 and 271, each listing the same ten effects in the same order.
/// </summary>
public enum EffectParamater
{
	HP = 1,
	Defence,
	Attack,
	MaxHP,
	Status,
	CoolTime,
	Damage,
	SkillDamage,
	ComboEffect = 23,
	CastSingleAttack = 201,
	CastSerialAttack,
	CastSingleHeal,
	CastSingleBuff_ATK,
	CastSingleBuff_DEF,
	CastSingleCoolTime,
	CastSinglePoison,
	CastSingleDeadlyPoison,
	CastSingleFreeze,
	CastSingleDarkness,
	/// <summary>
	/// Each multi code is its single counterpart plus 20, e.g. CastSinglePoison 207 becomes
	/// CastMultiPoison 227.
	/// </summary>
	CastMultiAttack = 221,
	CastMultiSerialAttack,
	CastMultiHeal,
	CastMultiBuff_ATK,
	CastMultiBuff_DEF,
	CastMultiCoolTime,
	CastMultiPoison,
	CastMultiDeadlyPoison,
	CastMultiFreeze,
	CastMultiDarkness,
	/// <summary>
	/// Battle codes sit 50 above cast codes, e.g. CastSingleHeal 203 becomes BattleSingleHeal 253.
	/// </summary>
	BattleSingleAttack = 251,
	BattleSerialAttack,
	BattleSingleHeal,
	BattleSingleBuff_ATK,
	BattleSingleBuff_DEF,
	BattleSingleCoolTime,
	BattleSinglePoison,
	BattleSingleDeadlyPoison,
	BattleSingleFreeze,
	BattleSingleDarkness,
	BattleMultiAttack = 271,
	BattleMultiSerialAttack,
	BattleMultiHeal,
	BattleMultiBuff_ATK,
	BattleMultiBuff_DEF,
	BattleMultiCoolTime,
	BattleMultiPoison,
	BattleMultiDeadlyPoison,
	BattleMultiFreeze,
	BattleMultiDarkness,
}
