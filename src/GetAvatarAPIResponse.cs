/// <summary>
/// The avatar API's answer; MenuTarget names the characters an avatar is made for, by their CHARACTER_ID.
/// </summary>
public class GetAvatarAPIResponse
{
	public enum MenuTarget
	{
		LIN = MC_Def.E_CHARA_TYPE.RIN,
		REN = MC_Def.E_CHARA_TYPE.LEN,
		LUKA = MC_Def.E_CHARA_TYPE.LUKA,
		KAITO = MC_Def.E_CHARA_TYPE.KAITO,
		MEIKO = MC_Def.E_CHARA_TYPE.MEIKO,
	}
}
