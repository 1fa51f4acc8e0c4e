/// <summary>
/// Numbering starts at SetValue = 1 and runs through MaxHP = 6.
/// </summary>
public enum EffectBaseParamater
{
	SetValue = 1,
	Defence,
	Attack,
	SkillValue,
	Damage,
	MaxHP,
}
