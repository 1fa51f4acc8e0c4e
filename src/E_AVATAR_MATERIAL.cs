/// <summary>
/// Costume material ids (MATERIAL_ID of L_USER_AVATAR_MATERIAL): four grades each of scissors, string,
/// magic gem, shining gem and soul.
/// </summary>
public enum E_AVATAR_MATERIAL
{
	SCISSORS1 = 1,
	SCISSORS2,
	SCISSORS3,
	SCISSORS4,
	STRING1,
	STRING2,
	STRING3,
	STRING4,
	M_GEM1,
	M_GEM2,
	M_GEM3,
	M_GEM4,
	S_GEM1,
	S_GEM2,
	S_GEM3,
	S_GEM4,
	SOUL1,
	SOUL2,
	SOUL3,
	SOUL4,
}
