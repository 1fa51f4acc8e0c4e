/// <summary>
/// Two enums: card strengthening result modes numbered 0 to 4, and character types with explicit
/// values.
/// </summary>
public enum CardStrengthenResultMode{
    Strengthen,
    LimitBreak,
    Mix,
    NormalMix,
    Power,
}

	public enum CharacterType{
		Enemy = 0,
		Miku = 1,
		Rin = 2,
		Len = 3,
		Luka = 4,
		Kaito = 5,
		Meiko = 6,
		Other = 7,
		/// <summary>
		/// Values after Other skip ahead, and None (100) is listed after All.
		/// </summary>
		Unit = 20,
		RinLen = 1001,
		All = 20000,
		None = 100,
	}
