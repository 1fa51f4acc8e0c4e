/// <summary>
/// Codes cluster by tens: 1 to 6, 10 to 12, 20 to 23, 30 to 33, 40 to 46, and 50; the numbers
/// between clusters are unnamed.
/// </summary>
public enum SkillEffectType
{
	NormalAttack = 1,
	Heal,
	Buff,
	Debuff,
	PlusCoolTime,
	MinusCoolTime,
	Regain = 10,
	SerialAttack,
	CounterAttack,
	Poison = 20,
	DeadlyPoison,
	Freeze,
	Darkness,
	PassiveBuff = 30,
	PassiveDebuff,
	SkillUpper,
	SkillDowner,
	CriticalRatio = 40,
	MissRatio,
	HalvePoison,
	HalveFreezeTurn,
	MuteFreeze,
	HalveDarkness,
	MuteDarkness,
	HPEnhance = 50,
}
