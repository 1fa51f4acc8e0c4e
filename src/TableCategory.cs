/// <summary>
/// Holds 28 category keys, and each constant's value is its own name in lowercase, e.g. SHOP is
/// "shop" and MYPAGE is "mypage". As a static class of const strings it holds no state. Const
/// values are compiled into every caller, so a changed value reaches other assemblies only after
/// they are rebuilt.
/// </summary>
public static class TableCategory
{
	public const string ACHIEVEMENT = "achievement";

	public const string AVATAR = "avatar";

	public const string BATTLE = "battle";

	public const string BOX = "box";

	public const string CARD = "card";

	public const string CHEER = "cheer";

	public const string DECK = "deck";

	public const string EVENTS = "events";

	public const string GACHA = "gacha";

	public const string GIFT = "gift";

	public const string HELP = "help";

	public const string INVITE = "invite";

	public const string ITEM = "item";

	public const string MAINTENANCE = "maintenance";

	public const string MATE = "mate";

	public const string MISSION = "mission";

	public const string MIX = "mix";

	public const string MYPAGE = "mypage";

	public const string NEWS = "news";

	public const string PROFILE = "profile";

	public const string QUEST = "quest";

	public const string RANKING = "ranking";

	public const string SHOP = "shop";

	public const string SKILL = "skill";

	public const string STORAGE = "storage";

	public const string TUTORIAL = "tutorial";

	public const string MASTER = "master";

	public const string TEXT = "text";
}
